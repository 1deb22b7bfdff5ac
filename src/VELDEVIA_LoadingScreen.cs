/*
 * Loading scene that reads next_level_name, loads that scene in the background with activation
 * held back and fills the slider and percentage, then lets the scene activate.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_LoadingScreen")]
public class VELDEVIA_LoadingScreen : MonoBehaviour
{
	public Slider slider;
	public Text text;
	
	private void Start()
	{
		StartCoroutine(LoadScene());
	}
	
	private IEnumerator LoadScene()
	{
		string levelName = PlayerPrefs.GetString("next_level_name");

		AsyncOperation levelLoading = Application.LoadLevelAsync(levelName);
		levelLoading.allowSceneActivation = false;

		// With activation held back, Unity's progress stops at 0.9, so the loop ends there and the
		// display jumps to 100%.
		while (!levelLoading.isDone && levelLoading.progress < .9f) {
            slider.value = levelLoading.progress;
			text.text = string.Format("Loading ... {0:0}%", levelLoading.progress * 100.0f);
			yield return null;
		}
		
		slider.value = 1f;
		text.text = string.Format("Loading ... {0:0}%", 100);
		levelLoading.allowSceneActivation = true;
	}
}
