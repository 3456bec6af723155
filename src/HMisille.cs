/*
 * Steers a homing missile: Fire waits fuseDelay seconds, plays the launch sound and stores the
 * nearest object tagged "target", after which FixedUpdate pushes the Rigidbody forward and turns
 * it toward that target. Hitting an object named "Sail" stops the smoke, removes the model and
 * destroys the missile five seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class HMisille : MonoBehaviour {

	public float missileVelocity = 100;
	public float turn = 20;
	public Rigidbody homingMissile;
	
	public float fuseDelay;
	
	public GameObject missileMod;
	public ParticleSystem SmokePrefab;
	
	public AudioClip missileClip;
	
	private Transform target;
	
	public void  Start (){
		StartCoroutine_Auto(Fire());
	}
	
	public void  FixedUpdate (){
	 if (target == null || homingMissile == null)
	 {
	 return;
	 }
 
		// Velocity is assigned, not added, so every physics step resets the speed to
		// missileVelocity along the current facing.
		homingMissile.velocity = transform.forward * missileVelocity;
		
		var targetRotation = Quaternion.LookRotation (target.position - transform.position);

		// turn caps the degrees rotated per physics step, not per second.
		homingMissile.MoveRotation(Quaternion.RotateTowards(transform.rotation, targetRotation, turn));
	}
	
	public IEnumerator  Fire (){
		yield return new WaitForSeconds (fuseDelay);
		
		AudioSource.PlayClipAtPoint(missileClip, transform.position);
		
		var distance = Mathf.Infinity;

		for (var i=0; i < GameObject.FindGameObjectsWithTag("target").Length; i++) 
		{
		var diff = (GameObject.FindGameObjectsWithTag("target")[i].transform.position - transform.position).sqrMagnitude;
		if (diff < distance) 
		{
		distance = diff;
		target=GameObject.FindGameObjectsWithTag("target")[i].transform;
		};
		}
	}
	
	public IEnumerator  OnCollisionEnter ( Collision theCollision   ){
		if (theCollision.gameObject.name == "Sail")
		{
		SmokePrefab.emissionRate = 0;
		Destroy(missileMod);
				yield return new WaitForSeconds(5);
			
			Destroy(gameObject);
		
		}
	}
	
	public void  Main (){
	}
}
