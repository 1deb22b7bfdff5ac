using UnityEngine;

///<summary>
///Allows the user to load levels at run time
///</summary>
public class LoadNextLevel : MonoBehaviour 
{
	public int levelToLoad;
	public int incrementOnClick = 1;

	/// <summary>
	/// Loads levelToLoad on start only when it is above 0 and more than one scene exists.
	/// </summary>
	void Start () 
	{
		//Allows for the auto loading of the first level.
		if (levelToLoad > 0 && Application.levelCount > 1)
			Application.LoadLevel(levelToLoad);
	}

	/// <summary>
	/// Raised by the Button OnClick() UI Event
	/// </summary>
	private void OnClickEvent()
	{
		// Indices are shifted so scene 0 is skipped. Stepping past the end wraps to scene 1, and
		// stepping below the first wraps to the last scene.
		int currentIndex = Application.loadedLevel-1;
		currentIndex += incrementOnClick;

		if (currentIndex < 0) 
		{
			Application.LoadLevel (Application.levelCount-1);
			return;
		}
		else
			currentIndex += 1;

		if (currentIndex >= Application.levelCount)
			Application.LoadLevel (1);
		else
			Application.LoadLevel (currentIndex);
	}
}
