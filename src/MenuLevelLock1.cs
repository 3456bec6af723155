/*
 * Shows which levels in the menu can be played. Start clears the finish flags zaman.isFinished and
 * AtesSondur.CarFinished and sets timeScale to 1, so the menu runs unpaused whatever a level left
 * behind. Main copies SavedLevel1 to SavedLevel12 from PlayerPrefs into the levelReached fields.
 * Update reads those fields every frame and switches each level's unlocked object on and its
 * locked object off, or the reverse, so Update only mirrors PlayerPrefs after Main has run.
 */
using UnityEngine;

[System.Serializable]
public class MenuLevelLock1 : MonoBehaviour {
	
	//Level One
	public GameObject level1Unlocked;
	public GameObject level1Locked;
	
	//Level Two
	public GameObject level2Unlocked;
	public GameObject level2Locked;
	
	//Level Three
	public GameObject level3Unlocked;
	public GameObject level3Locked;
	
	//Level Four
	public GameObject level4Unlocked;
	public GameObject level4Locked;
	
	//Level Five
	public GameObject level5Unlocked;
	public GameObject level5Locked;
	
	//Level Six
	public GameObject level6Unlocked;
	public GameObject level6Locked;
	
	//Level Seven
	public GameObject level7Unlocked;
	public GameObject level7Locked;
	
	public GameObject level8Unlocked;
	public GameObject level8Locked;
	
	public GameObject level9Unlocked;
	public GameObject level9Locked;
	
	public GameObject level10Unlocked;
	public GameObject level10Locked;
	
	public GameObject level11Unlocked;
	public GameObject level11Locked;
	
	public GameObject level12Unlocked;
	public GameObject level12Locked;
	
	
	
	[System.NonSerialized]
	public static bool DeleteGame;
	
	public GUISkin finalmenu1;
	
	//PlayerPrefs
	public int levelReached1;
	public int levelReached2;
	public int levelReached3;
	public int levelReached4;
	public int levelReached5;
	public int levelReached6;
	public int levelReached7;
	public int levelReached8;
	public int levelReached9;
	public int levelReached10;
	public int levelReached11;
	public int levelReached12;
	
	public void  Start (){
	
	zaman.isFinished = false;
	AtesSondur.CarFinished = false;
	// timeScale is global and persists across scene loads, so a level paused on its finish screen
	// would otherwise leave the menu frozen.
	Time.timeScale = 1;
	
	
	
	
	}
	
	/// <summary>
	/// Level N+1 is unlocked when levelReachedN equals N and locked when it is 0. Any other value
	/// matches neither branch and leaves both objects as they were. For example, levelReached6 = 6
	/// unlocks level 7, while 5 leaves level 7 unchanged.
	/// </summary>
	public void Update (){
	//LEVEL ONE 
		if (levelReached1 == 1)
		{
			//level 1
			level1Unlocked.SetActive(true);
			// Both branches here are the same, so levels 1 and 2 show as unlocked whether
			// levelReached1 is 1 or 0.
			level1Locked.SetActive(false);
			//level 2
			level2Unlocked.SetActive(true);
			level2Locked.SetActive(false);
			
		}
		else if (levelReached1 == 0)
		{
			//level 1
			level1Unlocked.SetActive(true);
			level1Locked.SetActive(false);
			//level 2
			level2Unlocked.SetActive(true);
			level2Locked.SetActive(false);
			
		}
		//LEVEL TWO
		if (levelReached2 == 2)
		{
			level3Unlocked.SetActive(true);
			level3Locked.SetActive(false);
		}
		else if (levelReached2 == 0)
		{
			// A level stays locked while the previous level's value is 0, which is also what
			// PlayerPrefs.GetInt returns for a key never saved.
			level3Unlocked.SetActive(false);
			level3Locked.SetActive(true);
		}
		//LEVEL THREE
		if (levelReached3 == 3)
		{
			level4Unlocked.SetActive(true);
			level4Locked.SetActive(false);
		}
		else if (levelReached3 == 0)
		{
			level4Unlocked.SetActive(false);
			level4Locked.SetActive(true);
		}
		//LEVEL FOUR
		if (levelReached4 == 4)
		{
			level5Unlocked.SetActive(true);
			level5Locked.SetActive(false);
		}
		else if (levelReached4 == 0)
		{
			level5Unlocked.SetActive(false);
			level5Locked.SetActive(true);
		}
		//LEVEL FIVE
		if (levelReached5 == 5)
		{
			level6Unlocked.SetActive(true);
			level6Locked.SetActive(false);
		}
		else if (levelReached5 == 0)
		{
			level6Unlocked.SetActive(false);
			level6Locked.SetActive(true);
		}
		
		//level 6
		if (levelReached6 == 6)
		{
			level7Unlocked.SetActive(true);
			level7Locked.SetActive(false);
		}
		else if (levelReached6 == 0)
		{
			level7Unlocked.SetActive(false);
			level7Locked.SetActive(true);
		}
		
		//level 7
		if (levelReached7 == 7)
		{
			level8Unlocked.SetActive(true);
			level8Locked.SetActive(false);
		}
		else if (levelReached7 == 0)
		{
			level8Unlocked.SetActive(false);
			level8Locked.SetActive(true);
		}
		
		//level 8
		if (levelReached8 == 8)
		{
			level9Unlocked.SetActive(true);
			level9Locked.SetActive(false);
		}
		else if (levelReached8 == 0)
		{
			level9Unlocked.SetActive(false);
			level9Locked.SetActive(true);
		}
		
		//level 9
		if (levelReached9 == 9)
		{
			level10Unlocked.SetActive(true);
			level10Locked.SetActive(false);
		}
		else if (levelReached9 == 0)
		{
			level10Unlocked.SetActive(false);
			level10Locked.SetActive(true);
		}
		
		//level 10
		if (levelReached10 == 10)
		{
			// The same rule runs through level 12, which depends on levelReached11 being 11.
			level11Unlocked.SetActive(true);
			level11Locked.SetActive(false);
		}
		else if (levelReached10 == 0)
		{
			level11Unlocked.SetActive(false);
			level11Locked.SetActive(true);
		}
		
		//level 11
		if (levelReached11 == 11)
		{
			level12Unlocked.SetActive(true);
			level12Locked.SetActive(false);
		}
		else if (levelReached11 == 0)
		{
			level12Unlocked.SetActive(false);
			level12Locked.SetActive(true);
		}
	
	}
	
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for an absent key. On a fresh install all twelve fields read 0,
	/// so only levels 1 and 2 show as unlocked. Level6_Unlocker to Level9_Unlocker write 6 to 9
	/// under their keys.
	/// </summary>
	public void  Main (){
	//LEVEL ONE
		levelReached1 = PlayerPrefs.GetInt("SavedLevel1");
		//LEVEL TWO
		levelReached2 = PlayerPrefs.GetInt("SavedLevel2");
		//LEVEL THREE
		levelReached3 = PlayerPrefs.GetInt("SavedLevel3");
		//LEVEL FOUR
		levelReached4 = PlayerPrefs.GetInt("SavedLevel4");	
		//LEVEL FIVE
		levelReached5 = PlayerPrefs.GetInt("SavedLevel5");	
		//LEVEL SIX
		levelReached6 = PlayerPrefs.GetInt("SavedLevel6");
		//LEVEL SEVEN
		levelReached7 = PlayerPrefs.GetInt("SavedLevel7");
		levelReached8 = PlayerPrefs.GetInt("SavedLevel8");
		levelReached9 = PlayerPrefs.GetInt("SavedLevel9");
		levelReached10 = PlayerPrefs.GetInt("SavedLevel10");
		levelReached11 = PlayerPrefs.GetInt("SavedLevel11");
		levelReached12 = PlayerPrefs.GetInt("SavedLevel12");
		
		
	
	}


}
