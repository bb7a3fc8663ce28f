/*
 * Runs the sound settings panel. Start shows the stored state and Update toggles it on a click
 * press, not a release. "music" and "sound" store 0 for on and 1 for off, so an unset key reads as
 * on; "bm" stores 0–2 for the chosen background track. SoundactiveScript reads the same keys each
 * frame to apply them.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour {
	private Ray ray;
	private RaycastHit hit;
	/// <summary>
	/// msc is active while music is on, sond and msci both follow the sound setting, and mu1–mu3
	/// mark the chosen track.
	/// </summary>
	public GameObject msc;
	public GameObject msci;
	public GameObject sond;
	public GameObject mu1;
	public GameObject mu2;
	public GameObject mu3;

	void Start () {
		if(PlayerPrefs.GetInt("music")==0){
			msc.SetActive(true);
		}else{
			msc.SetActive(false);
		}
		if(PlayerPrefs.GetInt("sound")==0){
			sond.SetActive(true);
			msci.SetActive(true);
		}else{
			sond.SetActive(false);
			msci.SetActive(false);
		}
		// A "bm" value outside 0–2 leaves all three track markers as they are in the scene.
		if(PlayerPrefs.GetInt("bm")==0){
			mu1.SetActive(true);
			mu2.SetActive(false);
			mu3.SetActive(false);
		}else if(PlayerPrefs.GetInt("bm")==1){
			mu2.SetActive(true);
			mu1.SetActive(false);
			mu3.SetActive(false);
		}else if(PlayerPrefs.GetInt("bm")==2){
			mu3.SetActive(true);
			mu1.SetActive(false);
			mu2.SetActive(false);
		}
	}
	void Update () {
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast(ray, out hit)) {
			if (Input.GetMouseButtonDown(0)) {
				// Each toggle flips the stored value between 0 and 1 and updates its indicators to
				// match; for example, music at 0 writes 1 and hides msc.
				if(hit.collider.name=="music"){
					ButtonSelector(hit.collider.name, false);
					if(PlayerPrefs.GetInt("music")==0){
						PlayerPrefs.SetInt("music", 1);
						msc.SetActive(false);
					}else{
						PlayerPrefs.SetInt("music", 0);
						msc.SetActive(true);
					}
				}
				if(hit.collider.name=="sound"){
					ButtonSelector(hit.collider.name, false);
					if(PlayerPrefs.GetInt("sound")==0){
						PlayerPrefs.SetInt("sound", 1);
						sond.SetActive(false);
						msci.SetActive(false);
					}else{
						PlayerPrefs.SetInt("sound", 0);
						sond.SetActive(true);
						msci.SetActive(true);
					}
				}
				// Track buttons m1, m2 and m3 write "bm" as 0, 1 and 2 and show only the matching
				// marker.
				if(hit.collider.name=="m1"){
					ButtonSelector(hit.collider.name, false);
					PlayerPrefs.SetInt("bm", 0);
					mu1.SetActive(true);
					mu2.SetActive(false);
					mu3.SetActive(false);
				}
				if(hit.collider.name=="m2"){
					ButtonSelector(hit.collider.name, false);
					PlayerPrefs.SetInt("bm", 1);
					mu2.SetActive(true);
					mu1.SetActive(false);
					mu3.SetActive(false);
				}
				if(hit.collider.name=="m3"){
					ButtonSelector(hit.collider.name, false);
					PlayerPrefs.SetInt("bm", 2);
					mu3.SetActive(true);
					mu2.SetActive(false);
					mu1.SetActive(false);
				}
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
