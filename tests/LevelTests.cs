/*
 * Tests the level unlockers, the zaman timer, AtesSondur and the crash screen, building only the
 * objects each test needs and clicking GUI pixels through Engine.Click. Unlocker() finds each
 * Level{n}_Unlocker type by name and sets its MissionComp and InfoIMG by reflection, so one Theory
 * covers all twelve levels. Timer() wires a zaman to four wheels on one car and an inactive
 * FireStarScript holding AtesSondur, and Rest() puts all four wheels on one ground. Shared statics
 * such as AtesSondur.CarFinished, crash.dead and Time.timeScale are checked around each click.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play {

	public static IEnumerable<object[]> Levels => Enumerable.Range(1, 12).Select(level => new object[] { level });

	static MonoBehaviour Unlocker (int level, GameObject mission, GameObject info) {
		var type = typeof(crash).Assembly.GetType("Level" + level + "_Unlocker");
		// GameObject has one AddComponent, so GetMethod by name finds it, and MakeGenericMethod
		// binds it to the unlocker type found above.
		var script = (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(new GameObject("Unlocker"), null);
		type.GetField("MissionComp").SetValue(script, mission);
		type.GetField("InfoIMG").SetValue(script, info);
		return script;
	}

	static zaman Timer () {
		var script = new GameObject("Timer").AddComponent<zaman>();
		script.TimeString = new GameObject("TimeText").AddComponent<Text>();
		script.FireStar = new GameObject("FireStar");
		script.FireStarScript = new GameObject("FireStarScript");
		script.FireStarScript.AddComponent<AtesSondur>();
		script.FireStarScript.SetActive(false);
		var car = new GameObject("Car");
		script.wheelFL = car.AddComponent<WheelCollider>();
		script.wheelFR = car.AddComponent<WheelCollider>();
		script.wheelRL = car.AddComponent<WheelCollider>();
		script.wheelRR = car.AddComponent<WheelCollider>();
		return script;
	}

	static void Rest (zaman script, Collider ground) {
		script.wheelFL.ground = script.wheelFR.ground = script.wheelRL.ground = script.wheelRR.ground = ground;
	}

	static Collider Park () {
		return new GameObject("Park") { tag = "Park" }.AddComponent<Collider>();
	}

	[Theory, MemberData(nameof(Levels))]
	public void MissionCompleteNextSavesProgress (int level) {
		var mission = new GameObject("MissionComp");
		var info = new GameObject("InfoIMG");
		Unlocker(level, mission, info);
		Screen.lockCursor = true;
		Engine.Step(0.02f);
		Assert.False(mission.activeSelf);
		// The InfoIMG is hidden within 5.12 s of the start.
		Engine.Step(5.1f);
		Assert.False(info.activeSelf);
		AtesSondur.CarFinished = true;
		Engine.Step(0.02f);
		Assert.True(mission.activeSelf);
		Assert.False(Screen.lockCursor);
		Assert.Equal(0, Time.timeScale);
		// Step still runs Update and OnGUI at timeScale 0, skipping only FixedUpdate, rigidbody
		// moves and timed coroutine resumes, so the click is handled while paused. The load it
		// asks for happens at that frame's end.
		Engine.Click(850, 500);
		Engine.Step(0.02f);
		Assert.Equal(level, PlayerPrefs.GetInt("SavedLevel" + level));
		Assert.Equal("levelMenu", Application.loadedLevelName);
		Assert.False(AtesSondur.CarFinished);
		Assert.Equal(1, Time.timeScale);
	}

	[Theory, MemberData(nameof(Levels))]
	public void MissionCompleteMoreGamesRestartAndMenu (int level) {
		Load("Level");
		var mission = new GameObject("MissionComp");
		var script = Unlocker(level, mission, new GameObject("InfoIMG"));
		AtesSondur.CarFinished = true;
		Engine.Click(560, 500);
		Engine.Step(0.02f);
		// Application.OpenURL writes a "[url]" line; the mission screen and the pause stay after
		// it.
		Assert.Contains("[url] http://www.", output.ToString());
		Assert.True(mission.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Engine.Click(700, 500);
		Engine.Step(0.02f);
		Assert.Equal("Level", Application.loadedLevelName);
		// Load removes every scene object, so the old unlocker now compares equal to null.
		Assert.True(script == null);
		Assert.False(AtesSondur.CarFinished);
		Assert.Equal(1, Time.timeScale);
		Unlocker(level, mission, new GameObject("InfoIMG"));
		AtesSondur.CarFinished = true;
		Engine.Click(420, 500);
		Engine.Step(0.02f);
		Assert.Equal("levelMenu", Application.loadedLevelName);
		Assert.False(AtesSondur.CarFinished);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void InfoImageStaysWhileThePauseLasts () {
		var info = new GameObject("InfoIMG");
		Unlocker(1, new GameObject("MissionComp"), info);
		AtesSondur.CarFinished = true;
		Engine.Step(0.02f);
		// Step(10) adds 10 times timeScale seconds, which is none once the first frame has paused
		// time, and WaitForSeconds routines never resume while timeScale is 0.
		Engine.Step(10);
		Assert.True(info.activeSelf);
	}

	[Fact]
	public void ParkingStartsAtesSondurWhichOpensTheMissionComplete () {
		var timer = Timer();
		var mission = new GameObject("MissionComp");
		Unlocker(2, mission, new GameObject("InfoIMG"));
		Rest(timer, Park());
		Engine.Step(0.02f);
		Assert.False(AtesSondur.CarFinished);
		// Parking activates AtesSondur's object in the first frame, and its Start sets CarFinished
		// in the second. Start runs before Update, so the unlocker reacts in that same frame.
		Engine.Step(0.02f);
		Assert.True(AtesSondur.CarFinished);
		Assert.True(mission.activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void TimerCountsDownUntilTheTimeIsUp () {
		var timer = Timer();
		// At 12.7 s the text reads "47", at 60.5 s "0", and crash.dead is set only between 60.5
		// and 61.5 s.
		Engine.Step(12.7f);
		Assert.Equal("47", timer.TimeString.text);
		Engine.Step(47.8f);
		Assert.Equal("0", timer.TimeString.text);
		Assert.False(crash.dead);
		Engine.Step(1);
		Assert.True(crash.dead);
		Assert.Equal("0", timer.TimeString.text);
	}

	[Fact]
	public void ParkingOnAllFourWheelsFinishes () {
		var timer = Timer();
		Rest(timer, Park());
		Engine.Step(0.02f);
		Assert.True(zaman.isFinished);
		Assert.True(timer.FireStar.activeSelf);
		Assert.True(timer.FireStarScript.activeSelf);
		// The timer object is destroyed between 0.92 and 1.12 s.
		Engine.Step(0.9f);
		Assert.True(timer != null);
		Engine.Step(0.2f);
		Assert.True(timer == null);
	}

	[Fact]
	public void WheelOffParkFinishesNothing () {
		var timer = Timer();
		Rest(timer, Park());
		// One wheel rests on Road, then in the air, where GetGroundHit returns false; either way
		// not all four rest on Park.
		timer.wheelRL.ground = new GameObject("Road").AddComponent<Collider>();
		Engine.Step(0.02f);
		timer.wheelRL.ground = null;
		Engine.Step(0.02f);
		Assert.False(zaman.isFinished);
		Assert.False(timer.FireStar.activeSelf);
		Assert.False(timer.FireStarScript.activeSelf);
	}

	[Fact]
	public void CrashShowsTheScreenAndRestartClearsIt () {
		Load("Level");
		var crashed = vehicle;
		AtesSondur.CarFinished = true;
		// SendMessage runs the handler at once, so crash.dead and the Crash sound are checked
		// before any frame.
		crashed.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject("Rock") { tag = "crash" }));
		Assert.True(crash.dead);
		Assert.Contains("[sound] Crash", output.ToString());
		Engine.Step(0.02f);
		Assert.True(crashed.CrashDeisgn.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Engine.Click(850, 500);
		Engine.Step(0.02f);
		Assert.Contains("[sound] ButtonClick", output.ToString());
		Assert.True(crashed == null);
		Assert.Equal("Level", Application.loadedLevelName);
		Assert.False(crash.dead);
		Assert.False(AtesSondur.CarFinished);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void CrashScreenMoreGamesMenuAndExit () {
		Load("Level");
		crash.dead = true;
		Engine.Click(700, 500);
		Engine.Step(0.02f);
		Assert.Contains("[url] http://www.moregames.example/", output.ToString());
		Assert.True(vehicle.CrashDeisgn.activeSelf);
		foreach (var (x, scene) in new[] { (560, "levelMenu"), (420, "AnaMenu") }) {
			crash.dead = true;
			Engine.Click(x, 500);
			Engine.Step(0.02f);
			Assert.Equal(scene, Application.loadedLevelName);
			// The next level opens without the crash screen.
			Load("Level");
			Engine.Step(0.02f);
			Assert.False(vehicle.CrashDeisgn.activeSelf);
			Assert.Equal(1, Time.timeScale);
		}
		// Split gives one more piece than there are matches: three ButtonClick sounds, one for
		// each of the three clicks.
		Assert.Equal(3, output.ToString().Split("[sound] ButtonClick").Length - 1);
	}

	[Fact]
	public void OtherTagsNeitherCrashNorCountARing () {
		Load("Level");
		var tree = new GameObject("Tree");
		var ring = new GameObject("Ring");
		ring.AddComponent<ikincitur>();
		Engine.Step(0.02f);
		vehicle.gameObject.SendMessage("OnCollisionEnter", new Collision(tree));
		ring.SendMessage("OnTriggerEnter", tree.AddComponent<Collider>());
		Engine.Step(1);
		Assert.False(crash.dead);
		Assert.False(vehicle.CrashDeisgn.activeSelf);
		// Tree keeps the default Untagged tag.
		Assert.Equal(0, ikincitur.ring);
		Assert.True(ring != null);
	}
}
