using UnityEngine;

/// <summary>
/// Script on zaman's FireStarScript object: when zaman switches it on after parking, the level is
/// finished and the mission-complete screen opens.
/// </summary>
public class AtesSondur : MonoBehaviour {

	/// <summary>
	/// Static, so the unlockers, the menu and the crash screen read and clear one shared flag.
	/// </summary>
	[System.NonSerialized]
	public static bool CarFinished;

	public virtual void Start () {
		CarFinished = true;
	}
}
