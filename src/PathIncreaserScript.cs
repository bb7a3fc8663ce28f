/*
 * Keeps the road going by spawning a new road prefab 3000 units further along z each time this
 * trigger meets "pathIncreaser". The new pieces alternate between the one and two slots, and
 * meeting "pathremover" destroys the piece in the other slot. A 100-frame cooldown after each
 * spawn ignores repeated enter events.
 */
using UnityEngine;

public class PathIncreaserScript : MonoBehaviour {
	public GameObject pathprefab;
	public Transform parent;
	public GameObject one;
	public GameObject two;
	private bool istwo=true;
	private float x;
	private float y;
	private float z;
	private int framesSinceSpawn;
	private bool isincrease=true;
	void Start () {
		// x and y stay fixed, and z starts at 0, so spawns land at z 3000, then 6000, and so on.
		x=151.3691f;
		y=0f;
		z=0;
	}
	
	void Update () {
		if(!isincrease){
			framesSinceSpawn++;
			if(framesSinceSpawn==100){
				framesSinceSpawn=0;
				isincrease=true;
			}
		}
	}

	void OnTriggerEnter(Collider other){
		if (other.name == "pathIncreaser" && isincrease) {
			isincrease=false;
			z=z+3000.0f;
			Vector3 position= new Vector3(x, y, z);
			GameObject obj= Instantiate (pathprefab, position, Quaternion.identity) as GameObject;
			// Trace: istwo starts true, so the first spawn goes into two, and a later remover
			// destroys one, the piece set in the inspector. The next spawn fills one and the
			// remover then destroys two, so the remover always takes the piece that was not
			// spawned most recently.
			if(istwo){
				two=obj;
				istwo=false;
			}else{
				one=obj;
				istwo=true;
			}
		}
		if (other.name == "pathremover") {
			if(istwo){
				Destroy(two);
			}else{
				Destroy(one);
			}
		}
	}
}
