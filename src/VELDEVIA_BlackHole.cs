/*
 * Black hole obstacle that gets a random spin in Awake and a random spot from Activate. On first
 * contact with a projectile it pins the projectile at its centre, stops it, turns off its gravity
 * and ends the run through Terminate.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_BlackHole")]
public class VELDEVIA_BlackHole : VELDEVIA_Obstacle
{
	public float RotForce = 15f;
	
	protected override void Awake()
	{
		base.Awake();
		
		float rX = RotForce;
		float rY = RotForce;
		
		// Random.Range(0, 2) returns 0 or 1, so the value is flipped and scaled with even odds;
		// RotForce 15 with a factor of 0.7 gives -10.5.
		if (Random.Range(0, 2) == 0) {
			rX *= -1f * Random.Range(0.5f, 1f);
		}
		if (Random.Range(0, 2) == 0) {
			rY *= -1f * Random.Range(0.5f, 1f);
		}
		
		GetComponent<Rigidbody>().angularVelocity = new Vector3(0f, rX, rX);
	}
	
	public override void Activate()
	{
		// Integer ranges: y from 5 to 49, z from -30 to 29.
		transform.localPosition = new Vector3(0f, Random.Range(5, 50), Random.Range(-30, 30));
		
		if (Application.loadedLevelName.Equals("MainLevel")) {
			MasterAudio.PlaySound3DAtTransformAndForget("BlackHole_Ambient", transform);
		}
	}
	
	protected void OnTriggerEnter(Collider col)
	{
		VELDEVIA_Projectile p = col.GetComponent<VELDEVIA_Projectile>();
		if (p != null) {
			if (Application.loadedLevelName.Equals("MainLevel")) {
				MasterAudio.PlaySound3DAtTransformAndForget("BlackHole_Activate", transform);
			}
			
			Debug.Log("Black Hole termination");
			// Disabling its own collider makes the capture happen once.
			GetComponent<Collider>().enabled = false;
			p.transform.position = transform.position;
			p.GetComponent<Rigidbody>().velocity = Vector3.zero;
			p.GetComponent<Rigidbody>().useGravity = false;
			p.Terminate();
		}
	}
}
