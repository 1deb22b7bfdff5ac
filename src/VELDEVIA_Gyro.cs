using UnityEngine;
using UnityEngine.UI;

public class VELDEVIA_Gyro : MonoBehaviour {

	public Scrollbar angleScroller;

	/// <summary>
	/// The launch angle in degrees, from the firing panel's angle scrollbar: 0..1 gives 0..90.
	/// </summary>
	public float X_theta {
		get { return angleScroller.value * 90f; }
	}
}
