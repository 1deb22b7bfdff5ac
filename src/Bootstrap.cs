/*
 * Resets settings on first boot, pins the asteroid value to 10, then loads scene index 1 from
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bootstrap : MonoBehaviour
{
	protected void Awake()
	{
		// GetInt yields 0 for an unset key, so fresh installs enter here.
		if ( PlayerPrefs.GetInt( VELDEVIA_PrefsKeyManager.FirstBoot ) == 0 )
		{
			VELDEVIA_SettingsManager.Reset();
			PlayerPrefs.SetInt( VELDEVIA_PrefsKeyManager.FirstBoot, 1 );
		}

		if ( PlayerPrefs.GetInt( VELDEVIA_PrefsKeyManager.AsteroidValue ) != 10 )
		{
			PlayerPrefs.SetInt( VELDEVIA_PrefsKeyManager.AsteroidValue, 10 );
		}
	}

	
	void Start()
	{
		Application.LoadLevel( 1 );
	}
}
