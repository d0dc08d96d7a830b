using System;
using UnityEngine;

/// <summary>
/// Moves the player's lion from the joystick through its Rigidbody, and starts the jumps and attacks
/// that AnimationController plays.
/// </summary>
public class ThirdPersonController : MonoBehaviour {
	public event Action onJump;
	public event Action onAttack;

	public bool walking;
	public bool isAttacking;
	public bool isEating;
	public bool Grounded = true;

	// Walking stays between AnimationController's walkSpeed and runSpeed so that the Walk clip
	// shows; running is above runSpeed.
	public float walkingSpeed = 0.6f;
	public float runningSpeed = 6f;
	public float jumpSpeed = 5f;
	public float gravity = 15f;

	LionController lionController;
	Rigidbody body;
	float groundHeight;

	void Start () {
		lionController = GetComponent<LionController> ();
		body = GetComponent<Rigidbody> ();
	}

	void FixedUpdate () {
		Vector2 axis = lionController.JoyStick.CurrentAxisValues;
		float speed = walking ? walkingSpeed : runningSpeed;
		Vector3 velocity = new Vector3 (axis.x * speed, body.velocity.y, axis.y * speed);
		if (!Grounded) {
			velocity.y -= gravity * Time.deltaTime;
			// Back on the ground at the height that the jump started from.
			if (transform.position.y <= groundHeight && velocity.y < 0) {
				transform.position = new Vector3 (transform.position.x, groundHeight, transform.position.z);
				velocity.y = 0;
				Grounded = true;
			}
		}
		body.velocity = velocity;
	}

	public void Jump () {
		if (Grounded && lionController.CanJump) {
			groundHeight = transform.position.y;
			body.velocity = new Vector3 (body.velocity.x, jumpSpeed, body.velocity.z);
			Grounded = false;
			onJump ();
		}
	}

	public void Attack () {
		if (!isAttacking && lionController.CanAttack) {
			isAttacking = true;
			onAttack ();
		}
	}
}
