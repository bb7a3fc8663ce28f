/*
 * Plays this object's audio when the primary mouse button is pressed on a collider named pause,
 * resume, restart, menu or garage, as hit by a ray from the given camera.
 */
using UnityEngine;

public class playscensounds : MonoBehaviour {
	private Ray ray;
	private RaycastHit hit;
	public Camera cam;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		ray = cam.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit )) {
						if (Input.GetMouseButtonDown (0)) {
				if(hit.collider.name == "pause"){
					audio.Play();
					
				}
					if(hit.collider.name == "resume"){
					audio.Play();
					
					
				}	 
				if(hit.collider.name == "restart"){
					audio.Play();
					
				}
					if(hit.collider.name == "menu"){
					audio.Play();
				}
					if(hit.collider.name == "garage"){
					audio.Play();
				}
				
			}
				}
	}
}
