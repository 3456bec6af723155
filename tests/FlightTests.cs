/*
 * Tests the flight scripts one at a time on hand-built objects, playing frames with Engine.Step
 * and handing in collisions and triggers with SendMessage. Each Step adds its seconds, times
 * Time.timeScale, to Time.timeSinceLevelLoad, so a check made before and after a step brackets
 * when a timed action happens.
 */
using UnityEngine;
using Xunit;

public class FlightTests : Play {

	static HMisille Missile () {
		var missile = new GameObject("Missile");
		var script = missile.AddComponent<HMisille>();
		script.homingMissile = missile.AddComponent<Rigidbody>();
		script.fuseDelay = 1;
		script.SmokePrefab = missile.AddComponent<ParticleSystem>();
		script.SmokePrefab.emissionRate = 50;
		script.missileMod = new GameObject("Model");
		script.missileClip = new AudioClip { name = "Launch" };
		return script;
	}

	[Fact]
	public void RingCountsTheJetAndGoes () {
		// Set to 5 so the assert after the first frame shows the count reset to 0 when the ring
		// starts.
		ikincitur.ring = 5;
		var jet = new GameObject("FighterJet") { tag = "FighterJet" }.AddComponent<Collider>();
		var ring = new GameObject("Ring");
		ring.AddComponent<ikincitur>();
		Engine.Step(0.02f);
		Assert.Equal(0, ikincitur.ring);
		ring.SendMessage("OnTriggerEnter", jet);
		Assert.Equal(1, ikincitur.ring);
		Engine.Step(0.05f);
		Assert.True(ring != null);
		Engine.Step(0.06f);
		Assert.True(ring == null);
	}

	[Fact]
	public void GpsArrowTurnsAboutTheVerticalOnly () {
		var player = new GameObject("Player");
		player.transform.position = new Vector3(0, 50, 0);
		var arrow = new GameObject("Arrow").AddComponent<gps>();
		arrow.player = player.transform;
		// From (0, 50, 0) the target lies 50 down and 10 along x, yet the arrow must face (1, 0,
		// 0) with the height dropped. From (10, 0, -10) it lies straight along z.
		arrow.targetPoint = new Vector3(10, 0, 0);
		Engine.Step(0.02f);
		AssertDirection(new Vector3(1, 0, 0), arrow.transform.forward);
		player.transform.position = new Vector3(10, 0, -10);
		Engine.Step(0.02f);
		AssertDirection(new Vector3(0, 0, 1), arrow.transform.forward);
	}

	[Fact]
	public void EachFirePressLaunchesOneMissile () {
		var prefab = new GameObject("Missile") { tag = "missile" };
		var body = prefab.AddComponent<Rigidbody>();
		Engine.Prefab(prefab);
		var launcher = new GameObject("Launcher").AddComponent<MisilleLauncher>();
		launcher.missile = body;
		launcher.transform.position = new Vector3(1, 2, 3);
		launcher.transform.rotation = Quaternion.LookRotation(new Vector3(1, 0, 0));
		Engine.Step(0.02f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("missile"));
		Engine.Press("Fire1");
		Engine.Step(0.02f);
		// Step clears the press after one frame, so the second frame launches nothing. One copy is
		// expected, at the launcher and facing (1, 0, 0).
		Engine.Step(0.02f);
		var copy = Assert.Single(GameObject.FindGameObjectsWithTag("missile"));
		AssertDirection(launcher.transform.position, copy.transform.position);
		AssertDirection(new Vector3(1, 0, 0), copy.transform.forward);
	}

	[Fact]
	public void MissileHomesOnTheNearestTargetAndGoesAfterTheSail () {
		new GameObject("Far") { tag = "target" }.transform.position = new Vector3(0, 0, 500);
		new GameObject("Near") { tag = "target" }.transform.position = new Vector3(100, 0, 0);
		var script = Missile();
		var body = script.homingMissile;
		Engine.Step(0.02f);
		// At 0.52 s, before the 1 s fuse, the velocity is still zero; by 1.12 s the launch sound
		// has played.
		Engine.Step(0.5f);
		AssertDirection(new Vector3(0, 0, 0), body.velocity);
		Engine.Step(0.6f);
		Assert.Contains("[sound] Launch", output.ToString());
		Engine.Step(0.02f);
		AssertDirection(new Vector3(0, 0, 100), body.velocity);
		Assert.Equal(20, Quaternion.Angle(Quaternion.identity, script.transform.rotation), 2);
		Assert.True(script.transform.forward.x > 0);
		script.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject("Sail")));
		Engine.Step(0.02f);
		Assert.Equal(0, script.SmokePrefab.emissionRate);
		Assert.True(script.missileMod == null);
		// Destruction comes between 4.9 and 5.1 s after the Sail hit.
		Engine.Step(4.9f);
		Assert.True(script != null);
		Engine.Step(0.2f);
		Assert.True(script == null);
	}

	[Fact]
	public void MissileWithoutTargetOrSailIsLeftAlone () {
		var script = Missile();
		script.homingMissile.velocity = new Vector3(1, 0, 0);
		Engine.Step(0.02f);
		Engine.Step(1.1f);
		Engine.Step(0.02f);
		AssertDirection(new Vector3(1, 0, 0), script.homingMissile.velocity);
		AssertDirection(new Vector3(0, 0, 1), script.transform.forward);
		script.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject("Hull")));
		Engine.Step(6);
		Assert.True(script != null);
		Assert.True(script.missileMod != null);
		Assert.Equal(50, script.SmokePrefab.emissionRate);
	}
}
