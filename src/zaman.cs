/*
 * Times a parking run and detects when the car is parked. When each of the four wheel colliders
 * touches a collider tagged "Park", Update starts Wait. Wait sets the static isFinished flag,
 * shows the FireStar objects and destroys this object a second later. OnGUI counts down from
 * startTime and, once the count drops below zero, sets crash.dead.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[System.Serializable]
public class zaman : MonoBehaviour {
	[System.NonSerialized]
	public static bool isFinished;
	public float startTime = 60f;
	public float finalTime;
	public int ScorePuan;
	public int Puan;
	public GUISkin skin1;
	public float birinci;
	public float ikinci;
	public float ikincison;
	public float ucuncu;
	public float ucuncuson;

	public float Sure;

	public Text TimeString;
	 
	public GUISkin Text_Skin;
	public GameObject FireStar;
	public GameObject FireStarScript;
	
	public WheelCollider wheelFL;
	public WheelCollider wheelFR;
	public WheelCollider wheelRL;
	public WheelCollider wheelRR;
	
	public void  Start (){
	TimeString.enabled = true;
	FireStar.SetActive(false);
	FireStarScript.SetActive(false);
	}
	
	public bool isFinished1;
	public bool isFinished2;
	public bool isFinished3;
	public bool isFinished4;
	
	 public WheelHit hit1; 
     public WheelHit hit2;
     public WheelHit hit3; 
     public WheelHit hit4;

	
	public void  Update (){
	       if (wheelRR.GetGroundHit(out hit1) && wheelFL.GetGroundHit(out hit2) && wheelFR.GetGroundHit(out hit3) && wheelRL.GetGroundHit(out hit4))
          {
               // A new Wait starts on every frame the car stays parked, until the destroy after
               // one second ends Update.
               if( hit1.collider.gameObject.tag == "Park" && hit2.collider.gameObject.tag == "Park" && hit3.collider.gameObject.tag == "Park" && hit4.collider.gameObject.tag == "Park")
              {
   
                StartCoroutine_Auto(Wait());
                      
                }
         }

		
	}
	
	public IEnumerator  Wait (){
	isFinished = true;
	FireStar.SetActive(true);
	FireStarScript.SetActive(true);
	
	yield return new WaitForSeconds (1);
	
	Destroy(gameObject);
	}
	
	public void  OnGUI (){


	
	GUI.skin = skin1;
	// The int cast truncates toward zero. With startTime 60, 12.7 s after load gives 47, while
	// 60.5 s gives -0.5, which becomes 0, so TimeIsUp first fires at 61 s. timeSinceLevelLoad is
	// scaled time, so a timeScale of 0 halts the count.
	Puan = (int)(startTime - Time.timeSinceLevelLoad);

if(Puan < 0 )
{
Puan = 0;
TimeIsUp();
}
	TimeString.text = Puan.ToString();
	
    } //End of OnGUI
	
	public void  TimeIsUp (){
				crash.dead = true;
	}
	
	public void  Main (){
	}
}
