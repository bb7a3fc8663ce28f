/*
 * Spawns traffic ahead of this object. Each vehicle is one of eight random prefabs, in one of four
 * lanes, after a random wait of 20, 30, 40 or 45 frames. Vehicles are placed 600 units ahead of
 * this object's z and parented under parent. In two-way mode, vehicles in the two lanes at x 160
 * and 165 are turned 180 degrees.
 */
using UnityEngine;

public class TraficGenratorScript : MonoBehaviour {
	public GameObject car1Prefab;
	public GameObject car2Prefab;
	public GameObject car3Prefab;
	public GameObject car4Prefab;
	public GameObject policecarPrefab;
	public GameObject truckPrefab;
	public GameObject busPrefab;
	public GameObject ambulancePrefab;
	private GameObject vhecal;
	public Transform parent;
	private float y=3.2f;
	private float x;
	private float z=600;
	private int delay;
	/// <summary>
	/// False means the next vehicle, lane and delay have not been chosen yet; the first Update
	/// chooses them before counting.
	/// </summary>
	private bool iscreate;
	private int framesSinceSpawn;
	private float[] xrange=new float[]{149.5f, 154.5f, 160.0f, 165.0f};
	private int[] delayRange=new int[]{30, 45, 40, 20};
	void Update () {
		if(!iscreate){
			iscreate=true;
			setVehical ();
			setX ();
			setDelay ();
		}
		// Example: with a delay of 40, the spawn happens on the 40th Update after the choice. The
		// counter is then reset to 0 and the next frame chooses again and counts 1, so spawns are
		// exactly delay frames apart.
		framesSinceSpawn++;
		if (framesSinceSpawn == delay) {
			framesSinceSpawn=0;
			iscreate=false;
			Vector3 pos= new Vector3(x,y,this.transform.position.z+z);
			GameObject obj=Instantiate (vhecal, pos, Quaternion.identity) as GameObject;
			if(GameModeScript.is2way){
				// Exact float comparison works here because x is only ever copied from the xrange
				// literals.
				if(x==160 || x==165){
					obj.transform.localEulerAngles=new Vector3(0,180,0);
				}
			}
			obj.transform.parent=parent;
		}
	}
	void setX(){
		// The integer overload of Random.Range excludes its upper bound, so this gives 0–3; the
		// vehicle pick below likewise gives 0–7.
		int lane=Random.Range(0,4);
		switch (lane) {
		case 0:
			x=xrange[0];
			break;
		case 1:
			x=xrange[1];
			break;
		case 2:
			x=xrange[2];
			break;
		case 3:
			x=xrange[3];
			break;
		}
	}
	void setVehical(){
		int vehicle=Random.Range(0,8);
		switch (vehicle) {
		case 0:
			vhecal=car1Prefab;
			break;
		case 1:
			vhecal=car2Prefab;
			break;
		case 2:
			vhecal=car3Prefab;
			break;
		case 3:
			vhecal=truckPrefab;
			break;
		case 4:
			vhecal=policecarPrefab;
			break;
		case 5:
			vhecal=busPrefab;
			break;
		case 6:
			vhecal=ambulancePrefab;
			break;
		case 7:
			vhecal=car4Prefab;
			break;
		}
	}
	void setDelay(){
		int delayIndex=Random.Range (0, 4);
		switch (delayIndex) {
		case 0:
			delay=delayRange[0];
			break;
		case 1:
			delay=delayRange[1];
			break;
		case 2:
			delay=delayRange[2];
			break;
		case 3:
			delay=delayRange[3];
			break;
		}
	}
}
