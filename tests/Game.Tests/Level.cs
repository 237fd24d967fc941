using UnityEngine;

/// <summary>
/// A level scene as the level files hold it: the game control, the camera, the online and
/// achievement controllers, the HUD object that achievements report to, a ground block and the
/// player with its bones and effects.
/// </summary>
public abstract class Level : World
{
	protected readonly ControlBasics control;
	protected ControlScript player;
	protected PlayerStats stats;
	protected CharacterMotor motor;

	protected Level ()
	{
		Engine.RegisterScene ("level1", () => { });
		Engine.LoadScene ("level1");
		control = GameControl ();
		MainCamera ().transform.position = new Vector3 (0, 0, -10);
		Online ();
		new GameObject ("achievements").AddComponent<AchievementsController> ();
		new GameObject ("hud") { tag = "GameGui" }.AddComponent<GameHud> ().enabled = false;
		Block ("ground", 0, -1, 40, 1);
	}

	/// <summary>A template for effects, popups and debris: it has a body and a text.</summary>
	protected static GameObject Effect (string name)
	{
		GameObject go = new GameObject (name);
		go.AddComponent<Rigidbody> ();
		go.AddComponent<TextMesh> ();
		go.AddComponent<ParticleEmitter> ();
		return Engine.Prefab (go);
	}

	protected static T EffectOf<T> (string name) where T : Component
	{
		return Effect (name).GetComponent<T> ();
	}

	/// <summary>A solid box centred at x, y.</summary>
	protected static GameObject Block (string name, float x, float y, float width, float height, string tag = "Untagged")
	{
		GameObject go = new GameObject (name) { tag = tag };
		go.transform.position = new Vector3 (x, y, 0);
		go.AddComponent<Collider> ().size = new Vector3 (width, height, 1);
		return go;
	}

	/// <summary>A box that only reports overlaps, centred at x, y.</summary>
	protected static GameObject Trigger (string name, float x, float y, float width, float height, string tag = "Untagged")
	{
		GameObject go = Block (name, x, y, width, height, tag);
		go.collider.isTrigger = true;
		return go;
	}

	/// <summary>A model child with its animation, as enemies and pickups carry.</summary>
	protected static MeshAnimation Model (GameObject owner)
	{
		GameObject model = new GameObject ("model");
		model.transform.parent = owner.transform;
		model.transform.localPosition = Vector3.zero;
		model.AddComponent<Animation> ();
		return model.AddComponent<MeshAnimation> ();
	}

	static GameObject Bone (GameObject owner, string name)
	{
		GameObject bone = new GameObject (name);
		bone.transform.parent = owner.transform;
		bone.transform.localPosition = Vector3.zero;
		return bone;
	}

	/// <summary>The player standing at x on the ground, after the three seconds it takes to get ready.</summary>
	protected void Spawn (float x = 0, float y = 0.01f, bool ready = true)
	{
		GameObject go = new GameObject ("player") { tag = "Player" };
		go.transform.position = new Vector3 (x, y, 0);
		go.AddComponent<Collider> ();
		motor = go.AddComponent<CharacterMotor> ();
		stats = go.AddComponent<PlayerStats> ();
		stats.deadModelPrefab = EffectOf<Rigidbody> ("dead player");
		go.AddComponent<KeepZ> ();
		player = go.AddComponent<ControlScript> ();
		Model (go);
		player.leftHandBone = Bone (go, "hand").transform;
		player.leftHandBone2 = Bone (go, "hand2");
		player.iceObstacleHeld = Bone (go, "held ice");
		player.backBone = Bone (go, "back").transform;
		player.hammerBone = Bone (go, "hammer bone").transform;
		player.woodHammer = Bone (go, "wood hammer");
		player.jumpPowerupParticle = Bone (go, "jump particle");
		player.wallParticle = Bone (go, "wall particle").AddComponent<ParticleEmitter> ();
		player.hitParticle = player.hitParticle2 = player.hitParticleLand = Effect ("hit");
		player.meatPrefab = Effect ("meat");
		player.rocketPrefab = Effect ("rocket");
		player.hammerPrefab = Effect ("hammer");
		player.thrownIceObstaclePrefab = Effect ("thrown ice");
		player.mountedRocketDead = EffectOf<Rigidbody> ("dead rocket");
		if (ready)
			Engine.Frames (160);
	}

	/// <summary>Holds a press at a screen point for some frames, then releases it.</summary>
	protected static void Hold (float x, float y, int frames)
	{
		Engine.Press (x, y);
		Engine.Frames (frames);
		Engine.Release ();
		Engine.Frame ();
	}
}
