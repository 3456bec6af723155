using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Mission-complete screen, shown while the static AtesSondur.CarFinished is true; buttons that
/// leave the level clear it and set timeScale back to 1.
/// </summary>
public class Level5_Unlocker : MonoBehaviour {

	public GUISkin skinnext;
	public  GUISkin Restart;
	public GUISkin MenuI;
	public GUISkin MoreI;
	
public	GameObject MissionComp ;
	public GameObject InfoIMG;
	// Use this for initialization
	public virtual void Start () {
		
		//Set The Mission Complete Panel To Unable
		MissionComp.SetActive(false);
	
	StartCoroutine_Auto( FalseInfo());
	}
	//Method to set Info Img To Unable	
	public virtual  IEnumerator FalseInfo (){
	// This wait runs on scaled time, so it does not advance while timeScale is 0.
	yield return new WaitForSeconds(5);
	InfoIMG.SetActive(false);
	}
	//Call On GUI Method
	public virtual  void  OnGUI (){
		
		if(AtesSondur.CarFinished){

			//Set The Mission Complete Panel To True
			MissionComp.SetActive(true);

			//Make The Mouse Cursor Visible
			Screen.lockCursor = false ;

			//Make The Game Time Pause
			Time.timeScale = 0f ;
	//Call The Next Level Skin
		GUI.skin = skinnext;

		//Make The Next-level Button Here
		if(GUI.Button( new Rect (Screen.width/1.65f,Screen.height/1.6f,Screen.width - Screen.width/1.13f,Screen.height/6),""))		{

			//Load the main menu
			Application.LoadLevel("levelMenu");
			// Only this button saves progress, with key "SavedLevel5" = 5. The load happens at
			// frame end, so the lines below still run.
			PlayerPrefs.SetInt("SavedLevel5",5);

			//Set Carfinished To False
			AtesSondur.CarFinished = false ;

			//Make Game Time Normal
			Time.timeScale = 1f;
		}
			//Restart
			GUI.skin = Restart;
		if(GUI.Button( new Rect (Screen.width/2.02f,Screen.height/1.6f,Screen.width - Screen.width/1.13f,Screen.height/6),""))
		{
			//Load the current Level
			Application.LoadLevel(Application.loadedLevel);

			//Set The Car Finished To False
			AtesSondur.CarFinished = false ;

			//Make the Game Time Normal
			Time.timeScale = 1f;
			}
			//MoreGame Skin
			GUI.skin= MoreI;
			
			//MoreGame Button
		if(GUI.Button( new Rect (Screen.width/2.6f,Screen.height/1.6f,Screen.width - Screen.width/1.13f,Screen.height/6),""))
		{
			// CarFinished stays set, so the panel and the pause remain.
			Application.OpenURL("http://www.moregames.example/");
				
		}
			GUI.skin= MenuI;
			//Back To Main Menu Button
		if(GUI.Button( new Rect (Screen.width/3.6f,Screen.height/1.6f,Screen.width - Screen.width/1.13f,Screen.height/6),""))
		{
			Application.LoadLevel("levelmenu");

			//Set The Car Finished To False
			AtesSondur.CarFinished = false ;

			//Make the Game Time Normal
			Time.timeScale =1f;
			}

		}
	
	
	}
}
