/*
 * Ice asteroid whose hook does nothing, so a hit only applies PhysMat and shows the explosion.
 */
using UnityEngine;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_Asteroid_Ice")]
public class VELDEVIA_Asteroid_Ice : VELDEVIA_Asteroid
{
	protected override void ActivateAsteroid(GameObject o)
	{
	}
}
