/*
 * Shares a screenshot and a distance message through ShareSheet to Twitter or Facebook. Each share
 * method starts a coroutine that waits for the end of the frame, captures the screen, posts, and
 * then destroys the texture.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_SocialNetworking")]
public class VELDEVIA_SocialNetworking : MonoBehaviour {

	public GameObject deathPanel;

	// Use this for initialization
	void Start () {
	
	}
	
	public void ShareFB() {
		StartCoroutine(PostFBScreenshot());
	}

	public void ShareTwitter() {
		StartCoroutine(PostTwitterSC());
	}

	public IEnumerator PostTwitterSC() {
		// ReadPixels needs the frame to be fully rendered, so capture waits until the end of the
		// frame.
		yield return new WaitForEndOfFrame();

		Texture2D tex = getScreenShot();

		ShareSheet.Post("Twitter", GetText(), tex);

		Destroy(tex);
	}

	IEnumerator PostFBScreenshot() {
		yield return new WaitForEndOfFrame();

		Texture2D tex = getScreenShot();

		ShareSheet.Post("Facebook", GetText(), tex);

		Destroy(tex);
	}

	string GetText() {
		VELDEVIA_Projectile proj = FindObjectOfType<VELDEVIA_Projectile>();
		// The reported distance is the projectile's raw z position, printed without rounding.
		float dist = proj.transform.position.z;

		string s = string.Format("I launched my Goober {0} meters in Space Goober Launcher! How far can you get?", dist);

		Debug.Log(s);

		return s;
	}
	
	Texture2D getScreenShot()
	{
		deathPanel.SetActive(false);

		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		// Copies the full screen into the texture; Apply uploads the pixels before the texture is
		// posted.
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		
		deathPanel.SetActive(true);

		return tex;
	}
}
