using UnityEngine;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_ProjectileSegCollider")]
public class VELDEVIA_ProjectileSegCollider : MonoBehaviour {

	public float height;

	private VELDEVIA_Projectile proj;

	public bool fired = false;

	// Use this for initialization
	void Start () {
		proj = FindObjectOfType<VELDEVIA_Projectile>();
	}
	
	// Update is called once per frame
	void Update () {
		if (VELDEVIA_LauncherControl.Fired) {
			transform.position = new Vector3(proj.transform.position.x, height, proj.transform.position.z);
		}
	}
}
