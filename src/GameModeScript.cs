/*
 * Runs the mode screen. Releasing on "1" or "2" records one-way or two-way traffic in a static
 * flag and loads the loading scene, and "back" returns to car selection; any press greys the hit
 * button and plays the click sound.
 */
using UnityEngine;

public class GameModeScript : MonoBehaviour {
	private Ray ray;
	private RaycastHit hit;
	/// <summary>
	/// Static so it survives the scene change; TraficGenratorScript reads it to turn vehicles in
	/// the two outer lanes around when it is true.
	/// </summary>
	public static bool is2way;
	void Start () {
	
	}

	void Update () {
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast(ray, out hit)) {
			if (Input.GetMouseButtonUp(0)) {
				if(hit.collider.name=="1"){
					ButtonSelector(hit.collider.name, false);
					is2way=false;
					Application.LoadLevel("LoadingScene");
				}
				if(hit.collider.name=="2"){
					ButtonSelector(hit.collider.name, false);
					is2way=true;
					Application.LoadLevel("LoadingScene");
				}
				if(hit.collider.name=="back"){
					ButtonSelector(hit.collider.name, false);
					Application.LoadLevel("CarSelectScene");
				}
			}
			if (Input.GetMouseButtonDown (0)) {
				ButtonSelector(hit.collider.name, true);
				audio.Play();
			}
		}
	}
	// Button Selector
	private void ButtonSelector(string buttonName,bool pressed){
		SpriteRenderer button =GameObject.Find(buttonName).GetComponent<SpriteRenderer>();
		if (pressed){
			button.color=Color.gray;
		}else{
			button.color=Color.white;
		}
	}
}
