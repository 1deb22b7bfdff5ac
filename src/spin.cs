using UnityEngine;

/// <summary>
/// Attaching this script to a GameObject will rotate it around its local Y axis at the specified rate.
/// </summary>

public class Spin : MonoBehaviour
{
	public float rotationsPerSecond = 0.1f;

	// Update is called once per frame
	void Update ()
	{
		Vector3 rot = transform.localEulerAngles;
		// Degrees for this frame. The default of 0.1 gives 36 degrees a second.
		rot.y += rotationsPerSecond * 360f * Time.deltaTime;
		transform.localEulerAngles = rot;
	}
}
