/*
 * Tests rising water, with the ice cube platform and shark that follow it and the gameplay modes
 * that change it. Also covers the enemy AIs, spikes, cones, ragdolls and wind zones. Water builds
 * a WaterRising trigger with a start delay of 1 and speed 8, and a stopper tagged WaterRisingStop
 * at stopperY. Enemy<T> builds an enemy block and fills its public prefab fields by reflection.
 * World resets ControlBasics.gameplayMode to 0 before each test.
 */
using UnityEngine;
using Xunit;

public class WaterTests : Level
{
	WaterRising Water (float y, float stopperY)
	{
		GameObject go = Trigger ("water", 0, y, 40, 4, "WaterRising");
		WaterRising water = go.AddComponent<WaterRising> ();
		water.timeTillStart = 1;
		water.risingSpeed = 8;
		// The water stops below this stopper: with water at -20 and the stopper at -12, it settles
		// near -17, five units under it.
		new GameObject ("stopper") { tag = "WaterRisingStop" }.AddComponent<WaterRiseStopper> ().transform.position = new Vector3 (0, stopperY, 0);
		return water;
	}

	/// <summary>The ice cube platform three units above the water's centre.</summary>
	static GameObject IceCube ()
	{
		// Gravity is off, so the cube does not drop away from the water on its own.
		GameObject cube = Block ("ice cube", 5, -17, 1, 1);
		cube.AddComponent<Rigidbody> ().useGravity = false;
		cube.AddComponent<IceCubePlatform> ();
		return cube;
	}

	[Fact]
	public void TheWaterRisesAfterItsDelayStopsBelowTheStopperAndThePlatformAndSharkFollow ()
	{
		WaterRising water = Water (-20, -12);
		GameObject cube = IceCube ();
		GameObject sharkObject = Block ("shark", 0, 0, 1, 1);
		sharkObject.AddComponent<Rigidbody> ();
		Model (sharkObject);
		Shark shark = sharkObject.AddComponent<Shark> ();
		// After 45 frames the delay still holds the water at -20. By 145 frames it is rising
		// between -18.3 and -17.9, with the cube 3 above it and the shark 5 above it.
		Engine.Frames (45);
		Assert.Equal (-20, water.transform.position.y, 3);
		Engine.Frames (100);
		Assert.InRange (water.transform.position.y, -18.3f, -17.9f);
		Assert.True (water.isRising);
		Assert.Equal (water.transform.position.y + 3, cube.transform.position.y, 2);
		Assert.Equal (water.transform.position.y + 5, shark.transform.position.y, 1);
		Assert.True (shark.transform.position.x > 0.5f);
		Engine.Frames (500);
		Assert.InRange (water.transform.position.y, -17.1f, -16.9f);
		Assert.False (water.isRising);
		Assert.Equal (water.transform.position.y + 3, cube.transform.position.y, 2);
	}

	[Fact]
	public void WhereTheModeKeepsTheWaterStillTheIceCubeStaysPut ()
	{
		// In mode 2, isRising is true yet neither the water nor the cube moves.
		ControlBasics.gameplayMode = 2;
		WaterRising water = Water (-20, -12);
		GameObject cube = IceCube ();
		Engine.Frames (145);
		Assert.True (water.isRising);
		Assert.Equal (-20, water.transform.position.y, 3);
		Assert.Equal (-17, cube.transform.position.y, 3);
	}

	[Fact]
	public void FasterModesRaiseItQuickerAndItKillsThePlayer ()
	{
		// In mode 10 the water from -3.6 kills the player between 40 and 60 frames.
		ControlBasics.gameplayMode = 10;
		Spawn ();
		WaterRising water = Water (-3.6f, 20);
		Engine.Frames (40);
		Assert.Equal (0, control.gameState);
		Engine.Frames (20);
		Assert.Equal (1, control.gameState);
		Assert.False (player);
		Assert.InRange (water.transform.position.y, -3.4f, -1.5f);
	}
}

public class EnemyTests : Level
{
	T Enemy<T> (string tag, float x, float y) where T : MonoBehaviour
	{
		GameObject go = Block (typeof(T).Name, x, y, 0.8f, 1, tag);
		go.AddComponent<Rigidbody> ();
		Model (go);
		T ai = go.AddComponent<T> ();
		// GameObject fields get an effect named after the field, TextMesh fields get the popup,
		// and Rigidbody fields get "dead " plus the field name. That is why the ragdoll test looks
		// for "dead deadModelPrefab".
		foreach (System.Reflection.FieldInfo f in typeof(T).GetFields ())
			if (f.FieldType == typeof(GameObject))
				f.SetValue (ai, Effect (f.Name));
			else if (f.FieldType == typeof(TextMesh))
				f.SetValue (ai, EffectOf<TextMesh> ("popup"));
			else if (f.FieldType == typeof(Rigidbody))
				f.SetValue (ai, EffectOf<Rigidbody> ("dead " + f.Name));
		return ai;
	}

	[Fact]
	public void WalkersTurnAtLedgesAndWalls ()
	{
		Spawn (x: -10);
		Block ("ledge", 10, 5, 4, 1);
		Block ("wall", 17, 0, 1, 1);
		EnemyAI1 walker = Enemy<EnemyAI1> ("enemy", 10, 6);
		walker.directionToGo = 1;
		EnemyAI4 charger = Enemy<EnemyAI4> ("enemy4", 15, 0);
		charger.directionToGo = 1;
		// The walker on the ledge spanning 8 to 12 turns at its edge and stays on it, and the
		// charger at 15 turns at the wall at 17.
		Engine.Frames (150);
		Assert.Equal (0, walker.directionToGo);
		Assert.InRange (walker.transform.position.x, 8, 12);
		Assert.Equal (0, charger.directionToGo);
	}

	[Fact]
	public void WalkersHurtThePlayerFromTheSideAndDieFromAbove ()
	{
		Spawn ();
		EnemyAI1 walker = Enemy<EnemyAI1> ("enemy", 1.5f, 0);
		walker.directionToGo = 0;
		// The walker heading toward the player costs a life and turns round. Dropping the player
		// onto the second enemy then kills it for 100 points.
		Engine.Frames (30);
		Assert.Equal (2, stats.lives);
		Assert.Equal (1, walker.directionToGo);
		EnemyAI4 other = Enemy<EnemyAI4> ("enemy4", 6, 0);
		player.transform.position = new Vector3 (6, 1.2f, 0);
		Engine.Frames (2);
		Assert.False (other);
		Assert.Equal (100, stats.points);
	}

	[Fact]
	public void TheFlyerPatrolsDivesAtThePlayerAndDiesWhenJumpedOn ()
	{
		Spawn ();
		EnemyAI2 flyer = Enemy<EnemyAI2> ("enemy2", 0, 3);
		flyer.areaX = 4;
		flyer.areaY = 4;
		flyer.collider.isTrigger = true;
		flyer.rigidbody.useGravity = false;
		// With the player far away the flyer patrols its area at y 3. A player 2 to its left makes
		// it dive, and landing on it from above kills it.
		player.transform.position = new Vector3 (-20, 0.01f, 0);
		Engine.Frames (250);
		Assert.Equal (0, flyer.directionToGo);
		Assert.InRange (flyer.transform.position.x, -0.5f, 4.5f);
		Assert.Equal (3, flyer.transform.position.y, 2);
		player.transform.position = new Vector3 (flyer.transform.position.x - 2, 0.01f, 0);
		Engine.Frames (5);
		Assert.True (flyer.transform.position.y < 3);
		player.transform.position = flyer.transform.position;
		motor.grounded = false;
		player.transform.position += Vector3.up * 0.5f;
		Engine.Frames (2);
		Assert.False (flyer);
		Assert.True (player.alreadyCollided);
	}

	[Fact]
	public void TheThrowerThrowsBallsThatHurtThePlayer ()
	{
		Spawn ();
		EnemyAI3 thrower = Enemy<EnemyAI3> ("enemy3", 2, 0);
		GameObject ball = new GameObject ("thrown ball");
		ball.AddComponent<Collider> ().isTrigger = true;
		ball.collider.size = new Vector3 (0.5f, 0.5f, 0.5f);
		ball.AddComponent<Rigidbody> ();
		ball.AddComponent<ThrownBall> ();
		thrower.thrownBallPrefab = Engine.Prefab (ball);
		// The thrower spawns a ball within 2 frames, and within 125 more one costs a life. Die
		// called directly yields 150 points by the next frame.
		Engine.Frames (2);
		Assert.Equal (1, Count ("thrown ball"));
		Engine.Frames (125);
		Assert.Equal (2, stats.lives);
		thrower.Die ();
		Engine.Frame ();
		Assert.Equal (150, stats.points);
	}

	[Fact]
	public void SpikesHurtAndTheLooseOnesBreak ()
	{
		Spawn ();
		GameObject spike = Trigger ("spike", 0.5f, 0, 0.5f, 0.5f, "Spike");
		spike.AddComponent<SpikeAI> ().hitParticle = Effect ("spark");
		GameObject rotating = new GameObject ("rotating");
		RotatingSpike rotator = rotating.AddComponent<RotatingSpike> ();
		rotator.animation3d = Model (rotating);
		Engine.Frames (2);
		Assert.Equal (2, stats.lives);
		Assert.False (spike);
		GameObject fixedSpike = Trigger ("fixed spike", 0.5f, 0, 0.5f, 0.5f);
		// A spike with SpikeAIChild on the same spot survives, while the rotating spike has turned
		// past 40 degrees.
		fixedSpike.AddComponent<SpikeAIChild> ();
		Engine.Frames (100);
		Engine.Frames (2);
		Assert.True (fixedSpike);
		Assert.True (rotator.animation3d.transform.eulerAngles.z > 40);
	}

	[Fact]
	public void ConesGrowDripFallAndCanBeCollectedBeforeTheyFall ()
	{
		GameObject coneObject = Trigger ("cone", 0, 10, 0.5f, 0.4f);
		GameObject mesh = new GameObject ("cone mesh");
		mesh.transform.parent = coneObject.transform;
		mesh.AddComponent<ConeAISound> ();
		ConeAI cone = coneObject.AddComponent<ConeAI> ();
		cone.particle = Effect ("crash");
		cone.pointsPopup = EffectOf<TextMesh> ("popup");
		GameObject drop = Trigger ("drop", 0, 0, 0.1f, 0.1f);
		drop.AddComponent<DropBehaviour> ();
		cone.dropPrefab = Engine.Prefab (drop);
		Engine.Frames (50);
		Assert.True (cone.transform.position.y < 10);
		Engine.Frames (100);
		Assert.True (Count ("drop") > 0);
		// The cone grows, drips, then falls. When it crashes, one crash effect remains and every
		// drop is gone.
		Engine.Frames (200);
		Assert.True (cone.transform.position.y < 9);
		Engine.Frames (200);
		Assert.False (cone);
		Assert.Equal (0, Count ("drop"));
		Assert.Equal (1, Count ("crash"));

		// A second cone touching the spawned player is collected for 50 points without costing a
		// life.
		Spawn ();
		GameObject second = Trigger ("cone", 0, 0.5f, 0.5f, 1);
		second.AddComponent<ConeAI> ().pointsPopup = cone.pointsPopup;
		second.GetComponent<ConeAI> ().particle = cone.particle;
		second.AddComponent<ConeAISound> ();
		Engine.Frames (3);
		Assert.False (second);
		Assert.Equal (50, stats.points);
		Assert.Equal (3, stats.lives);
	}

	[Fact]
	public void ASlainWalkersRagdollFallsOntoTheCatchFloorAndIsRemoved ()
	{
		Spawn ();
		EnemyAI1 walker = Enemy<EnemyAI1> ("enemy", 10, 0);
		walker.deadModelPrefab.gameObject.AddComponent<Collider> ();
		// The floor's collider size is set here so the ragdoll falling from x 10 lands inside it.
		// The ragdoll first rises above 0.5, then is removed.
		Trigger ("catch floor", 10, -10, 40, 1).AddComponent<ObjectCatchFloor> ().collider.size = new Vector3 (40, 1, 40);
		Engine.Frames (20);
		Assert.Equal (0, walker.transform.position.y, 2);
		walker.Die ();
		Engine.Frames (20);
		Rigidbody ragdoll = Find<Rigidbody> (body => body.name == "dead deadModelPrefab");
		Assert.True (ragdoll.transform.position.y > 0.5f);
		Engine.Frames (150);
		Assert.False (ragdoll);
	}

	[Fact]
	public void WindPushesThePlayerAndAnUpdraftLiftsHim ()
	{
		Spawn ();
		// directionOfWind 1 pushes the player right, and 2 lifts him.
		Trigger ("wind", 0, 0, 4, 3).AddComponent<WindZoneAI> ().directionOfWind = 1;
		Engine.Frames (20);
		Assert.True (player.transform.position.x > 0.5f);
		Trigger ("updraft", 10, 2, 4, 6).AddComponent<WindZoneAI> ().directionOfWind = 2;
		player.transform.position = new Vector3 (10, 0.01f, 0);
		Engine.Frames (20);
		Assert.True (player.transform.position.y > 0.5f);
	}
}
