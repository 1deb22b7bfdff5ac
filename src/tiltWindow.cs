using UnityEngine;

/// <summary>
/// Attaching this script to a GameObject will tilt it toward the mouse by the specified angle range.
/// </summary>

public class TiltWindow : MonoBehaviour
{
	public Vector2 range = new Vector2(5f, 3f);

	Transform mTrans;
	Quaternion mStart;
	Vector2 mRot = Vector2.zero;

	// Use this for initialization
	void Start ()
	{
		mTrans = transform;
		mStart = mTrans.localRotation;
	}

	// Update is called once per frame
	void Update ()
	{
		Vector3 pos = Input.mousePosition;

		float halfWidth = Screen.width * 0.5f;
		float halfHeight = Screen.height * 0.5f;

		// Mouse offset from the screen centre, clamped to -1..1 on each axis.
		float x = Mathf.Clamp((pos.x - halfWidth) / halfWidth, -1f, 1f);
		float y = Mathf.Clamp((pos.y - halfHeight) / halfHeight, -1f, 1f);
		// Eases toward the target instead of snapping, closing about 5 × deltaTime of the gap each
		// frame.
		mRot = Vector2.Lerp(mRot, new Vector2(x, y), Time.deltaTime * 5f);

		// Tilt is relative to the starting rotation, at most range.y degrees about X and range.x
		// degrees about Y.
		mTrans.localRotation = mStart * Quaternion.Euler(-mRot.y * range.y, mRot.x * range.x, 0f);
	}
}
