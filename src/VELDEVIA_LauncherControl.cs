/*
 * Drives the launch: the firing panel sets strength, and Launch runs a coroutine that applies the
 * stored upgrades, counts down, reads the angle from the gyro and pushes the detached projectile
 * along that angle. It then marks the static Fired flag and tells SegmentManager and the
 * projectile. ReloadLevel and BackToMain send the player through the Loading scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_LauncherControl")]
public class VELDEVIA_LauncherControl : MonoBehaviour
{
	private GameObject projectile;
	public Text projectileDataDisplay;
	public Scrollbar powerScroller;
	public GameObject FiringPanel, MovingPanel, UpgradesPanel;
	public GameObject UpgradeButton;
	
	public float angle = 45f;
	
	public float strength = 1000f;
	public float MinStrength = 500f;
	public float MaxStrength = 5000f;
	
	public PhysicMaterial bounceMaterial;
	
	/// <summary>
	/// Static, so it keeps its value across scene loads; Awake resets it to false.
	/// </summary>
	private static bool fired = false;
	public static bool Fired {
		get { return fired; }
	}
	
	protected void Awake()
	{
		FiringPanel.SetActive(true);
		MovingPanel.SetActive(false);
		UpgradesPanel.SetActive(false);
		fired = false;
		Random.seed = (int)Time.time;
	}
	
	private void Start()
	{
		SegmentManager.nextSegment().transform.position = new Vector3(0f, 0f, 90f);
		// The projectile must carry the Projectile tag; Update and Fire use it.
		projectile = GameObject.FindGameObjectWithTag("Projectile");
		
		FiringPanel.SetActive(true);
		MovingPanel.SetActive(false);
	}
	
	protected void Update()
	{
		Debug.DrawLine(projectile.transform.position, projectile.transform.position + projectile.GetComponent<Rigidbody>().velocity);
	}
	
	public void PowerFromSlider(Scrollbar scroller)
	{
		// Maps the scrollbar's 0–1 value onto [MinStrength, MaxStrength]; 0.5 gives 500 + 0.5 ×
		// 4500 = 2750.
		strength = MinStrength + scroller.value * (MaxStrength - MinStrength);
	}
	
	public void Launch()
	{
		StartCoroutine(Fire());
	}
	
	public void ReloadLevel()
	{
		MasterAudio.PlaySound3DAtTransformAndForget("UI Click", Camera.main.transform);
		// The Loading scene reads next_level_name to choose the scene it loads.
		PlayerPrefs.SetString("next_level_name", "MainLevel");
		Application.LoadLevel("Loading");
	}
	
	public void BackToMain()
	{
		MasterAudio.PlaySound3DAtTransformAndForget("UI Click", Camera.main.transform);
		PlayerPrefs.SetString("next_level_name", "TitleScene");
		Application.LoadLevel("Loading");
	}
	
	public IEnumerator Fire()
	{		
		FiringPanel.SetActive(false);
		MovingPanel.SetActive(true);
		UpgradeButton.SetActive(false);
		
		// Applied before the countdown, so the laser and bounce material carry the upgrades for
		// the whole flight.
		SetStats();
		
		VELDEVIA_UIShrinker countdown = FindObjectOfType<VELDEVIA_UIShrinker>();
		// Counts 3, 2, 1 one second apart, so the launch comes about three seconds after Launch.
		int i = 3;
		while (i > 0) {
			countdown.SetDisplay(i.ToString());
			Debug.Log(i.ToString());
			MasterAudio.PlaySound3DAndForget("CountDown");
			yield return new WaitForSeconds(1f);
			i--;
		}
		Debug.Log("Fire!!!");
		countdown.gameObject.SetActive(false);
		
		// The angle is read from the gyro at the moment of firing, replacing the Inspector value.
		angle = FindObjectOfType<VELDEVIA_Gyro>().X_theta;
		
		// Strength 1000 at 45 degrees gives about 707.1 on both y and z.
		float y = strength * Mathf.Sin(angle * Mathf.Deg2Rad);
		float z = strength * Mathf.Cos(angle * Mathf.Deg2Rad);
		
		Vector3 power = new Vector3(0, y, z);
		
		// Unparenting lets the projectile move on its own once gravity and the force act on it.
		projectile.transform.parent = null;
		projectile.GetComponent<Rigidbody>().useGravity = true;
		projectile.GetComponent<Rigidbody>().AddForce(power);
		// Integer range, so the spin about x is 10 to 19.
		projectile.GetComponent<Rigidbody>().AddTorque(new Vector3(Random.Range(10, 20),
																   0, 0));
		
		MasterAudio.PlaySound3DAndForget("Launcher_Fire");
		
		fired = true;
		FindObjectOfType<SegmentManager>().Fired();
		FindObjectOfType<VELDEVIA_Projectile>().Fire();
	}
	
	private void SetStats()
	{
		// Missing keys read as 0, giving FireCost 0.95, CoolRate 0.1, bounciness 0.7 and friction
		// 0.3.
		int energy_usr = PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.DroneLaser_EnergyKey);
		int cooldown_usr = PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.DroneLaser_CoolDownKey);
		int bounce_usr = PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.Goober_BounceKey);
		int friction_usr = PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.Goober_FrictionKey);
		
		VELDEVIA_DroneLaser drone = FindObjectOfType<VELDEVIA_DroneLaser>();
		// Each energy level cuts FireCost by 0.15 and each cool-down level adds 0.1 to CoolRate;
		// energy level 2 gives 0.65.
		drone.FireCost = 0.95f - (energy_usr * 0.15f);
		drone.CoolRate = 0.1f + (cooldown_usr * 0.1f);
		
		bounceMaterial.bounciness = 0.7f + (bounce_usr * 0.05f);
		// Friction drops 0.1 per level, held in [0.05, 0.3]; level 3 gives 0 and is raised to
		// 0.05.
		bounceMaterial.dynamicFriction = Mathf.Clamp(0.3f - (friction_usr * 0.1f), 0.05f, 0.3f);
	}
	
	public void DisplayLeaderboard()
	{		
		if (VELDEVIA_GameCenterManager.SuccessAuth) {
			GameCenterManager.ShowLeaderboard("leader.space.goober");
		}
	}
}
