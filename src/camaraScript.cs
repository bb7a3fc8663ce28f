/*
 * Makes the camera follow the selected car along z only, staying 15 units behind it and keeping
 * its own x and y.
 */
using UnityEngine;
using System.Collections;

public class camaraScript : MonoBehaviour {

	private Transform car;
	private Vector3 rotationVector;
	public float distance= 6.4f;
	public float height= 1.4f;
	public float rotationDamping= 3.0f;
	public float heightDamping= 2.0f;
	public float zoomRation= 0.5f;
	public float defaultFOV= 60.0f; 

	void Start () {
	
}
	void LateUpdate () {
		
		// Read again on every LateUpdate, which runs after movement updates, so the camera trails
		// the car's current position.
		car = SelectplaycarScript.car;
		transform.position = new Vector3 (transform.position.x, transform.position.y, car.position.z - 15.0f);
	}
		
	void FixedUpdate () {
		
	}
}
