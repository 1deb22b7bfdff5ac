/*
 * Gives the skinned mesh one random material from skins at start.
 */
using UnityEngine;

public class VELDEVIA_GooberSkinRandomiser : MonoBehaviour
{
	public Material[] skins;
	
	private void Start()
	{
		GetComponent<SkinnedMeshRenderer>().material = skins[Random.Range(0, skins.Length)];
	}
}
