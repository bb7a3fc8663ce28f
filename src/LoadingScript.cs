/*
 * Hands off to the play scene as soon as this object starts, and Update does nothing.
 */
using UnityEngine;

public class LoadingScript : MonoBehaviour {

	void Start () {
		Application.LoadLevel("PlayScene");
	}
	
	void Update () {
	
	}
}
