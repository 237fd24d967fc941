/*
 * Tests pickups, breakable and spawning blocks, explosions, chests, crumbling blocks, debris,
 * projectiles, thrown objects and moving or pushing platforms. Each test places blocks or triggers
 * carrying these components, with their prefab fields set to named effect objects. It then steps
 * Engine frames and checks stats, PlayerPrefs, positions and counts of objects by name through
 * World's Count.
 */
using UnityEngine;
using Xunit;

public class PickupTests : Level
{
	Pickup Item (Pickup.pickupTypeEnum type, float x)
	{
		// The trigger is named after the pickup type, so Count of that name shows whether the
		// pickup was removed once collected.
		GameObject go = Trigger (type.ToString (), x, 0, 0.5f, 0.5f);
		Model (go);
		Pickup pickup = go.AddComponent<Pickup> ();
		pickup.pickupType = type;
		pickup.particle = Effect ("sparkle");
		pickup.pointsPopup = EffectOf<TextMesh> ("popup");
		return pickup;
	}

	[Fact]
	public void PickupsGivePointsLifeJumpRocketAndHammer ()
	{
		Spawn ();
		Assert.Equal (3, stats.lives);
		Item (Pickup.pickupTypeEnum.POINTS, 0);
		Item (Pickup.pickupTypeEnum.HEALTH, 0);
		Item (Pickup.pickupTypeEnum.POWER_JUMP, 0);
		// All three pickups sit on the player's spot. Lives already at 3 stay at 3, only one of
		// the three raises numPickups, and each collected pickup leaves a sparkle.
		Engine.Frames (2);
		Assert.Equal (300, stats.points);
		Assert.Equal (1, stats.numPickups);
		Assert.Equal (1, PlayerPrefs.GetInt ("Achievement count Materialist"));
		Assert.Equal (3, stats.lives);
		Assert.True (player.powerupJumpTimer < player.powerupJumpDuration);
		Assert.Equal (3, Count ("sparkle"));
		Assert.Equal (0, Count ("POINTS"));
		// Lowering lives to 2 lets the second health pickup show as a gain back to 3.
		stats.lives = 2;
		Item (Pickup.pickupTypeEnum.HEALTH, 0);
		Item (Pickup.pickupTypeEnum.ROCKET, 0);
		Item (Pickup.pickupTypeEnum.MEGA_HAMMER, 0);
		Engine.Frames (2);
		Assert.Equal (3, stats.lives);
		Assert.True (player.hasRocket);
		Assert.True (player.hasPowerHammer);
	}
}

public class BreakableTests : Level
{
	[Fact]
	public void JumpingIntoABlockBreaksItForPointsAndStopsTheJump ()
	{
		Spawn ();
		GameObject block = Trigger ("block", 0, 1.8f, 1, 1, "destroBlock");
		DestructableObject destructable = block.AddComponent<DestructableObject> ();
		destructable.numberOfPoints = 20;
		destructable.particle = destructable.particle2 = destructable.blockExplodePrefab = Effect ("explosion");
		destructable.deadModelPrefab = EffectOf<Rigidbody> ("rubble");
		destructable.pointsPopup = EffectOf<TextMesh> ("popup");
		// A tap at x 700 jumps, as PlayerTests shows, so the player's head meets the block above.
		// The block breaks for 20 points, leaves one rubble and sends the player back below 1.2.
		Engine.Tap (700, 240);
		Engine.Frames (20);
		Assert.False (block);
		Assert.Equal (20, stats.points);
		Assert.Equal (1, stats.numBlocks);
		Assert.Equal (1, Count ("rubble"));
		Assert.True (player.transform.position.y < 1.2f);
	}

	[Fact]
	public void ASpawningBlockDropsConesWhileThePlayerIsNear ()
	{
		Spawn ();
		DestructableObject spawner = Block ("spawner", 3, 5, 1, 1).AddComponent<DestructableObject> ();
		spawner.isSpawningCones = true;
		spawner.coneSpawnTime = 1;
		spawner.conePrefab = Effect ("cone");
		// The spawning block drops exactly one cone within these 60 frames.
		Engine.Frames (60);
		Assert.Equal (1, Count ("cone"));
	}

	[Fact]
	public void AnExplosionBreaksObstaclesAndOpensChests ()
	{
		Spawn ();
		DestroObstacle obstacle = Block ("obstacle", 5, 0, 1, 1, "destroObstacle").AddComponent<DestroObstacle> ();
		obstacle.hitParticle = Effect ("shards");
		obstacle.pointsPopup = EffectOf<TextMesh> ("popup");
		GameObject chestObject = Block ("chest", 8, 0, 1, 1, "chestObject");
		chestObject.AddComponent<Rigidbody> ();
		ChestObject chest = chestObject.AddComponent<ChestObject> ();
		chest.chestTop = new GameObject ("lid").transform;
		chest.spawnedItemPrefab = Effect ("treasure");
		chest.particle = chest.particle2 = Effect ("glitter");
		GameObject explosion = Trigger ("explosion", 6.5f, 0, 4, 1);
		explosion.AddComponent<BlockExplodeColliderScript> ();
		// The first explosion removes the obstacle for 15 points and is itself removed. A second
		// one placed on the chest spawns the treasure and tilts the lid.
		Engine.Frames (3);
		Assert.False (obstacle);
		Assert.Equal (15, stats.points);
		Assert.False (explosion);
		Trigger ("explosion", 8, 0, 1, 1).AddComponent<BlockExplodeColliderScript> ();
		Engine.Frames (20);
		Assert.Equal (1, Count ("treasure"));
		Assert.True (chest.chestTop.eulerAngles.x > 0);
		// After these frames the chest is gone and no explosion objects remain.
		Engine.Frames (60);
		Assert.False (chestObject);
		Assert.Equal (0, Count ("explosion"));
	}

	[Fact]
	public void ThePlayerStandsOnACrumblingBlockUntilItGivesWayAndItComesBack ()
	{
		GameObject go = Trigger ("falling", 0, 2.1f, 1, 1);
		go.AddComponent<Renderer> ();
		FallingBlock block = go.AddComponent<FallingBlock> ();
		block.deadModelPrefab = EffectOf<Rigidbody> ("falling pieces");
		block.particlePrefab = Effect ("dust");
		block.childCollider = Block ("solid", 0, 2, 1, 1).collider;
		// The player is spawned on top of the crumbling block, whose solid child collider holds
		// him. Standing there starts the countdown, then the renderer and collider switch off and
		// the pieces spawn. The player falls to 0.01, and the renderer comes back later.
		Spawn (y: 3.01f, ready: false);
		Engine.Frames (40);
		Assert.True (block.begunCountdown);
		Assert.True (motor.grounded);
		Assert.Equal (3.01f, player.transform.position.y, 2);
		Engine.Frames (20);
		Assert.False (go.renderer.enabled);
		Assert.False (block.childCollider.enabled);
		Assert.Equal (1, Count ("falling pieces"));
		Engine.Frames (50);
		Assert.Equal (0.01f, player.transform.position.y, 2);
		Engine.Frames (100);
		Assert.True (go.renderer.enabled);
	}

	[Fact]
	public void DebrisFliesAndIsGoneBelowTheScreen ()
	{
		DebrisScript debris = Block ("debris", 0.5f, 0.5f, 0.1f, 0.1f).AddComponent<DebrisScript> ();
		Engine.Frames (2);
		// The debris first moves up, then is destroyed once it has fallen.
		Assert.True (debris.transform.position.y > 0.5f);
		Engine.Frames (100);
		Assert.False (debris);
	}
}

public class ProjectileTests : Level
{
	[Fact]
	public void BallsSpawnHurtThePlayerAndAreCaught ()
	{
		Spawn ();
		GameObject ball = new GameObject ("ball holder") { tag = "Ball" };
		ball.AddComponent<Rigidbody> ().velocity = new Vector3 (-2, 0, 0);
		ball.AddComponent<Collider> ().isTrigger = true;
		GameObject inner = new GameObject ("ball");
		inner.transform.parent = ball.transform;
		inner.AddComponent<Collider> ().isTrigger = true;
		inner.AddComponent<Ball> ().iceParticlePrefab = Effect ("ice");
		BallSpawn spawner = new GameObject ("spawner").AddComponent<BallSpawn> ();
		spawner.transform.position = new Vector3 (3, 0, 0);
		spawner.spawnTime = 1;
		spawner.spawnObjectPrefab = Engine.Prefab (ball);
		// The spawner at x 3 produces one ball holder moving left within 55 frames. The ball
		// reaches the player, costing one life and leaving one ice effect.
		Engine.Frames (55);
		Assert.Equal (1, Count ("ball holder"));
		Engine.Frames (60);
		Assert.Equal (2, stats.lives);
		Assert.Equal (1, Count ("ice"));
		// The catcher at 1.5 lies between the spawner and the player, so later balls are removed
		// before they hit and lives stay at 2.
		Trigger ("catcher", 1.5f, 0, 0.2f, 3).AddComponent<BallDestroyerCollision> ();
		Engine.Frames (120);
		Assert.Equal (2, stats.lives);
		Assert.Equal (1, Count ("ice"));
	}

	[Fact]
	public void AThrownObjectKillsAnEnemyForPointsAndFloorsCatchFallingThings ()
	{
		Spawn ();
		GameObject enemy = Block ("enemy", 5, 0, 1, 1, "enemy");
		enemy.AddComponent<Rigidbody> ();
		Model (enemy);
		EnemyAI1 ai = enemy.AddComponent<EnemyAI1> ();
		ai.hitParticle = ai.smokeParticle = Effect ("smoke");
		ai.pointsPopup = EffectOf<TextMesh> ("popup");
		ai.deadModelPrefab = EffectOf<Rigidbody> ("dead enemy");
		GameObject thrown = Trigger ("ice block", 3, 0, 0.5f, 0.5f);
		thrown.AddComponent<Rigidbody> ().velocity = new Vector3 (10, 0, 0);
		ThrownObject thrownObject = thrown.AddComponent<ThrownObject> ();
		thrownObject.hitParticle = Effect ("shards");
		thrownObject.pointsPopup = ai.pointsPopup;
		// The ice block moving right at 10 reaches the enemy at x 5. Both are removed and points
		// reach 115.
		Engine.Frames (30);
		Assert.False (enemy);
		Assert.False (thrown);
		Assert.Equal (115, stats.points);
		// The catch floor removes the rock resting in it but leaves the player moved onto the same
		// spot.
		Trigger ("floor", 0, -10, 40, 1).AddComponent<ObjectCatchFloor> ();
		GameObject rock = Block ("rock", 0, -10, 1, 1);
		player.transform.position = new Vector3 (0, -10, 0);
		Engine.Frames (2);
		Assert.False (rock);
		Assert.True (player);
	}
}

public class PlatformTests : Level
{
	[Fact]
	public void MovingPlatformsFollowTheirPaths ()
	{
		PlatformMove move = Block ("move", 0, 5, 2, 0.5f).AddComponent<PlatformMove> ();
		FloatBounce bounce = Block ("bounce", 0, 8, 1, 1).AddComponent<FloatBounce> ();
		FloatingObject floating = Block ("floating", 0, 10, 1, 1).AddComponent<FloatingObject> ();
		floating.isVertical = true;
		GameObject roundObject = Block ("round", 0, 12, 1, 1);
		PushingPlatformRound round = roundObject.AddComponent<PushingPlatformRound> ();
		round.animation3d = Model (roundObject);
		round.isVertical = true;
		// After 40 frames the moving platform has gone right past 1 at a steady y of 5, and the
		// other three have risen. After 100 more, the round one is still between 12 and 15.1.
		Engine.Frames (40);
		Assert.True (move.transform.position.x > 1);
		Assert.Equal (5, move.transform.position.y);
		Assert.True (bounce.transform.position.y > 8.1f);
		Assert.True (floating.transform.position.y > 11);
		Assert.True (round.transform.position.y > 13);
		Engine.Frames (100);
		Assert.InRange (round.transform.position.y, 12, 15.1f);
	}

	[Fact]
	public void ThePlayerRidesAMovingPlatform ()
	{
		PlatformMove platform = Block ("platform", 0, 3, 2, 0.5f).AddComponent<PlatformMove> ();
		Spawn (y: 3.76f, ready: false);
		Engine.Frames (20);
		// The player's x offset from the platform, taken here, must hold to one decimal 21 frames
		// later.
		float offset = player.transform.position.x - platform.transform.position.x;
		Engine.Frames (21);
		Assert.True (platform.transform.position.x > 1);
		Assert.Equal (offset, player.transform.position.x - platform.transform.position.x, 1);
		Assert.Equal (3.76f, player.transform.position.y, 2);
	}

	[Fact]
	public void APushingPlatformShovesThePlayerAside ()
	{
		Spawn ();
		PushingPlatform pusher = Block ("pusher", -5, 0.5f, 7, 1).AddComponent<PushingPlatform> ();
		// At this slow speed the pusher still advances and shoves the player past x 0.2 within 60
		// frames.
		pusher.moveSpeed = 0.02f;
		Engine.Frames (60);
		Assert.True (pusher.transform.position.x > -5);
		Assert.True (player.transform.position.x > 0.2f);
	}

	[Fact]
	public void APlayerGrabbingAPushableObjectMovesIt ()
	{
		Spawn ();
		GameObject crate = Block ("crate", 1.5f, 0.51f, 1, 2);
		crate.AddComponent<Rigidbody> ();
		crate.AddComponent<PushableObject> ();
		// Standing beside the crate starts grabbingCounter. Holding the axis right while pressing
		// the left side then makes the player grab and push the crate past x 2.
		Engine.Frames (2);
		Assert.True (player.grabbingCounter > 0);
		Engine.SetAxis ("Horizontal", 1);
		Engine.Press (100, 240);
		Engine.Frames (20);
		Assert.True (player.isGrabbing);
		Assert.True (crate.transform.position.x > 2);
	}
}
