// Stand-in for the engine's standard-asset character motor (not that asset): a small working motor
// that ControlScript, EnemyAI2, PushableObject and DestructableObject drive. Each fixed step the body
// is carried by the ground it stands on, the horizontal velocity follows inputMoveDirection, a jump
// starts from the ground, gravity pulls an airborne body down, the transform moves, and a short
// downward raycast to the nearest solid collider decides grounded.
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
	public class CharacterMotorMovement
	{
		public float maxForwardSpeed = 3f;
		public float maxGroundAcceleration = 30f;
		public float maxAirAcceleration = 20f;
		public float gravity = 10f;
		public float maxFallSpeed = 20f;
		public Vector3 velocity;
		public Vector3 frameVelocity;
	}

	public class CharacterMotorJumping
	{
		public bool enabled = true;
		public float baseHeight = 1f;
		public bool jumping;
	}

	public class CharacterMotorSliding
	{
		public bool enabled = true;
	}

	public CharacterMotorMovement movement = new CharacterMotorMovement ();
	public CharacterMotorJumping jumping = new CharacterMotorJumping ();
	public CharacterMotorSliding sliding = new CharacterMotorSliding ();
	public bool grounded;
	public Vector3 inputMoveDirection = Vector3.zero;
	public bool inputJump;
	Collider ground;
	Vector3 groundPosition;

	void FixedUpdate ()
	{
		float dt = Time.fixedDeltaTime;
		if (grounded && ground != null)
			transform.position += ground.transform.position - groundPosition;
		Vector3 v = movement.velocity;
		float target = inputMoveDirection.x * movement.maxForwardSpeed;
		float step = (grounded ? movement.maxGroundAcceleration : movement.maxAirAcceleration) * dt;
		v.x += Mathf.Clamp (target - v.x, -step, step);
		if (grounded && inputJump && jumping.enabled) {
			v.y = Mathf.Sqrt (2 * jumping.baseHeight * movement.gravity);
			jumping.jumping = true;
			grounded = false;
		}
		if (!grounded)
			v.y = Mathf.Max (v.y - movement.gravity * dt, -movement.maxFallSpeed);
		transform.position += v * dt;
		movement.velocity = v;
		if (v.y > 0) {
			grounded = false;
			return;
		}
		float half = collider != null ? collider.size.y * transform.localScale.y / 2 : 1f;
		RaycastHit hit;
		// Grounded, it keeps to ground a little below; in the air it lands only where its own fall
		// reaches the ground.
		if (Physics.RaycastSolid (transform.position, Vector3.down, out hit, half + (grounded ? 0.06f : 0.01f))) {
			// Rests a skin's width above the ground, as a character controller does.
			transform.position = new Vector3 (transform.position.x, hit.point.y + half + 0.01f, transform.position.z);
			movement.velocity = new Vector3 (v.x, 0, v.z);
			grounded = true;
			jumping.jumping = false;
			ground = hit.collider;
			groundPosition = ground.transform.position;
		} else {
			grounded = false;
		}
	}
}
