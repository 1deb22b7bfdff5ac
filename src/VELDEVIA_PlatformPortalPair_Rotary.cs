/*
 * Portal pair variant that spins about x at a random rate; its Trigger swaps colliders, moves the
 * projectile and counts uses, with no velocity flip or push.
 */
using UnityEngine;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_PlatformPortalPair_Rotary")]
public class VELDEVIA_PlatformPortalPair_Rotary : VELDEVIA_PlatformPortalPair
{
	public float min_rotationForce = 0.5f;
	public float max_rotationForce = 1f;
	
	protected override void Awake()
	{
		base.Awake();
		
		// Random.Range(-1, 1) returns -1 or 0, so each direction has even odds.
		GetComponent<Rigidbody>().angularVelocity = new Vector3(((Random.Range(-1, 1) >= 0) ? 1 : -1) * Random.Range(min_rotationForce, max_rotationForce), 0, 0);
	}
	
	public override void Trigger(GameObject o, int activeChild)
	{
		SwapColliders(activeChild);
		TranslocateObject(o, activeChild);
		
		DeactivateColliders();
	}
}
