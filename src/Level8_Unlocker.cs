/*
 * Shows the level-complete screen. Start hides the mission-complete panel at once and the info
 * image five seconds later. While AtesSondur.CarFinished is set, OnGUI shows the panel, frees the
 * cursor, pauses time and draws four skinned, textless buttons.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Level8_Unlocker : MonoBehaviour {
	
	
	public GUISkin skinnext;
	public GUISkin Restart;
	public GUISkin MenuI;
	public GUISkin MoreI;
	
	public GameObject MissionComp;
	
	public GameObject InfoIMG;

	public void  Start (){
		MissionComp.SetActive(false);
		StartCoroutine_Auto(FalseInfo());
		
	TouchScreenKeyboard.hideInput = true;
	}
	
	public IEnumerator  FalseInfo (){
		yield return new WaitForSeconds(5);
		InfoIMG.SetActive(false);
	}
	
	public void  OnGUI (){
		if (AtesSondur.CarFinished)
		{
			MissionComp.SetActive(true);
			Screen.lockCursor = false;
			Time.timeScale = 0;
			
			GUI.skin = skinnext;
			if (GUI.Button(new Rect(Screen.width / 1.65f, Screen.height / 1.60f, Screen.width - Screen.width / 1.13f, Screen.height / 6), string.Empty))
			{
				Application.LoadLevel("levelMenu");
				// Stores 8 under SavedLevel8, which the level menu compares against 8 to unlock
				// level 9.
				PlayerPrefs.SetInt("SavedLevel8", 8);
				AtesSondur.CarFinished = false;
				// timeScale is global and survives the scene load, so it is reset here; otherwise
				// the menu would open frozen.
				Time.timeScale = 1;
			}
					
			GUI.skin = Restart;
			if (GUI.Button(new Rect(Screen.width  / 2.02f, Screen.height / 1.60f, Screen.width - Screen.width / 1.13f, Screen.height / 6), string.Empty))
			{
				Application.LoadLevel(Application.loadedLevel);
				AtesSondur.CarFinished = false;
				Time.timeScale = 1;
			}
			
			GUI.skin = MoreI;
			
			// At 1920 pixels wide this button starts at x 738. It leaves timeScale at 0, so the
			// game stays paused.
			if (GUI.Button(new Rect(Screen.width  / 2.6f, Screen.height / 1.60f, Screen.width - Screen.width / 1.13f, Screen.height / 6), string.Empty))
			{
			Application.OpenURL("http://www.games.example/");
			}
			
			GUI.skin = MenuI;
			
			if (GUI.Button(new Rect(Screen.width  / 3.6f, Screen.height / 1.60f, Screen.width - Screen.width / 1.13f, Screen.height / 6), string.Empty))
			{
				Application.LoadLevel("levelmenu");
				AtesSondur.CarFinished = false;
				Time.timeScale = 1;
			}
			
		}
	}
	
	public void  Main (){
	}
}
