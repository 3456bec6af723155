// The host's part, which the Unity editor and player do in Unity: builds the scenes as the editor
// would have set them up, then plays one short session as a player would, printing what the
// scripts did. The stand-in engine prints the URLs, scene loads and sounds.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the objects Main inspects after each scene is built, and plays one scripted session
/// through the engine's host calls (Step, Click, Press, SendMessage).
/// </summary>
static class Program {

	static MenuLevelLock1 menu;
	/// <summary>
	/// Level sets these each time a level scene is built, so after any reload they name the new
	/// scene's objects, not the ones Main read before it.
	/// </summary>
	static GameObject vehicle, ship, sail, ring, obstacle, mission;
	static Collider park;
	static WheelCollider[] wheels;
	static crash crashScreen;
	static zaman timer;
	static gps arrow;

	static void Main () {
		// Registration order gives the indices that Application.LoadLevel(int) uses: AnaMenu is 0,
		// levelMenu 1, Level1 2, up to Level12 at 13. Names match without regard to case.
		Engine.AddScene("AnaMenu", () => { });
		Engine.AddScene("levelMenu", LevelMenu);
		Engine.AddScene("Level1", Level<Level1_Unlocker>);
		Engine.AddScene("Level2", Level<Level2_Unlocker>);
		Engine.AddScene("Level3", Level<Level3_Unlocker>);
		Engine.AddScene("Level4", Level<Level4_Unlocker>);
		Engine.AddScene("Level5", Level<Level5_Unlocker>);
		Engine.AddScene("Level6", Level<Level6_Unlocker>);
		Engine.AddScene("Level7", Level<Level7_Unlocker>);
		Engine.AddScene("Level8", Level<Level8_Unlocker>);
		Engine.AddScene("Level9", Level<Level9_Unlocker>);
		Engine.AddScene("Level10", Level<Level10_Unlocker>);
		Engine.AddScene("Level11", Level<Level11_Unlocker>);
		Engine.AddScene("Level12", Level<Level12_Unlocker>);

		Open("levelMenu");
		Console.WriteLine("Level menu: open levels " + OpenLevels());

		Open("Level2");
		Console.WriteLine("GPS arrow points " + arrow.transform.forward + ", toward the Park spot at " + park.transform.position);
		// The load reset Time.timeSinceLevelLoad to 0 and Open's frame added 0.02 s, so after
		// these 150 frames the timer has run for 3.02 s.
		Play(3);
		Console.WriteLine("Timer 3 s in: " + timer.TimeString.text);

		ring.SendMessage("OnTriggerEnter", vehicle.GetComponent<Collider>());
		Play(0.2f);
		Console.WriteLine("Through the ring: ring count " + ikincitur.ring + ", ring gone: " + (ring == null));

		Engine.Press("Fire1");
		Engine.Step(0.02f);
		// Single() throws unless exactly one active object carries the missile tag; the Missile
		// prefab was taken out of the scene by Engine.Prefab, so only the launched copy counts.
		var shot = GameObject.FindGameObjectsWithTag("missile").Single();
		Console.WriteLine("Fire1: " + shot.name + ", " + AngleToShip(shot) + " degrees off the ship");
		Play(1);
		Console.WriteLine("1 s later: " + AngleToShip(shot) + " degrees off the ship, at " + shot.transform.position);
		var homing = shot.GetComponent<HMisille>();
		shot.SendMessage("OnCollisionEnter", new Collision(sail));
		// Destroy takes effect only at a frame's end, so one frame is needed before missileMod
		// compares equal to null.
		Engine.Step(0.02f);
		Console.WriteLine("Missile hits the Sail: model gone: " + (homing.missileMod == null) + ", smoke " + homing.SmokePrefab.emissionRate);

		vehicle.SendMessage("OnCollisionEnter", new Collision(obstacle));
		Engine.Step(0.02f);
		Console.WriteLine("Hit the rock: crash screen " + crashScreen.CrashDeisgn.activeSelf + ", timeScale " + Time.timeScale);
		// OnGUI sees the click in the next frame. A scene load asked for there happens at that
		// frame's end, so the second frame is the first to start the rebuilt scene's scripts.
		Engine.Click(850, 500);
		Engine.Step(0.02f);
		Engine.Step(0.02f);
		Console.WriteLine("Restart: " + Application.loadedLevelName + ", crash screen " + crashScreen.CrashDeisgn.activeSelf + ", timeScale " + Time.timeScale);

		foreach (var wheel in wheels)
			wheel.ground = park;
		Engine.Step(0.02f);
		Console.WriteLine("All four wheels on Park: stars " + timer.FireStar.activeSelf);
		// AtesSondur's Start, which sets CarFinished, runs only in a frame that begins with its
		// object active, so the mission screen comes one frame after the stars.
		Engine.Step(0.02f);
		Console.WriteLine("Mission complete screen " + mission.activeSelf + ", timeScale " + Time.timeScale);
		Engine.Click(850, 500);
		Engine.Step(0.02f);
		Engine.Step(0.02f);
		Console.WriteLine("Next: SavedLevel2 = " + PlayerPrefs.GetInt("SavedLevel2") + "; level menu: open levels " + OpenLevels());

		Engine.Click(180, 650);
		Engine.Step(0.02f);
		Console.WriteLine("Back: " + Application.loadedLevelName);
	}

	/// <summary>Loads the scene at the frame's end, then plays a frame that starts its scripts.</summary>
	static void Open (string scene) {
		Application.LoadLevel(scene);
		// Step(0) adds no time; the load runs at the end of this frame, resets
		// Time.timeSinceLevelLoad to 0 and builds the scene.
		Engine.Step(0);
		Engine.Step(0.02f);
	}

	static void Play (float seconds) {
		// Rounds to whole 0.02 s frames: 3 gives 150, 0.2 gives 10, and anything under 0.01 gives
		// none.
		for (var frames = (int)Math.Round(seconds / 0.02f); frames > 0; frames--)
			Engine.Step(0.02f);
	}

	static string OpenLevels () {
		return string.Join(", ", Enumerable.Range(1, 12).Where(i => Marker(i, "Unlocked").activeSelf));
	}

	static GameObject Marker (int level, string state) {
		// Reads the public field by its built name, e.g. level 3 with "Locked" reads level3Locked;
		// a name with no such field makes GetField return null and the call throw.
		return (GameObject)typeof(MenuLevelLock1).GetField("level" + level + state).GetValue(menu);
	}

	static int AngleToShip (GameObject shot) {
		return (int)MathF.Round(Quaternion.Angle(shot.transform.rotation, Quaternion.LookRotation(ship.transform.position - shot.transform.position)));
	}

	static void LevelMenu () {
		menu = new GameObject("LevelLock").AddComponent<MenuLevelLock1>();
		for (var i = 1; i <= 12; i++)
			foreach (var state in new[] { "Unlocked", "Locked" })
				typeof(MenuLevelLock1).GetField("level" + i + state).SetValue(menu, new GameObject("level" + i + state));
		var buttons = new GameObject("LevelMenuButtons").AddComponent<CynoNex_Levelmenu>();
		buttons.Cynonex = new GUISkin { name = "Cynonex" };
		buttons.More_Skin = new GUISkin { name = "More" };
		buttons.Back_Skin = new GUISkin { name = "Back" };
	}

	/// <summary>A level scene: the same objects in every level, with that level's unlocker.</summary>
	static void Level<TUnlocker> () where TUnlocker : MonoBehaviour, new() {
		park = new GameObject("Park") { tag = "Park" }.AddComponent<Collider>();
		park.transform.position = new Vector3(30, 0, 40);

		vehicle = new GameObject("FighterJet") { tag = "FighterJet" };
		// Added before the WheelColliders, so GetComponent<Collider>() on the jet returns this
		// one: it takes the first component of that type in order of adding.
		vehicle.AddComponent<Collider>();
		vehicle.AddComponent<AudioSource>();
		crashScreen = vehicle.AddComponent<crash>();
		crashScreen.Crash = new AudioClip { name = "Crash" };
		crashScreen.ButtonClcik = new AudioClip { name = "ButtonClick" };
		crashScreen.CrashDeisgn = new GameObject("CrashDesign");
		wheels = Enumerable.Range(0, 4).Select(i => vehicle.AddComponent<WheelCollider>()).ToArray();

		var missile = new GameObject("Missile") { tag = "missile" };
		var homing = missile.AddComponent<HMisille>();
		homing.homingMissile = missile.AddComponent<Rigidbody>();
		homing.fuseDelay = 0.5f;
		homing.SmokePrefab = missile.AddComponent<ParticleSystem>();
		homing.SmokePrefab.emissionRate = 50;
		homing.missileMod = new GameObject("MissileModel");
		homing.missileClip = new AudioClip { name = "MissileLaunch" };
		// Both leave the scene and serve only as originals for Instantiate. The model is its own
		// GameObject, not a component of Missile, so a launched copy's missileMod still points at
		// this object.
		Engine.Prefab(homing.missileMod);
		Engine.Prefab(missile);
		// Instantiate given this Rigidbody copies the whole Missile object and returns the copy's
		// Rigidbody. The copy's homingMissile and SmokePrefab are remapped to the copy's own
		// components.
		vehicle.AddComponent<MisilleLauncher>().missile = homing.homingMissile;

		ship = new GameObject("Ship") { tag = "target" };
		ship.transform.position = new Vector3(150, 0, 150);
		sail = new GameObject("Sail");
		sail.transform.position = ship.transform.position;
		ring = new GameObject("Ring");
		ring.AddComponent<Collider>();
		ring.AddComponent<ikincitur>();
		obstacle = new GameObject("Rock") { tag = "crash" };

		timer = new GameObject("Timer").AddComponent<zaman>();
		timer.TimeString = new GameObject("TimeText").AddComponent<Text>();
		timer.FireStar = new GameObject("FireStar");
		timer.FireStarScript = new GameObject("FireStarScript");
		timer.FireStarScript.AddComponent<AtesSondur>();
		timer.FireStarScript.SetActive(false);
		timer.wheelFL = wheels[0];
		timer.wheelFR = wheels[1];
		timer.wheelRL = wheels[2];
		timer.wheelRR = wheels[3];

		arrow = new GameObject("GpsArrow").AddComponent<gps>();
		arrow.player = vehicle.transform;
		arrow.targetPoint = park.transform.position;

		// dynamic because TUnlocker is only known to be a MonoBehaviour: MissionComp and InfoIMG
		// are bound at run time, and an unlocker lacking them throws while the scene is built.
		dynamic unlocker = new GameObject("Unlocker").AddComponent<TUnlocker>();
		unlocker.MissionComp = mission = new GameObject("MissionComp");
		unlocker.InfoIMG = new GameObject("InfoIMG");
	}
}
