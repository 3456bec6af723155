using System.Collections;
using UnityEngine;

/**
- Change The tag With "FIghterJet"
-Attach this script with using Object
 The Player transform Has the tag with FighterJet
Inorder To Read this tag Atatch this script on object
*/

public class ikincitur : MonoBehaviour {
/// <summary>
/// Static, so all rings share one count; every ring's Start sets it back to zero.
/// </summary>
[System.NonSerialized]
public	static int ring ; // Use this for initialization

public virtual  void  Start (){
	ring=0;
	}
public virtual  void  OnTriggerEnter ( Collider  player  ){
	// The tag match is exact and case-sensitive.
	if(player.tag== "FighterJet"){
	
	// Call The Method
			StartCoroutine_Auto(Yoket());
			
			//Ring Number Plus
			ring++;
			Debug.Log("1Bir");
	}
		
	}
//Method For Hidden Object
public virtual  IEnumerator Yoket (){
	
	//Wait For second
	yield return new WaitForSeconds(0.1f);
	
	// Destroy the Current object
	Destroy(gameObject);
	}
}
