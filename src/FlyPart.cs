/*
 * A loose piece (a dead head or body, a broken shield, an ejected round) thrown off by a hit: init
 * launches it along the hit direction with an upward kick, gravity pulls it down while it spins
 * toward the side it flies to, and it is destroyed after lifeTime. It moves only while enabled.
 */
using UnityEngine;

public class FlyPart : MonoBehaviour
{
	/// <summary>Speed along the hit direction.</summary>
	public float speed = 4f;
	/// <summary>Extra upward speed at launch.</summary>
	public float upSpeed = 3f;
	public float gravity = 15f;
	/// <summary>Spin in degrees per second.</summary>
	public float angularSpeed = 540f;
	/// <summary>Seconds until the piece is destroyed.</summary>
	public float lifeTime = 1.5f;

	private Vector2 mVelocity;
	private float mAngularSpeed;
	private bool mIsFly;

	public void init(Vector2 aHitDirection)
	{
		// Bullets pass their velocity and explosions a unit side, so only the direction is kept.
		float length = aHitDirection.magnitude;
		Vector2 direction = length > 0 ? aHitDirection / length : Vector2.zero;

		mVelocity = direction * speed + Vector2.up * upSpeed;
		// A piece flying right turns clockwise (negative z), one flying left counterclockwise.
		mAngularSpeed = direction.x < 0 ? angularSpeed : -angularSpeed;
		mIsFly = true;

		Destroy(gameObject, lifeTime);
	}

	private void Update()
	{
		if (!mIsFly)
		{
			return;
		}

		float deltaTime = Time.deltaTime;
		mVelocity.y -= gravity * deltaTime;
		transform.position += (Vector3)(mVelocity * deltaTime);
		transform.rotation = Quaternion.Euler(0, 0, mAngularSpeed * deltaTime) * transform.rotation;
	}
}
