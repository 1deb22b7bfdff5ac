/*
 * Click-to-fire laser: a left click whose raycast hits an asteroid aims every child
 * ArcReactor_Launcher at it, fires, adds FireCost to Heat and counts a destroyed target. A
 * coroutine started in Start drains Heat each frame, and every change is pushed to the cooldown
 * slider.
 */
using UnityEngine;
using System.Collections;
using DarkTonic.MasterAudio;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_DroneLaser")]
public class VELDEVIA_DroneLaser : MonoBehaviour
{
	public VELDEVIA_CooldownSlider _cdSlider;
	private ArcReactor_Launcher[] arl;
	
	public float FireCost = 0.6f;
	public float CoolRate = 0.2f;
	public float CoolPenalty = 0.75f;
	
	private float _heat;
	public float Heat {
		get { return _heat; }
		// Clamped to [0, 1]; overheated is set only at exactly 1 and cleared only at exactly 0, so
		// firing stays blocked through the whole cool-down.
		set {
			_heat = Mathf.Clamp01(value);
			if (_heat == 1f) {
				MasterAudio.PlaySound3DAndForget("Drone_Overheat");
				overheated = true;
			}
			if (_heat == 0f) {
				overheated = false;
			}
			_cdSlider.SetColour(Heat, overheated);
		}
	}
	private bool overheated;
	
	private int _destroyedTargets;
	public int DestroyedTargets {
		get { return _destroyedTargets; }
	}
	
	protected void Start()
	{
		arl = GetComponentsInChildren<ArcReactor_Launcher>();
		_destroyedTargets = 0;
		StartCoroutine(Cooldown());
	}
	
	private IEnumerator Cooldown()
	{
		while (true) {
			// Overheated cooling is slower: CoolRate 0.2 with CoolPenalty 0.75 drains 0.15 per
			// second, about 6.7 seconds from full.
			float rate = CoolRate*(overheated ? CoolPenalty : 1f);
			Heat -= rate*Time.deltaTime;
			yield return null;
		}
	}
	
	protected void Update()
	{
		Vector3 mouse = Vector3.zero;
		if (Input.GetMouseButtonDown(0)) {
			mouse = Input.mousePosition;
		}
		
		if (mouse != Vector3.zero) {
			Ray ray = Camera.main.ScreenPointToRay(mouse);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit)) {
				VELDEVIA_Asteroid asteroid = hit.collider.gameObject.GetComponent<VELDEVIA_Asteroid>();
				if (asteroid != null && !overheated) {
					foreach (ArcReactor_Launcher l in arl) {
						l.Distance = Vector3.Magnitude(l.transform.position - asteroid.transform.position);
						l.transform.LookAt(asteroid.transform);
						l.LaunchRay();
					}
					MasterAudio.PlaySound3DAtTransformAndForget("DroneLaser", Camera.main.transform);
					Heat += FireCost;
					_destroyedTargets++;
				}
			}
		}
	}
}
