/*
 * Drives the menu scripts through Play's scene loading, simulated clicks and frame steps, then
 * checks the printed output, loaded scene and static flags. Locks fills a MenuLevelLock1 by
 * reflection, and Open reads one level's pair back.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play {

	static MenuLevelLock1 Locks () {
		var script = new GameObject("LevelLock").AddComponent<MenuLevelLock1>();
		// Creates a fresh object for each of the twelve levels' Unlocked and Locked fields.
		for (var i = 1; i <= 12; i++)
			foreach (var state in new[] { "Unlocked", "Locked" })
				typeof(MenuLevelLock1).GetField("level" + i + state).SetValue(script, new GameObject("level" + i + state));
		return script;
	}

	static bool Open (MenuLevelLock1 script, int level) {
		var unlocked = (GameObject)typeof(MenuLevelLock1).GetField("level" + level + "Unlocked").GetValue(script);
		var locked = (GameObject)typeof(MenuLevelLock1).GetField("level" + level + "Locked").GetValue(script);
		// Exactly one of the pair must be active; the result is whether the unlocked one is.
		Assert.NotEqual(unlocked.activeSelf, locked.activeSelf);
		return unlocked.activeSelf;
	}

	[Fact]
	public void LevelMenuButtonsOpenTheLinkAndGoBack () {
		Load("levelMenu");
		new GameObject("LevelMenu").AddComponent<CynoNex_Levelmenu>();
		Engine.Click(1100, 650);
		Engine.Step(0.02f);
		Assert.Contains("[url] http://www.moregames.example/", output.ToString());
		// Clearing makes the next Contains prove that the second click printed the URL itself.
		output.GetStringBuilder().Clear();
		Engine.Click(60, 650);
		Engine.Step(0.02f);
		Assert.Contains("[url] http://www.moregames.example/", output.ToString());
		Engine.Click(180, 650);
		Engine.Step(0.02f);
		Assert.Equal("AnaMenu", Application.loadedLevelName);
	}

	[Fact]
	public void SavedLevelOpensTheNextAndTheMenuClearsTheFlags () {
		PlayerPrefs.SetInt("SavedLevel2", 2);
		zaman.isFinished = true;
		AtesSondur.CarFinished = true;
		Time.timeScale = 0;
		var script = Locks();
		// One step lets the lock script run and reset these flags and the time scale.
		Engine.Step(0.02f);
		Assert.False(zaman.isFinished);
		Assert.False(AtesSondur.CarFinished);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Open(script, 1));
		Assert.True(Open(script, 2));
		Assert.True(Open(script, 3));
	}

	[Fact]
	public void KeyHoldingZeroLocksTheNextLevel () {
		PlayerPrefs.SetInt("SavedLevel3", 0);
		var script = Locks();
		Engine.Step(0.02f);
		// The Play constructor zeroes every SavedLevel key, so level 4 must show its locked
		// object.
		Assert.False(Open(script, 4));
	}
}
