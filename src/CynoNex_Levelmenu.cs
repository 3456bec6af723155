using UnityEngine;

/// <summary>
/// Level menu. Screen.width/600 and Screen.width/11 are integer divisions: at 1280 px wide they
/// give 2 and 116 px.
/// </summary>
public class CynoNex_Levelmenu : MonoBehaviour {
	
	public GUISkin Cynonex;
	public GUISkin More_Skin;
	public GUISkin Back_Skin;
	public  virtual void Start () {
	
	}
	
//	Call The On GUI
	public virtual  void  OnGUI () {
		
	//Call  Logo
		GUI.skin= Cynonex;
		//Go to More Games 
		if(GUI.Button( new Rect (Screen.width/1.32f,Screen.height/1.15f,Screen.width - Screen.width/1.3f,Screen.height/13),"")){
		// The logo and more-games buttons open the same link.
		Application.OpenURL("http://www.moregames.example/");
		}
//	Call the More Game Skin Syle
		GUI.skin= More_Skin;
		//Go to More Games 
		if(GUI.Button( new Rect (Screen.width/600,Screen.height/1.18f,Screen.width - Screen.width/1.115f,Screen.height/7),"")){
		Application.OpenURL("http://www.moregames.example/");
		}
//	Call the Back Skin Syle
		GUI.skin= Back_Skin;
		//Go back to the main menu
		if(GUI.Button( new Rect (Screen.width/11,Screen.height/1.18f,Screen.width - Screen.width/1.115f,Screen.height/7),"")){
		Application.LoadLevel("AnaMenu");
		}
	}

}
