/*
 * Once the launcher has fired, each frame moves this object to sit proj_disp units behind the
 * object tagged Projectile along the heading given by rotation, and turns it to face that way,
 * either at once (Instant) or eased by a lerp. With LockHeight it keeps its own height. The
 * heading is changed by rotate steps or set from a scrollbar.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_ProjectileFollow")]
public class VELDEVIA_ProjectileFollow : MonoBehaviour {

	private GameObject projectile;
	public float rot_speed = 3;
	public float max_theta = 80;

	public float disp_speed = 3;
	public float min_disp = 25;
	public float max_disp = 100; // Not currently used
	public float proj_disp = 75;

	public float rotation;

	public bool Instant;
	public bool LockHeight = true;

	public Text label;

	// Use this for initialization
	void Start () {
		projectile = GameObject.FindGameObjectWithTag("Projectile");
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos = projectile.transform.position;
		if (LockHeight) {
			pos = new Vector3(pos.x, transform.position.y, pos.z);
		}

		if (VELDEVIA_LauncherControl.Fired) {
			// Unit vector on the XZ plane for the heading: rotation 0 gives (0,0,1) and rotation
			// 90 gives (-1,0,0).
			Vector3 towardsSlingshot = new Vector3(-Mathf.Sin(rotation * Mathf.Deg2Rad), 0, Mathf.Cos(rotation * Mathf.Deg2Rad));

			if (Instant) {
				transform.position = pos - towardsSlingshot * proj_disp;
			} else {
				transform.position = Vector3.Lerp(transform.position, pos - towardsSlingshot * proj_disp, Time.deltaTime * 2f);
			}

			Vector3 angles = transform.rotation.eulerAngles;
			// Euler y comes back in 0 to 360, so a value above max_theta is shifted down by 360
			// (350 becomes -10) so the lerp toward -rotation takes the short way; this branch also
			// zeroes pitch and roll.
			if (angles.y > max_theta) {
				angles = new Vector3(0, angles.y - 360, 0);
			}

			if (Instant) {
				transform.rotation = Quaternion.Euler(new Vector3(0, -this.rotation, 0));
			} else {			
				transform.rotation = Quaternion.Euler(Vector3.Lerp(angles, new Vector3(0, -this.rotation, 0), Time.deltaTime * 2f));
			}
		}
	}


	public void rotate(int dir) {
		rotation += rot_speed * dir;

		// Keeps rotation within plus or minus max_theta; with rot_speed 3 and max_theta 80, steps
		// stop at 80.
		rotation = Mathf.Clamp(rotation, -max_theta, max_theta);
	}
	
	public void SetRotationFromSlider(Scrollbar scroller) {
		// Maps the scrollbar's 0 to 1 onto -1 to 1, then scales it: 0.25 with max_theta 80 gives
		// -40 degrees.
		float r = (scroller.value - 0.5f) * 2f;
		r *= max_theta;
		rotation = r;
		if (label != null) {
			label.text = string.Format("{0:0.0}°", rotation);
		}
	}
}
