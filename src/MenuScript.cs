/*
 * Runs the main menu, acting on the release of a click over a named collider. Start goes to car
 * selection, More and Rate open store pages, Setting swaps the button group for the sound panel,
 * and close swaps them back. Start and Setting also set up and load an ad through AdController.
 * Any press greys the hit button and plays the click sound.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {
	private Ray ray;
	private RaycastHit hit;
	public GameObject soundsScreen;
	public GameObject buttons;

	void Start () {
	
	}

	void Update () {
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast(ray, out hit)) {
			if (Input.GetMouseButtonUp(0)) {
				if(hit.collider.name=="Start"){
					ButtonSelector(hit.collider.name, false);
					Application.LoadLevel("CarSelectScene");
					AdController.initAdWithSectionId ("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
					AdController.loadAd();
				}
				if(hit.collider.name=="More"){
					ButtonSelector(hit.collider.name, false);
					Application.OpenURL("market://search?q=pub:gartera+dev");
				}
				if(hit.collider.name=="Rate"){
					ButtonSelector(hit.collider.name, false);
					Application.OpenURL("market://details?id=com.gartera.dev.dragtrafficeracerfree");
				}
				if(hit.collider.name=="Setting"){
					ButtonSelector(hit.collider.name, false);
					// The sound panel and the main buttons are shown one at a time, and the close
					// branch restores the buttons.
					soundsScreen.SetActive(true);
					buttons.SetActive(false);
					AdController.initAdWithSectionId ("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
					AdController.loadAd();
				}
				if(hit.collider.name=="close"){
					ButtonSelector(hit.collider.name, false);
					soundsScreen.SetActive(false);
					buttons.SetActive(true);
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
