/*
 * Marker component with no members; the projectile finds it by type and shows it while off-screen.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_OOSPanel")]
public class VELDEVIA_OOSPanel : MonoBehaviour
{
}
