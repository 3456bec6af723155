using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state (crash.dead, AtesSondur.CarFinished, Time.timeScale, PlayerPrefs).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts in the empty main menu with the scripts' static state cleared, and reads what
/// the stand-in printed (URLs, scenes, sounds) from output.
/// </summary>
public abstract class Play {
	protected readonly StringWriter output = new StringWriter();

	/// <summary>The vehicle of the last "Level" scene built.</summary>
	protected static crash vehicle;

	static Play () {
		Engine.AddScene("AnaMenu", () => { });
		Engine.AddScene("levelMenu", () => { });
		Engine.AddScene("Level", () => vehicle = Vehicle());
	}

	protected Play () {
		Console.SetOut(output);
		Load("AnaMenu");
		crash.dead = false;
		AtesSondur.CarFinished = false;
		zaman.isFinished = false;
		Time.timeScale = 1;
		for (var i = 1; i <= 12; i++)
			PlayerPrefs.SetInt("SavedLevel" + i, 0);
	}

	protected static void Load (string scene) {
		Application.LoadLevel(scene);
		Engine.Step(0);
	}

	static crash Vehicle () {
		var jet = new GameObject("FighterJet") { tag = "FighterJet" };
		jet.AddComponent<Collider>();
		jet.AddComponent<AudioSource>();
		var script = jet.AddComponent<crash>();
		script.Crash = new AudioClip { name = "Crash" };
		script.ButtonClcik = new AudioClip { name = "ButtonClick" };
		script.CrashDeisgn = new GameObject("CrashDesign");
		return script;
	}

	protected static void AssertDirection (Vector3 expected, Vector3 actual) {
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.z, actual.z, 3);
	}
}
