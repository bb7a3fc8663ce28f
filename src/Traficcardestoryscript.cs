/*
 * Keeps a traffic object alive only within a z window around the object tagged "CAR", and destroys
 * any traffic car or "WheelRR" object that collides with it.
 */
using UnityEngine;

public class Traficcardestoryscript : MonoBehaviour {
	private GameObject car;
	// Use this for initialization
	void Start () {
		car = GameObject.FindWithTag ("CAR");
	}
	
	// Update is called once per frame
	void Update () {
		// The window runs from 20 units behind the car to 630 ahead; with the car at z 100, this
		// object survives between z 80 and 730.
		if (this.gameObject.transform.position.z < car.transform.position.z - 20.0f || this.gameObject.transform.position.z > car.transform.position.z + 630.0f) {
			Destroy(this.gameObject);
		}
	}
	void OnCollisionEnter(Collision other){
		print (other.collider.tag);
		if (other.collider.tag == "TraficCArs" || other.collider.tag == "WheelRR" ) {
			Destroy(other.collider.gameObject);
				}
	}
}
