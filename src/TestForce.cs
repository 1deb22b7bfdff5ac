/*
 * Waits forceDelay seconds after start, logs the force, then applies testingForce once to the
 * required Rigidbody.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Space Goober Launcher/TestForce")]
[RequireComponent(typeof(Rigidbody))]
public class TestForce : MonoBehaviour
{
    public Vector3 testingForce;
    public float forceDelay = 2.0f;

	// Use this for initialization
	void Start ()
    {
        StartCoroutine(ApplyForce());
	}

    IEnumerator ApplyForce()
    {
        yield return new WaitForSeconds(forceDelay);
        Debug.Log("Force: " + testingForce + " applied now.");
        GetComponent<Rigidbody>().AddForce(testingForce);
    }
}
