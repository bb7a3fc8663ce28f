/*
 * Shows the player's chosen car in the play scene. Start copies the car and colour numbers left in
 * static fields by the selection screen. Each frame, Update activates carN[colour - 1] and
 * publishes its Transform in the static car field for other scripts. Because the numbers are fixed
 * after Start, every frame repeats the same activation, and numbers outside 1–6 activate nothing
 * and leave car unchanged.
 */
using UnityEngine;

public class SelectplaycarScript : MonoBehaviour {
	/// <summary>
	/// Six scene objects per car, one per colour, in the same order as the sprite arrays on the
	/// selection screen.
	/// </summary>
	public GameObject[] car1=new GameObject[6];
	public GameObject[] car2=new GameObject[6];
	public GameObject[] car3=new GameObject[6];
	public GameObject[] car4=new GameObject[6];
	public GameObject[] car5=new GameObject[6];
	public GameObject[] car6=new GameObject[6];
	/// <summary>
	/// Assigned only in Update, so it is not set by this script until its first frame has run.
	/// </summary>
	public static Transform car;
	private int carNumber;
	private int colorNumber;
	void Start () {
		// Read once, so any later change to the static values during this scene does not change
		// the car shown.
		carNumber=CarSelectSceneScript.slectedcar;
		colorNumber=CarSelectSceneScript.Slectedcolor;
	}

	void Update () {
		// The outer switch picks the car array and the inner one the colour slot; for example car
		// 4 with colour 2 activates car4[1].
		switch(carNumber){
		case 1:
			switch(colorNumber){
			case 1:
				car1[0].SetActive(true);
				car=car1[0].transform;
				break;
			case 2:
				car1[1].SetActive(true);
				car=car1[1].transform;
				break;
			case 3:
				// Some cases assign the Transform before activating and others after; both steps
				// finish in the same call, so the order does not matter.
				car=car1[2].transform;
				car1[2].SetActive(true);
				break;
			case 4:
				car=car1[3].transform;
				car1[3].SetActive(true);
				break;
			case 5:
				car=car1[4].transform;
				car1[4].SetActive(true);
				break;
			case 6:
				car=car1[5].transform;
				car1[5].SetActive(true);
				break;
			}
			break;
		case 2:
			switch(colorNumber){
			case 1:
				car=car2[0].transform;
				car2[0].SetActive(true);
				break;
			case 2:
				car=car2[1].transform;
				car2[1].SetActive(true);
				break;
			case 3:
				car=car2[2].transform;
				car2[2].SetActive(true);
				break;
			case 4:
				car=car2[3].transform;
				car2[3].SetActive(true);
				break;
			case 5:
				car=car2[4].transform;
				car2[4].SetActive(true);
				break;
			case 6:
				car=car2[5].transform;
				car2[5].SetActive(true);
				break;
			}
			break;
		case 3:
			switch(colorNumber){
			case 1:
				car=car3[0].transform;
				car3[0].SetActive(true);
				break;
			case 2:
				car=car3[1].transform;
				car3[1].SetActive(true);
				break;
			case 3:
				car=car3[2].transform;
				car3[2].SetActive(true);
				break;
			case 4:
				car=car3[3].transform;
				car3[3].SetActive(true);
				break;
			case 5:
				car=car3[4].transform;
				car3[4].SetActive(true);
				break;
			case 6:
				car=car3[5].transform;
				car3[5].SetActive(true);
				break;
			}
			break;
		case 4:
			switch(colorNumber){
			case 1:
				car=car4[0].transform;
				car4[0].SetActive(true);
				break;
			case 2:
				car=car4[1].transform;
				car4[1].SetActive(true);
				break;
			case 3:
				car=car4[2].transform;
				car4[2].SetActive(true);
				break;
			case 4:
				car=car4[3].transform;
				car4[3].SetActive(true);
				break;
			case 5:
				car=car4[4].transform;
				car4[4].SetActive(true);
				break;
			case 6:
				car=car4[5].transform;
				car4[5].SetActive(true);
				break;
			}
			break;
		case 5:
			switch(colorNumber){
			case 1:
				car=car5[0].transform;
				car5[0].SetActive(true);
				break;
			case 2:
				car=car5[1].transform;
				car5[1].SetActive(true);
				break;
			case 3:
				car=car5[2].transform;
				car5[2].SetActive(true);
				break;
			case 4:
				car=car5[3].transform;
				car5[3].SetActive(true);
				break;
			case 5:
				car=car5[4].transform;
				car5[4].SetActive(true);
				break;
			case 6:
				car=car5[5].transform;
				car5[5].SetActive(true);
				break;
			}
			break;
		case 6:
			switch(colorNumber){
			case 1:
				car=car6[0].transform;
				car6[0].SetActive(true);
				break;
			case 2:
				car=car6[1].transform;
				car6[1].SetActive(true);
				break;
			case 3:
				car=car6[2].transform;
				car6[2].SetActive(true);
				break;
			case 4:
				car=car6[3].transform;
				car6[3].SetActive(true);
				break;
			case 5:
				car=car6[4].transform;
				car6[4].SetActive(true);
				break;
			case 6:
				car=car6[5].transform;
				car6[5].SetActive(true);
				break;
			}
			break;
		}
	}
}
