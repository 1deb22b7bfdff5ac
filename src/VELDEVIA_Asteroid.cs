/*
 * Asteroid obstacle base: Activate puts the asteroid at a random spot, spins it and restores its
 * intact look. A projectile entering its trigger, or a laser hit, swaps it to the exploded parts
 * and turns its sphere colliders off. Subclasses decide through ActivateAsteroid what a hit does
 * to the projectile.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_Asteroid")]
public abstract class VELDEVIA_Asteroid : VELDEVIA_Obstacle
{
	public PhysicMaterial PhysMat;
	public GameObject defParts;
	public GameObject expParts;
	
	public float h_disp = 40f;
	public float v_disp_min = 10f;
	public float v_disp_max = 50f;
	
	protected abstract void ActivateAsteroid(GameObject o);
	
	public override void Activate()
	{
		// Local y falls in [v_disp_min, v_disp_max] and z in ±h_disp; the integer Random.Range
		// calls give spin components from -10 to 9.
		transform.localPosition = new Vector3(0f, Random.Range(v_disp_min, v_disp_max), Random.Range(-h_disp, h_disp));
		transform.GetComponent<Rigidbody>().angularVelocity = new Vector3(Random.Range(-10, 10),
																		  Random.Range(-10, 10),
																		  0);
		
		defParts.SetActive(true);
		expParts.SetActive(false);
		foreach (SphereCollider sc in GetComponents<SphereCollider>()) {
			sc.enabled = true;
		}
		
		GetComponent<Renderer>().enabled = true;
	}
	
	protected void OnTriggerEnter(Collider col)
	{
		// The impact sound plays for any collider entering the trigger, but only a projectile
		// breaks the asteroid; the fire subtype's hook deactivates this object before the visual
		// swap runs.
		MasterAudio.PlaySound3DAtTransformAndForget("Asteroid_Impact", transform);
		
		VELDEVIA_Projectile proj = col.gameObject.GetComponent<VELDEVIA_Projectile>();
		if (proj != null) {
			ActivateAsteroid(col.gameObject);
			proj.SetPhysics(PhysMat);
			GetComponent<Renderer>().enabled = false;
			defParts.SetActive(false);
			expParts.SetActive(true);
			foreach (SphereCollider sc in GetComponents<SphereCollider>()) {
				sc.enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Breaks the asteroid like a projectile hit but without calling ActivateAsteroid or changing
	/// the projectile's material.
	/// </summary>
	public virtual void ArcReactorHit(ArcReactorHitInfo hit)
	{
		Debug.Log("Hit by a laser!!");
		GetComponent<Renderer>().enabled = false;
		defParts.SetActive(false);
		expParts.SetActive(true);
		foreach (SphereCollider sc in GetComponents<SphereCollider>()) {
			sc.enabled = false;
		}
	}
}
