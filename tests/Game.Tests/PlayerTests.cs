/*
 * Tests player movement, jumps, slashes, wall bounces, climbing, damage, death, power-up timers
 * and camera following. Input goes through Engine as axis and acceleration values and as taps: a
 * tap at x 700 jumps and a tap at x 100 slashes. Results are read from the player, the motor,
 * stats, control and PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : Level
{
	[Fact]
	public void AxisAndTiltMoveThePlayerAlongTheGround ()
	{
		Spawn ();
		Assert.True (motor.grounded);
		Engine.SetAxis ("Horizontal", 1);
		Engine.Frames (50);
		Assert.True (player.transform.position.x > 1.5f);
		Assert.Equal (0, player.animationDirection);
		Engine.SetAxis ("Horizontal", 0);
		// With the axis back at 0, an acceleration y of 0.2 moves the player left.
		// animationDirection 1 means facing left and 0 means facing right.
		Engine.SetAcceleration (new Vector3 (0, 0.2f, 0));
		float x = player.transform.position.x;
		Engine.Frames (50);
		Assert.True (player.transform.position.x < x - 1);
		Assert.Equal (1, player.animationDirection);
		Assert.Equal (0.01f, player.transform.position.y, 2);
	}

	[Fact]
	public void ATapOnTheRightJumpsFromTheGroundAndItLands ()
	{
		Spawn ();
		Engine.Tap (700, 240);
		Engine.Frames (10);
		Assert.True (player.transform.position.y > 0.5f);
		Assert.False (motor.grounded);
		Engine.Frames (100);
		Assert.True (motor.grounded);
		Assert.Equal (0.01f, player.transform.position.y, 2);
	}

	[Fact]
	public void ATapOnTheLeftSlashesAnEnemyOrObstacleWithinReach ()
	{
		Spawn ();
		GameObject enemy = Block ("enemy", 0.9f, 0, 0.5f, 1, "enemy");
		enemy.AddComponent<Rigidbody> ();
		EnemyAI1 ai = enemy.AddComponent<EnemyAI1> ();
		ai.hitParticle = ai.smokeParticle = Effect ("smoke");
		ai.pointsPopup = EffectOf<TextMesh> ("popup");
		ai.deadModelPrefab = EffectOf<Rigidbody> ("dead enemy");
		Model (enemy);
		// The obstacle at x -2 is out of reach of the slash, so it survives while the enemy at 0.9
		// dies for 100 points.
		GameObject far = Block ("far obstacle", -2, 0, 0.5f, 1, "destroObstacle");
		far.AddComponent<DestroObstacle> ();
		Engine.Tap (100, 240);
		Engine.Frames (20);
		Assert.False (enemy);
		Assert.Equal (100, stats.points);
		Assert.Equal (1, stats.numEnemies);
		Assert.NotEqual (string.Empty, PlayerPrefs.GetString ("Achievement First blood"));
		Assert.True (far);
	}

	[Fact]
	public void AgainstATaggedWallInTheAirATapBouncesOff ()
	{
		Spawn ();
		Block ("wall", 1.2f, 3, 0.5f, 10, "wallCollider");
		player.transform.position = new Vector3 (0.8f, 4, 0);
		// Clearing grounded makes the next tap count as in the air. A one-frame press against the
		// wall then sends the player left, away from it.
		motor.grounded = false;
		Engine.Frames (3);
		Engine.Press (700, 240);
		Engine.Frame ();
		Engine.Release ();
		Engine.Frames (5);
		Assert.Equal (1, player.animationDirection);
		Assert.True (player.transform.position.x < 0.6f);
		Assert.True (motor.movement.velocity.x < 0);
	}

	[Fact]
	public void AClimbableTriggerLetsThePlayerClimb ()
	{
		Spawn ();
		Trigger ("ladder", 0, 5, 1, 10, "climbable");
		Engine.Frame ();
		Hold (700, 240, 30);
		Assert.True (player.transform.position.y > 1);
		Assert.True (player.climbingCouter > 0);
		// After the hold ends, y must stay within 0.1 for three frames, so the player does not
		// drop off the climbable trigger.
		float y = player.transform.position.y;
		Engine.Frames (3);
		Assert.Equal (y, player.transform.position.y, 1);
	}

	[Fact]
	public void DamageCostsLivesPushesBackAndGivesImmunity ()
	{
		Spawn ();
		stats.Damage (1);
		player.PushBack (0);
		Assert.Equal (2, stats.lives);
		Assert.Equal (1, Engine.vibrations);
		Engine.Frames (10);
		Assert.True (stats.isImmune);
		Assert.True (player.transform.position.x < -0.05f);
		// Damage taken during immunity is ignored, so lives stay at 2.
		stats.Damage (1);
		Assert.Equal (2, stats.lives);
		Engine.Frames (60);
		Assert.False (stats.isImmune);
	}

	[Fact]
	public void BelowZeroLivesThePlayerDiesAndTheStateBecomesOne ()
	{
		Spawn ();
		stats.lives = 1;
		stats.Damage (1);
		Assert.Equal (0, control.gameState);
		Assert.Equal (0, stats.lives);
		// Lives may go to -1. The state change to 1, the player's removal and the dead player only
		// show after the next frame.
		stats.Damage (1);
		Assert.Equal (-1, stats.lives);
		Engine.Frame ();
		Assert.Equal (1, control.gameState);
		Assert.False (player);
		Assert.Equal (1, Count ("dead player"));
		Assert.NotEqual (string.Empty, PlayerPrefs.GetString ("Achievement Try harder"));
	}

	[Fact]
	public void PowerUpsRunForTheirTimes ()
	{
		Spawn ();
		float baseHeight = motor.jumping.baseHeight;
		// Setting the timer to 0 starts the jump power-up. It doubles baseHeight until it expires
		// within 300 frames.
		player.powerupJumpTimer = 0;
		Engine.Frames (5);
		Assert.Equal (baseHeight * 2, motor.jumping.baseHeight);
		Assert.True (stats.isPoweruppedJump);
		Engine.Frames (300);
		Assert.Equal (baseHeight, motor.jumping.baseHeight);
		Assert.False (stats.isPoweruppedJump);

		player.SpawnRocket ();
		// The repeated call still leaves a single dead rocket once the rocket ends, and the hammer
		// calls below behave the same way.
		player.SpawnRocket ();
		Engine.Frames (10);
		Assert.True (player.hasRocket);
		Assert.True (player.transform.position.y > 0.5f);
		Engine.Frames (120);
		Assert.False (player.hasRocket);
		Assert.Equal (0, Count ("rocket"));
		Assert.Equal (1, Count ("dead rocket"));

		player.SpawnHammer ();
		player.SpawnHammer ();
		Engine.Frame ();
		Assert.True (player.hasPowerHammer);
		Assert.False (player.woodHammer.active);
		Engine.Frames (500);
		Assert.False (player.hasPowerHammer);
		Assert.True (player.woodHammer.active);
		Assert.Equal (0, Count ("hammer"));
	}

	[Fact]
	public void TheCameraFollowsThePlayerAndTheDepthIsKept ()
	{
		Spawn ();
		SmoothFollowCamera2D follow = Camera.main.gameObject.AddComponent<SmoothFollowCamera2D> ();
		follow.target = player.transform;
		player.transform.position = new Vector3 (0, 5, 2);
		Engine.Frames (100);
		Assert.Equal (0, player.transform.position.z, 3);
		Assert.Equal (player.transform.position.y, Camera.main.transform.position.y, 1);
	}
}
