using UnityEngine;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_ProjectileLock")]
public class VELDEVIA_ProjectileLock : MonoBehaviour {

	/// <summary>
	/// Local position of the first child as captured in Start, reapplied every frame so physics or
	/// animation cannot shift it.
	/// </summary>
	Vector3 local_pos;
	// Use this for initialization
	void Start () {
		// With no children nothing is captured and nothing is pinned.
		if (transform.childCount > 0) {
			local_pos = transform.GetChild(0).localPosition;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.childCount > 0) {
			transform.GetChild(0).localPosition = local_pos;
		}
	}
}
