/*
 * Runs the race's button input and crash-to-results flow. Each frame a ray from the camera through
 * the mouse picks a collider by name. A press tints the button gray, and a release restores the
 * tint and pauses, resumes or loads the restart, menu or garage scene. The first hit on traffic
 * starts a frame-counted crash that ends on the failed screen. That screen totals dollars from
 * distance and overtakes, then adds them to the saved "dollors" balance.
 */
using UnityEngine;

public class failed1 : MonoBehaviour {
	public Transform camra;
	public GameObject wheel;
	public Transform parent;
	public Camera cam;
	public GameObject buttons;
	public GameObject failedview;
	public GameObject pauseview;
	public TextMesh Dollorstext;
	public TextMesh totaldistance;
	public TextMesh distancetext;
	public TextMesh overtaketext;
	public TextMesh totaldistanceDolarText;
	public TextMesh overtakedollarText;
	public TextMesh totaldollorText;
	public Transform adddollor;
	public TextMesh adddollortext;
	private int count;
	private int PlayerprefDollor;
	private int gamedollors;
	private int distancedollor;
	private int overtakedollor;
	private Ray ray;
	private RaycastHit hit;
	private bool iscrash;
	private int crashFrames;
	private float distance;
	private bool iscalculate;
	private int resultFrames;
	private bool istranslate;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		ray = cam.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit)) {
						if (Input.GetMouseButtonUp (0)) {
				if(hit.collider.name == "pause"){
					AdController.initAdWithSectionId ("YOUR_AD_SECTION_ID",AdController.TYPE_DISPLAY);
					AdController.loadAd();

					ButtonSelector(hit.collider.name,false);

					onpause();

				}
					if(hit.collider.name == "resume"){
					ButtonSelector(hit.collider.name,false);

					onresume();
					
				}	 
				if(hit.collider.name == "restart"){
					
					ButtonSelector(hit.collider.name,false);
					
					// Time.timeScale is global and persists across scene loads, so it is reset
					// before leaving, because pause and the failed screen leave it at 0.
					Time.timeScale = 1;
					AudioListener.volume = 1;
					Application.LoadLevel("LoadingScene");

				}
					if(hit.collider.name == "menu"){
					ButtonSelector(hit.collider.name,false);


					Time.timeScale = 1;
					AudioListener.volume = 1;
					Application.LoadLevel("MenuScene");
				}
					if(hit.collider.name == "garage"){
					ButtonSelector(hit.collider.name,false);

					Time.timeScale = 1;
					AudioListener.volume = 1;
					Application.LoadLevel("CarSelectScene");
				}
				
			}
						if (Input.GetMouseButtonDown (0)) {
				// "break" is never tinted on press, nor a collider without a sprite, such as the road.
				if(hit.collider.name != "break" && hit.collider.GetComponent<SpriteRenderer>() != null){
					ButtonSelector(hit.collider.name,true);

				}
			}
		}
		// Exact frame matches make each step fire once while crashFrames keeps rising: the
		// Rigidbody is removed at frame 8 and the failed screen is shown at frame 15.
		if (iscrash) {
			crashFrames++;
			
			if(crashFrames==8){
				Destroy(transform.gameObject.GetComponent<Rigidbody>());}
			if(crashFrames==15){
				onfailed();}}
		// Distance counts from local z 84. For example, z 1584 gives 1500, shown as 1.5 and worth
		// 150 dollars.
		distance = transform.localPosition.z - 84;
		int wholeDistance = (int)distance;
		float shownDistance = wholeDistance/1000.0f;
		distancetext.text = shownDistance.ToString();
		distancedollor = wholeDistance / 10;
		// These frames still count after onfailed sets timeScale to 0, because Update keeps
		// running. The "+" text starts moving at frame 20, and the new total is saved at frame 30.
		if (iscalculate) {
			resultFrames++;
			if(resultFrames==20){
				istranslate = true;}
			
			if (resultFrames == 30) {
				int newTotal = PlayerprefDollor + gamedollors;
			adddollor.gameObject.SetActive(true);
				adddollortext.text = "+" + gamedollors;
				Dollorstext.text = newTotal.ToString();
				PlayerPrefs.SetInt("dollors",newTotal);
			}}
		if (istranslate) {
			// A fixed step per frame, because a deltaTime-scaled step would be zero while time is
			// stopped.
			adddollor.Translate(0,0,-0.0005f);}
	}
	void OnCollisionEnter(Collision other)

	{
		      
		
		print (other.collider.tag);
		// The iscrash check keeps later hits from detaching another child or restarting the
		// sequence.
		if (!iscrash && (other.collider.tag == "TraficCArs" || other.collider.tag == "WheelRR" )) {
			// On the first crash only, the first child is detached under the parent before the crash
			// sequence starts.
			Transform firstChild = transform.GetChild(0);
			wheel.SetActive(false);
			firstChild.parent = parent;
			
			iscrash = true;
		}
		
	}
	void OnTriggerEnter(Collider other){
		
		if (other.collider.tag == "TraficCArs") {
			// Each trigger entry by a traffic car counts as one overtake, worth 20 dollars in
			// onfailed.
			count++;
		}
	}
	void onfailed(){
		PlayerprefDollor = PlayerPrefs.GetInt ("dollors");
		Dollorstext.text = PlayerprefDollor.ToString ();
		failedview.SetActive (true);
		buttons.SetActive (false);
		Time.timeScale = 0;
		totaldistance.text = distancetext.text;
		overtaketext.text = count.ToString();
		totaldistanceDolarText.text = distancedollor.ToString();
		overtakedollor = count * 20;
		overtakedollarText.text = overtakedollor.ToString ();
		// For example, 3 overtakes and 150 distance dollars give 60 + 150 = 210.
		gamedollors = overtakedollor + distancedollor;
		totaldollorText.text = gamedollors.ToString ();
		iscalculate = true;
		
	}
	
	void onpause(){
		Time.timeScale = 0;
		Screen.showCursor = true;
		pauseview.SetActive (true);
		buttons.SetActive (false);
		
		
	}
	void onresume(){
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Screen.showCursor = true;
		pauseview.SetActive (false);
		buttons.SetActive (true);
	}
	
	void ButtonSelector(string buttonName,bool pressed){
		// The button is found by name, so the hit collider's name must match a GameObject that has
		// a SpriteRenderer.
		SpriteRenderer rend = GameObject.Find(buttonName).GetComponent<SpriteRenderer>();
		if (pressed) {
						rend.color = Color.gray;
				} else {
			rend.color = Color.white;
				}
	}
}
