/*
 * Base for obstacles: Activate places and resets one, and Awake may be overridden for setup.
 */
using UnityEngine;

public abstract class VELDEVIA_Obstacle : MonoBehaviour
{
	protected virtual void Awake()
	{
	}
	
	public abstract void Activate();
}
