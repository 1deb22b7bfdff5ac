/*
 * Fire asteroid hook that flings the projectile that hit it forward and upward at a fixed 45
 * degrees, then deactivates the asteroid.
 */
using UnityEngine;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_Asteroid_Fire")]
public class VELDEVIA_Asteroid_Fire : VELDEVIA_Asteroid
{
	private const float angle = 45f;
	public float strength = 2000f;
	
	protected override void ActivateAsteroid(GameObject o)
	{
		// With strength 2000, y and z each come to about 1414.2.
		float y = strength * Mathf.Sin(angle * Mathf.Deg2Rad);
		float z = strength * Mathf.Cos(angle * Mathf.Deg2Rad);
		Vector3 power = new Vector3(0, y, z);
		
		Vector3 currentVelocity = o.GetComponent<Rigidbody>().velocity;
		// A falling projectile has its vertical velocity flipped upward before the push.
		if (currentVelocity.y < 0) {
			o.GetComponent<Rigidbody>().velocity = new Vector3(currentVelocity.x, -currentVelocity.y, currentVelocity.z);
		}
		
		o.GetComponent<Rigidbody>().AddForce(power);
		gameObject.SetActive(false);
	}
}
