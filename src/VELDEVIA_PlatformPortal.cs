/*
 * One portal of a pair that hands any projectile entering its trigger to its parent pair together
 * with its own index.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_PlatformPortal")]
public class VELDEVIA_PlatformPortal : MonoBehaviour
{
	public VELDEVIA_PlatformPortalPair parent;
	/// <summary>
	/// Both parent and index are assigned by the pair's Awake.
	/// </summary>
	public int index;
	
	protected void OnTriggerEnter(Collider col)
	{		
		if (col.gameObject.GetComponent<VELDEVIA_Projectile>() != null) {
			if (Application.loadedLevelName.Equals("MainLevel")) {
				MasterAudio.PlaySound3DAtTransformAndForget("Portal_Activate", transform);
			}
			parent.Trigger(col.gameObject, index);
		}
	}
}
