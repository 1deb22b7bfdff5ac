/*
 * Collects the obstacles under this object once in Awake. Shuffle hides all of them, then
 * activates and shows one picked at random, so it needs at least one obstacle.
 */
using UnityEngine;
using System;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_Segment")]
public class VELDEVIA_Segment : MonoBehaviour {

	private VELDEVIA_Obstacle[] obs;

	protected void Awake() {
		obs = GetComponentsInChildren<VELDEVIA_Obstacle>();

	}

	private void DisableAll() {
		foreach (VELDEVIA_Obstacle o in obs)  {
			o.gameObject.SetActive(false);
		}
	}

	public void Shuffle() {
		DisableAll();

		int index = UnityEngine.Random.Range(0, obs.Length);
		obs[index].Activate();
		obs[index].gameObject.SetActive(true);
	}
}
