/*
 * Applies the stored audio settings every frame. The listener volume goes to full or zero by
 * "sound". When "music" is 0, exactly one of m1–m3 is active according to "bm"; otherwise all
 * three are off. Reading PlayerPrefs each frame lets changes from the settings panel take effect
 * with no other link between the scripts.
 */
using UnityEngine;

public class SoundactiveScript : MonoBehaviour {
	public GameObject m1;
	public GameObject m2;
	public GameObject m3;
	void Start () {
	
	}
	void Update () {
		if(PlayerPrefs.GetInt("sound")==0){
			AudioListener.volume=1.0f;
		}else{
			AudioListener.volume=0.0f;
		}
		// A "bm" value outside 0–2 leaves the three objects in whatever state they already had.
		if(PlayerPrefs.GetInt("music")==0){
			if(PlayerPrefs.GetInt("bm")==0){
				m1.SetActive(true);
				m2.SetActive(false);
				m3.SetActive(false);
			}
			if(PlayerPrefs.GetInt("bm")==1){
				m2.SetActive(true);
				m1.SetActive(false);
				m3.SetActive(false);
			}
			if(PlayerPrefs.GetInt("bm")==2){
				m3.SetActive(true);
				m2.SetActive(false);
				m1.SetActive(false);
			}
		}else{
			m3.SetActive(false);
			m2.SetActive(false);
			m1.SetActive(false);
		}
	}
}
