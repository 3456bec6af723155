/*
 * Spawns a copy of the missile Rigidbody at this object's position and rotation on each Fire1
 * press.
 */
using UnityEngine;

[System.Serializable]
public class MisilleLauncher : MonoBehaviour {

	public Rigidbody missile ;
	
	public void  Update (){
		if ( Input.GetButtonDown ( "Fire1" ))
		{
		Instantiate ( missile , transform.position , transform.rotation );
		}	
	}
	
	public void  Main (){
	}
}
