/*
 * Runs the car-selection screen by casting a ray from the mouse each frame and acting on the name
 * of the collider it hits. A press greys the button and plays the click sound, and the release on
 * the same collider performs the action, so one click passes through both halves of Update. The
 * chosen car (1–6) and colour (1–6) are kept in static fields for the play scene. Ownership and
 * the money balance persist in PlayerPrefs under "car2"–"car6" and "dollors". Whether a car is
 * locked is tracked only by whether the locked overlay is active, and the play button reads that
 * to choose between buying and starting.
 */
using UnityEngine;

public class CarSelectSceneScript : MonoBehaviour {
	/// <summary>
	/// Index 0–5 of bars matches cars 1–6, and each carN array holds that car's six colour sprites
	/// at index colour minus one.
	/// </summary>
	public Sprite[] bars=new Sprite[6];
	public Sprite[] car1=new Sprite[6];
	public Sprite[] car2=new Sprite[6];
	public Sprite[] car3=new Sprite[6];
	public Sprite[] car5=new Sprite[6];
	public Sprite[] car6=new Sprite[6];
	public Sprite[] car4=new Sprite[6];
	/// <summary>
	/// Five price sprites, one for each buyable car 2–6, because car 1 never shows the lock.
	/// </summary>
	public Sprite[] costs=new Sprite[5];
	public SpriteRenderer car;
	public SpriteRenderer bar;
	public SpriteRenderer cost;
	public GameObject locked;
	public GameObject more;
	public GameObject sure;
	public TextMesh dollors;
	public GUIText needDollor;
	/// <summary>
	/// Static so the values outlive Application.LoadLevel, where SelectplaycarScript reads them at
	/// start; both are 1-based.
	/// </summary>
	public static int slectedcar;
	public static int Slectedcolor;
	private Ray ray;
	private RaycastHit hit;
	/// <summary>
	/// Loaded from PlayerPrefs "dollors", which reads as 0 when the key has never been written.
	/// </summary>
	private int TotalDollors;
	void Start () {
		// Each visit to the scene starts from car 1 and colour 1, and the two shading calls make
		// the buttons match that default.
		slectedcar=1;
		Slectedcolor=1;
		Allcarsshadesat("c");
		Allcollorsshadesat("1");
		TotalDollors=PlayerPrefs.GetInt("dollors");
		dollors.text=TotalDollors.ToString();
	}
	void Update (){
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast(ray, out hit)) {
			if(Input.GetMouseButtonUp(0)) {
				// Collider names "c" to "c5" map to car numbers 1–6, and the bars and costs
				// indices follow; for example "c3" gives car 4, bars[3] and costs[2]. Car 1 hides
				// the lock without any PlayerPrefs check.
				if(hit.collider.name=="c"){
					car.sprite=car1[0];
					slectedcar=1;
					bar.sprite=bars[0];
					locked.SetActive(false);
				}
				if(hit.collider.name=="c1"){
					car.sprite=car2[0];
					slectedcar=2;
					bar.sprite=bars[1];
					// A car counts as owned only when its key holds exactly 1; any other value
					// shows the lock and that car's price.
					if(PlayerPrefs.GetInt("car2")==1){
						locked.SetActive(false);
					}else{
						locked.SetActive(true);
						cost.sprite=costs[0];
					}
				}
				if(hit.collider.name=="c2"){
					car.sprite=car3[0];
					slectedcar=3;
					bar.sprite=bars[2];
					if(PlayerPrefs.GetInt("car3")==1){
						locked.SetActive(false);
					}else{
						locked.SetActive(true);
						cost.sprite=costs[1];
					}
				}
				if(hit.collider.name=="c3"){
					car.sprite=car4[0];
					slectedcar=4;
					bar.sprite=bars[3];
					if(PlayerPrefs.GetInt("car4")==1){
						locked.SetActive(false);
					}else{
						locked.SetActive(true);
						cost.sprite=costs[2];
					}
				}
				if(hit.collider.name=="c4"){
					car.sprite=car5[0];
					slectedcar=5;
					bar.sprite=bars[4];
					if(PlayerPrefs.GetInt("car5")==1){
						locked.SetActive(false);
					}else{
						locked.SetActive(true);
						cost.sprite=costs[3];
					}
				}
				if(hit.collider.name=="c5"){
					car.sprite=car6[0];
					slectedcar=6;
					bar.sprite=bars[5];
					if(PlayerPrefs.GetInt("car6")==1){
						locked.SetActive(false);
					}else{
						locked.SetActive(true);
						cost.sprite=costs[4];
					}
				}
				// Colour buttons named "1" to "6" set the colour number directly, and setcarcolor
				// then redraws the preview for the current car.
				if(hit.collider.name=="1"){
					Slectedcolor=1;
					setcarcolor();
				}
				if(hit.collider.name=="2"){
					Slectedcolor=2;
					setcarcolor();
				}
				if(hit.collider.name=="3"){
					Slectedcolor=3;
					setcarcolor();
				}
				if(hit.collider.name=="4"){
					Slectedcolor=4;
					setcarcolor();
				}
				if(hit.collider.name=="5"){
					Slectedcolor=5;
					setcarcolor();
				}
				if(hit.collider.name=="6"){
					Slectedcolor=6;
					setcarcolor();
				}
				if(hit.collider.name=="back"){
					ButtonSelector(hit.collider.name, false);
					Application.LoadLevel("MenuScene");
				}
				// An active lock overlay means the current car is not owned, so play opens the
				// purchase flow instead of the mode screen.
				if(hit.collider.name=="play"){
					ButtonSelector(hit.collider.name, false);
					if(locked.activeSelf){
						carpuchase();
					}else{
						Application.LoadLevel("GameModeScene");
					}
				}
				// Deducts the same prices that carpuchase checks (car 2 costs 150000, rising by
				// 50000 up to car 6 at 350000), marks the car owned, saves the balance and moves
				// on. For example, a balance of 180000 buying car 2 leaves 30000.
				if(hit.collider.name=="yes"){
					ButtonSelector(hit.collider.name, false);
					if(slectedcar==2){
						TotalDollors=TotalDollors-150000;
						PlayerPrefs.SetInt("car2", 1);
					}else if(slectedcar==3){
						TotalDollors=TotalDollors-200000;
						PlayerPrefs.SetInt("car3", 1);
					}else if(slectedcar==4){
						TotalDollors=TotalDollors-250000;
						PlayerPrefs.SetInt("car4", 1);
					}else if(slectedcar==5){
						TotalDollors=TotalDollors-300000;
						PlayerPrefs.SetInt("car5", 1);
					}else if(slectedcar==6){
						TotalDollors=TotalDollors-350000;
						PlayerPrefs.SetInt("car6", 1);
					}
					dollors.text=TotalDollors.ToString();
					PlayerPrefs.SetInt("dollors",TotalDollors);
					Application.LoadLevel("GameModeScene");
				}
				if(hit.collider.name=="no"){
					ButtonSelector(hit.collider.name, false);
					sure.SetActive(false);
				}
				if(hit.collider.name=="close"){
					ButtonSelector(hit.collider.name, false);
					more.SetActive(false);
				}
			}
			if (Input.GetMouseButtonDown (0)) {
				audio.Play();
				// Buttons are grouped by their parent's name, so every clickable collider needs a
				// parent transform for this line to run.
				string ParentName=hit.collider.gameObject.transform.parent.name;
				// Picking a car resets the colour to 1 and its shading, so a newly chosen car
				// always starts on its first colour, matching the carN[0] sprite set on release.
				if(ParentName=="carbtm"){
					Allcarsshadesat(hit.collider.name);
					Allcollorsshadesat("1");
					Slectedcolor=1;
				}else if (ParentName=="colors"){
					Allcollorsshadesat(hit.collider.name);
				}else{
					// Any other button (back, play, yes, no, close) stays grey while held, and its
					// release branch turns it white again.
					ButtonSelector(hit.collider.name, true);
				}
			}
		}
	}

	/// <summary>
	/// Sets the preview to carN[Slectedcolor - 1] for the current car; for example car 3 with
	/// colour 5 shows car3[4]. A car or colour number outside 1–6 leaves the sprite unchanged.
	/// </summary>
	private void setcarcolor(){
		switch(slectedcar){
		case 1:
			switch(Slectedcolor){
			case 1:
				car.sprite=car1[0];
				break;
			case 2:
				car.sprite=car1[1];
				break;
			case 3:
				car.sprite=car1[2];
				break;
			case 4:
				car.sprite=car1[3];
				break;
			case 5:
				car.sprite=car1[4];
				break;
			case 6:
				car.sprite=car1[5];
				break;
			}
			break;
		case 2:
			switch(Slectedcolor){
			case 1:
				car.sprite=car2[0];
				break;
			case 2:
				car.sprite=car2[1];
				break;
			case 3:
				car.sprite=car2[2];
				break;
			case 4:
				car.sprite=car2[3];
				break;
			case 5:
				car.sprite=car2[4];
				break;
			case 6:
				car.sprite=car2[5];
				break;
			}
			break;
		case 3:
			switch(Slectedcolor){
			case 1:
				car.sprite=car3[0];
				break;
			case 2:
				car.sprite=car3[1];
				break;
			case 3:
				car.sprite=car3[2];
				break;
			case 4:
				car.sprite=car3[3];
				break;
			case 5:
				car.sprite=car3[4];
				break;
			case 6:
				car.sprite=car3[5];
				break;
			}
			break;
		case 4:
			switch(Slectedcolor){
			case 1:
				car.sprite=car4[0];
				break;
			case 2:
				car.sprite=car4[1];
				break;
			case 3:
				car.sprite=car4[2];
				break;
			case 4:
				car.sprite=car4[3];
				break;
			case 5:
				car.sprite=car4[4];
				break;
			case 6:
				car.sprite=car4[5];
				break;
			}
			break;
		case 5:
			switch(Slectedcolor){
			case 1:
				car.sprite=car5[0];
				break;
			case 2:
				car.sprite=car5[1];
				break;
			case 3:
				car.sprite=car5[2];
				break;
			case 4:
				car.sprite=car5[3];
				break;
			case 5:
				car.sprite=car5[4];
				break;
			case 6:
				car.sprite=car5[5];
				break;
			}
			break;
		case 6:
			switch(Slectedcolor){
			case 1:
				car.sprite=car6[0];
				break;
			case 2:
				car.sprite=car6[1];
				break;
			case 3:
				car.sprite=car6[2];
				break;
			case 4:
				car.sprite=car6[3];
				break;
			case 5:
				car.sprite=car6[4];
				break;
			case 6:
				car.sprite=car6[5];
				break;
			}
			break;
		}
	}

	/// <summary>
	/// When the balance reaches the selected car's price, this shows the confirmation panel;
	/// otherwise it shows the shortfall panel. For example, car 4 with a balance of 100000 shows
	/// 250000 - 100000 = 150000. The shortfall stays 0 for a car number outside 2–6.
	/// </summary>
	private void carpuchase(){
		if(slectedcar==2 && TotalDollors>=150000){
			sure.SetActive(true);
		}else if(slectedcar==3 && TotalDollors>=200000){
			sure.SetActive(true);
		}else if(slectedcar==4 && TotalDollors>=250000){
			sure.SetActive(true);
		}else if(slectedcar==5 && TotalDollors>=300000){
			sure.SetActive(true);
		}else if(slectedcar==6 && TotalDollors>=350000){
			sure.SetActive(true);
		}else{
			more.SetActive(true);
			int needdollors=0;
			if(slectedcar==2){
				needdollors=150000-TotalDollors;
			}else if(slectedcar==3){
				needdollors=200000-TotalDollors;
			}else if(slectedcar==4){
				needdollors=250000-TotalDollors;
			}else if(slectedcar==5){
				needdollors=300000-TotalDollors;
			}else if(slectedcar==6){
				needdollors=350000-TotalDollors;
			}
			needDollor.text=needdollors.ToString();
		}
	}

	// Button Selector
	private void ButtonSelector(string buttonName,bool pressed){
		// GameObject.Find returns the first active object with this name, and that object must
		// carry a SpriteRenderer. Grey marks the pressed or dimmed state and white the normal
		// state.
		SpriteRenderer button =GameObject.Find(buttonName).GetComponent<SpriteRenderer>();
		if (pressed){
			button.color=Color.gray;
		}else{
			button.color=Color.white;
		}
	}
	
	/// <summary>
	/// Dims all six car buttons and then restores the given one, so only the selected car stays at
	/// full brightness. The final call must come last because it overrides the dimming.
	/// </summary>
	private void Allcarsshadesat(string carButton){
		ButtonSelector ("c", true);
		ButtonSelector ("c1", true);
		ButtonSelector ("c2", true);
		ButtonSelector ("c3", true);
		ButtonSelector ("c4", true);
		ButtonSelector ("c5", true);
		ButtonSelector (carButton, false);
	}

	/// <summary>
	/// The reverse convention from the car buttons: all colour buttons are set white, then the
	/// chosen one is greyed, so the selected colour is the dimmed one.
	/// </summary>
	private void Allcollorsshadesat(string color){
		ButtonSelector ("1", false);
		ButtonSelector ("2", false);
		ButtonSelector ("3", false);
		ButtonSelector ("4", false);
		ButtonSelector ("5", false);
		ButtonSelector ("6", false);
		ButtonSelector (color, true);
	}
}
