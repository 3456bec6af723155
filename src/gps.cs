using UnityEngine;

/**
-Attach This Script On Empty Object
-Create The Path For this GameObject
-Attach The Path On targetPoint
*/

public class gps : MonoBehaviour {
public	Vector3 targetPoint ;
public	Transform player ;


	// Update is called once per frame
	public virtual  void  Update (){
		Vector3 direction=targetPoint - player.position ;
		// Ignore height so the arrow turns only around the vertical axis.
		direction.y = 0; 
		
		transform.rotation= Quaternion.LookRotation(direction.normalized );
			
		}
}
