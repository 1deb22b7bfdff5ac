/*
 * Tracks the launched goober's flight and ends the run. Update records heights, writes a stats
 * readout to the launcher's text every frame and shows the off-screen panel when the goober rises
 * above the view. Landing on a segment counts a bounce and ends the run when little upward speed
 * remains. Terminate updates the stored best distance, awards credits and shows the end panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_Projectile")]
public class VELDEVIA_Projectile : MonoBehaviour
{
	private int bounces;
	private float max_height;
	private float max_height_since_bounce;
	private float max_height_last_bounce;
	public GameObject defaultProj, postFiredProj;
	private VELDEVIA_OOSPanel outOfScreen;
	private Text oos_textLabel;
	
	public GameObject endPanel;
	public GameObject movingPanel;
	public GameObject UpgradeButton;
	public Text finalStatsDisplay;
	
	private float _bestDistance;
	private bool terminating;
	
	public void Start()
	{
		// FindObjectOfType only finds active objects, so movingPanel is switched on around the
		// lookup and off again after it.
		movingPanel.SetActive(true);
		outOfScreen = FindObjectOfType<VELDEVIA_OOSPanel>();
		oos_textLabel = outOfScreen.gameObject.GetComponentInChildren<Text>();
		outOfScreen.gameObject.SetActive(false);
		movingPanel.SetActive(false);
		defaultProj.SetActive(true);
		postFiredProj.SetActive(false);
		endPanel.SetActive(false);
	}
	
	private void OnPlayerScoreLoaded(ISN_PlayerScoreLoadedResult result)
	{
	}
	
	public void Fire()
	{
		defaultProj.SetActive(false);
		postFiredProj.SetActive(true);
	}
	
	protected void Update()
	{
		// Tutorial runs skip all height tracking and display updates.
		if (Application.loadedLevelName.Equals("TutorialLevel")) {
			return;
		}
		
		float height = transform.position.y;
		if (height > max_height) {
			max_height = height;
		}
		if (height > max_height_since_bounce) {
			max_height_since_bounce = height;
		}
			
		float speed = GetComponent<Rigidbody>().velocity.z;
		string s = string.Format("--- Details ---\nHeight -\n\t Current: {0:0.00}\n\t Max Since Bounce: {1:0.00}\n\t Max Last Bounce: {2:0.00}\n\t Max: {3:0.00}\n\nBounces: {4}\nSpeed: {5:0.00}\nDistance: {6:0.00}\nBest Distance: {7:0.00}\n",
			height,
			max_height_since_bounce,
			max_height_last_bounce,
			max_height,
			bounces,
			speed,
			transform.position.z,
			PlayerPrefs.GetFloat("best_distance"));
		FindObjectOfType<VELDEVIA_LauncherControl>().projectileDataDisplay.text = s;
		
		
		// A viewport y above 1 means the goober is above the top of the screen; the panel then
		// shows its current height.
		if (Camera.main.WorldToViewportPoint(transform.position).y > 1f) {
			oos_textLabel.text = string.Format("{0:0.00}", height);
			outOfScreen.gameObject.SetActive(true);
		} else {
			outOfScreen.gameObject.SetActive(false);
		}
	}
	
	public void Terminate()
	{
		// Later calls return at once, so credits are awarded only once per run.
		if (terminating) {
			return;
		}
			
		// Brings _bestDistance and the stored best to the same, larger value.
		if (PlayerPrefs.GetFloat("best_distance") > _bestDistance) {
			_bestDistance = PlayerPrefs.GetFloat("best_distance");
		} else {
			PlayerPrefs.SetFloat("best_distance", _bestDistance);
		}
		
		string s = "Distance: ";
		// A new record is saved and shown in green.
		if (_bestDistance < transform.position.z) {
			PlayerPrefs.SetFloat("best_distance", transform.position.z);
			s += string.Format("<color=#00ff00ff>{0:0.00}</color>", transform.position.z);
		} else {
			s += string.Format("{0:0.00}", transform.position.z);
		}
		
		int targets = FindObjectOfType<VELDEVIA_DroneLaser>().DestroyedTargets;
		s += string.Format("\nBest Distance: {0:0.00}", PlayerPrefs.GetFloat("best_distance"));
		s += string.Format("\nDestroyed Asteroids: {0}", targets);
		// With z 400, 3 targets and an asteroid value of 5, distance credits are floor(20 + 30) =
		// 50, asteroid credits 15, total 65.
		int rCredits = EarnCreditsByDistance(transform.position.z);
		int aCredits = PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.AsteroidValue) * targets;
		s += string.Format("\nCredits: {0:0} ({1:0} + {2:0})", rCredits + aCredits, rCredits, aCredits);
		
		rCredits += aCredits;
		VELDEVIA_PlayerManager.EarnCredits(rCredits);
		
		if (finalStatsDisplay != null) {
			finalStatsDisplay.text = s;
		}
		endPanel.SetActive(true);
		movingPanel.SetActive(false);
		UpgradeButton.SetActive(true);
		terminating = true;
		
		// Stops all motion; every VELDEVIA_ProjectileFollow has LockHeight cleared and proj_disp
		// set to its min_disp.
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		foreach (VELDEVIA_ProjectileFollow pf in FindObjectsOfType<VELDEVIA_ProjectileFollow>()) {
			pf.LockHeight = false;
			pf.proj_disp = pf.min_disp;
		}
		
		Debug.Log("Gameover!!");
	}
	
	protected void OnCollisionEnter(Collision col)
	{	
		if (col.gameObject.tag.Equals("Segment")) {
			MasterAudio.PlaySound3DAtTransformAndForget("Goober_Impact", transform);
			
			bounces++;
			max_height_last_bounce = max_height_since_bounce;
			// Reset to 0 so the next arc's peak is measured from scratch.
			max_height_since_bounce = 0;
			// The run ends when vertical speed at contact is below 1, which includes any downward
			// speed.
			if (GetComponent<Rigidbody>().velocity.y < 1f) {
				Terminate();
			}
		}
	}
	
	private int EarnCreditsByDistance(float distance)
	{
		return Mathf.FloorToInt(distance * 0.05f + (10 * FindObjectOfType<VELDEVIA_DroneLaser>().DestroyedTargets));
	}
	
	public void SetPhysics(PhysicMaterial pm)
	{
		// Called by an asteroid on a hit to swap this collider's physic material.
		GetComponent<SphereCollider>().material = pm;
	}
}
