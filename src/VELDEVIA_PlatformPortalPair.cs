/*
 * Portal pair that sends a projectile entering one portal out at the mirror portal. Awake links
 * each child portal back to this pair with its index. Trigger swaps which collider is live, moves
 * the projectile, flips its vertical velocity with a small forward-up push and counts uses until
 * the colliders shut off. Activate resets the count and colliders.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_PlatformPortalPair")]
public class VELDEVIA_PlatformPortalPair : VELDEVIA_Obstacle
{
	public float disp_range = 40f;
	public int trigger_limit = 3;
	private VELDEVIA_PlatformPortal[] portals;
	private int triggered;
	
	protected override void Awake()
	{
		portals = GetComponentsInChildren<VELDEVIA_PlatformPortal>();
		for (int i = 0; i < portals.Length; i++) {
			portals[i].parent = this;
			portals[i].index = i;
		}
	}
	
	public override void Activate()
	{
		transform.localPosition = new Vector3(0f, transform.position.y , Random.Range(-disp_range, disp_range));
		
		if (Application.loadedLevelName.Equals("MainLevel")) {
			MasterAudio.PlaySound3DAtTransformAndForget("Portal_Ambient", transform);
		}
		
		foreach (VELDEVIA_PlatformPortal p in portals)
		{
			p.GetComponent<Collider>().enabled = true;
		}
		
		triggered = 0;
	}
	
	protected void TranslocateObject(GameObject o, int activeChild)
	{
		// The exit is the mirror index: with two portals, entering 0 exits at 1 and entering 1
		// exits at 0.
		o.transform.position = portals[(portals.Length - 1) - activeChild].transform.position;
	}
	
	protected void DeactivateColliders()
	{
		// The prefix increment counts this use first, so with trigger_limit 3 the colliders go off
		// on the fourth trigger.
		if (++triggered > trigger_limit)
		foreach (VELDEVIA_PlatformPortal p in portals)
		{
			p.GetComponent<BoxCollider>().enabled = false;
		}
	}
	
	protected void SwapColliders(int active)
	{
		// Turning the exit's collider off keeps the projectile from triggering again the moment it
		// is moved there.
		portals[(portals.Length - 1) - active].GetComponent<Collider>().enabled = false;
		portals[active].GetComponent<Collider>().enabled = true;
	}
	
	public virtual void Trigger(GameObject o, int activeChild)
	{
		SwapColliders(activeChild);
		TranslocateObject(o, activeChild);
		
		Vector3 currentVelocity = o.GetComponent<Rigidbody>().velocity;
		float trig_force = 100f;
		float angle = 45f;
		o.GetComponent<Rigidbody>().velocity = new Vector3(currentVelocity.x, -currentVelocity.y, currentVelocity.z);
		// A force of 100 at 45 degrees adds about 70.7 on y and z.
		o.GetComponent<Rigidbody>().AddForce(new Vector3(0f, trig_force * Mathf.Sin(angle * Mathf.Deg2Rad), trig_force * Mathf.Cos(angle * Mathf.Deg2Rad)));
		
		DeactivateColliders();
	}
}
