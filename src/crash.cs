using UnityEngine; 

/// <summary>
/// Crash screen: a hit on a "crash"-tagged object sets dead, and OnGUI then pauses time and draws
/// the restart, more-games, menu and exit buttons.
/// </summary>
public class crash : MonoBehaviour {

    /// <summary>
    /// Static, so the flag outlives a scene load; the restart, menu and exit buttons clear it.
    /// </summary>
    [System.NonSerialized]
	public static bool dead ;
	public GUISkin SkinCrash;
	public GUISkin MoreGameIcon;
	public GUISkin MenuIcon;
	public GUISkin exit;
	public AudioClip Crash;
	public AudioClip ButtonClcik;
	public GameObject CrashDeisgn;

	// Use this for initialization
	public virtual  void  Start (){
		CrashDeisgn.SetActive(false);
	}
	
	//Call When A 3d Collider Faced With Another
	public virtual  void  OnCollisionEnter ( Collision  hit  ){
		    Debug.Log(hit.gameObject.tag );
			if(hit.gameObject.tag=="crash"){
			    dead = true ;
				//Play Begin Audio Here
				GetComponent<AudioSource>().clip= Crash;
				GetComponent<AudioSource>().Play();
		}
}
	
	//Using OnGUI Method To Create Interface
	public virtual  void  OnGUI (){
		//Choose The GUI interface For the label and the button
		GUI.skin= SkinCrash;
		
		// Each button is Screen.width - Screen.width/1.13 wide, about 11.5% of the screen: 1130 px
		// gives 130 px.
		if(dead==true){				
			CrashDeisgn.SetActive(true);			
				//Pause The Game Time Sample. Slower Down
				Time.timeScale =0;
			//Play Button
			if(GUI.Button( new Rect (Screen.width/1.65f,Screen.height/1.6f,Screen.width - Screen.width/1.13f,Screen.height/6),"")){
				
				//Load the current level
                Application.LoadLevel( Application.loadedLevel );
                
                GetComponent<AudioSource>().clip= ButtonClcik;
				GetComponent<AudioSource>().Play();
				
				//Set Dead To False
				dead = false ;
				
				//Set Time Scle To 1
				Time.timeScale =1;
				AtesSondur.CarFinished = false ;
				
			}
			
			GUI.skin= MoreGameIcon;
			//More Button
			if(GUI.Button( new Rect (Screen.width/2.02f,Screen.height/1.6f,Screen.width - Screen.width/1.13f,Screen.height/6),"")){
				// timeScale goes to 1 but dead stays true, so the next OnGUI call pauses the game
				// again.
				Application.OpenURL("http://www.moregames.example/");
				
				//Play Button Click Audio Here
			    GetComponent<AudioSource>().clip= ButtonClcik;
				GetComponent<AudioSource>().Play();
				
				//Change The Game Time 
				Time.timeScale =1;
				
			}
			
			//Menu Button
			GUI.skin= MenuIcon;
			if(GUI.Button( new Rect (Screen.width/2.6f,Screen.height/1.6f,Screen.width - Screen.width/1.13f,Screen.height/6),"")){
				Application.LoadLevel("levelmenu");
				
				//Play Button Click Audio Here
				GetComponent<AudioSource>().clip= ButtonClcik;
				GetComponent<AudioSource>().Play();
				
				//Set Dead To False
				dead = false ;
				
				//Set The Game Time
				Time.timeScale =1;
				
			}
			
			GUI.skin= exit;
					//Exit Button
			if(GUI.Button( new Rect (Screen.width/3.6f,Screen.height/1.6f,Screen.width - Screen.width/1.13f,Screen.height/6),"")){
				Application.LoadLevel("AnaMenu");
				
				//Play Button Click Audio Here
				GetComponent<AudioSource>().clip= ButtonClcik;
				GetComponent<AudioSource>().Play();
				
				//Set Dead To False
				dead = false ;
				
				//Set The Game Time
				Time.timeScale =1;
				
			}
			
			
		}
	  }

 
}
