/*
 * Toggles the upgrade panel from one button, playing a click sound and swapping the label between
 * "Upgrade Lab" and "Back". Opening the panel hides both the firing and game-over panels. Closing
 * it restores whichever one matches VELDEVIA_LauncherControl.Fired: the game-over panel after a
 * launch, the firing panel before one.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_UpgradeToggleButton")]
public class VELDEVIA_UpgradeToggleButton : MonoBehaviour
{
    public Text buttonText;
    public GameObject firingPanel;
    public GameObject movingPanel;
    public GameObject gameoverPanel;
    public GameObject upgradePanel;
	
    public void ToggleUpgradeWindow()
    {
        MasterAudio.PlaySound3DAtTransformAndForget("UI Click", Camera.main.transform);

        if (upgradePanel.activeSelf)
        {
            buttonText.text = "Upgrade Lab";
            upgradePanel.SetActive(false);

            if (VELDEVIA_LauncherControl.Fired)
            {
                firingPanel.SetActive(false);
                gameoverPanel.SetActive(true);
            }
            else
            {
                firingPanel.SetActive(true);
                gameoverPanel.SetActive(false);
            }
        }
        else
        {
            buttonText.text = "Back";
            upgradePanel.SetActive(true);
            firingPanel.SetActive(false);
            gameoverPanel.SetActive(false);
        }
    }
}
