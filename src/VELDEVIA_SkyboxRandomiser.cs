/*
 * On Awake, gives this object's renderer one material from selections, chosen at random;
 * selections must not be empty.
 */
using UnityEngine;
using System;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_SkyboxRandomiser")]
public class VELDEVIA_SkyboxRandomiser : MonoBehaviour {

	public Material[] selections;

	// Use this for initialization
	void Awake () {
		gameObject.GetComponent<Renderer>().material = selections[UnityEngine.Random.Range(0, selections.Length)];
	}
}
