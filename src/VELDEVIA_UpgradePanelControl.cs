/*
 * Drives one upgrade's panel from PlayerPrefs. The stored level under key_prefix sets the button
 * label and cost, and an upgrade in progress is kept as a flag plus start and end timestamps under
 * derived keys. UpgradeStat pays credits and starts a timed upgrade whose length grows with the
 * level. Update polls every frame, shows progress and time left, and raises the level once the end
 * time has passed. Start must set key_prefix before Update reads any key.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_UpgradePanelControl")]
public class VELDEVIA_UpgradePanelControl : MonoBehaviour
{
    public UpgradeType u_type;
    public Button upgradeButton;
    public Text upgradeText;
    public VELDEVIA_UpgradeLabelFromSlider upgradeLevelSlider;
    public Slider upgradeTimerSlider;

    private string key_prefix = string.Empty;

	// Use this for initialization
	protected void Start ()
    {
        // Maps the enum to the base PlayerPrefs key; a type not listed here leaves the key empty.
        switch(u_type)
        {
            case UpgradeType.DroneLaser_Energy:
                key_prefix = VELDEVIA_PrefsKeyManager.DroneLaser_EnergyKey;
                break;
            case UpgradeType.DroneLaser_CoolDown:
                key_prefix = VELDEVIA_PrefsKeyManager.DroneLaser_CoolDownKey;
                break;
            case UpgradeType.SpaceGoober_Bounce:
                key_prefix = VELDEVIA_PrefsKeyManager.Goober_BounceKey;
                break;
            case UpgradeType.SpaceGoober_Friction:
                key_prefix = VELDEVIA_PrefsKeyManager.Goober_FrictionKey;
                break;
        }
	}
	
	// Update is called once per frame
	protected void Update ()
    {
        // Level 3 is the cap; at levels 0 to 2 the button shows the cost of the next level.
        int lvl = PlayerPrefs.GetInt(key_prefix);
        if (lvl >= 3)
        {
            upgradeText.text = "Maxed Out";
            upgradeButton.interactable = false;
        }
        else
        {
            upgradeText.text = string.Format("Upgrade: {0:0} CR", GetUpgradeCost());
            upgradeButton.interactable = true;
        }

        // In-progress state lives in three derived keys: _upgrading (1 while running), _start and
        // _end.
        if (PlayerPrefs.GetInt(key_prefix + "_upgrading") == 1)
        {
            System.DateTime start = DateTimeFromString(PlayerPrefs.GetString(key_prefix + "_start"));
            System.DateTime end = DateTimeFromString(PlayerPrefs.GetString(key_prefix + "_end"));
            System.DateTime now = System.DateTime.UtcNow;

            double total = end.Subtract(start).TotalSeconds;
            double remaining = end.Subtract(now).TotalSeconds;
            if (remaining <= 0)
            {
                // Completing sets both timestamps to now, clears the flag and adds one level, so
                // the next frame takes the else branch and shows the button with the new cost.
                PlayerPrefs.SetString(key_prefix + "_start", now.ToString());
                PlayerPrefs.SetString(key_prefix + "_end", now.ToString());
                PlayerPrefs.SetInt(key_prefix + "_upgrading", 0);
                PlayerPrefs.SetInt(key_prefix, lvl + 1);
            }
            else
            {
                // While the timer runs, it takes the upgrade button's place.
                upgradeButton.gameObject.SetActive(false);
                upgradeTimerSlider.gameObject.SetActive(true);
                // Fraction of the timer elapsed; for example, a one-hour upgrade with 900 s left
                // gives (3600 - 900) / 3600 = 0.75.
                float rate = (float)((total - remaining) / total);
                upgradeTimerSlider.value = rate;
                string timeMsg = string.Empty;
                // Only the largest nonzero unit is shown: 5400 s left gives hrs 1, so the label
                // reads "1 hour" and the remaining 30 minutes are dropped; under a minute it
                // counts seconds.
                int hrs = Mathf.FloorToInt((float)(remaining / 3600d));
                int min = Mathf.FloorToInt((float)(remaining % 3600d / 60d));
                int sec = Mathf.FloorToInt((float)(remaining % 3600d % 60d));

                if (hrs > 0)
                {
                    if (hrs == 1)
                        timeMsg += "1 hour";
                    else
                        timeMsg += string.Format("{0} hours", hrs);
                }
                else if (min > 0)
                {
                    if (min == 1)
                        timeMsg += "1 minute";
                    else
                        timeMsg += string.Format("{0} minutes", min);
                }
                else if (sec == 1)
                    timeMsg += "1 second";
                else
                    timeMsg += string.Format("{0} seconds", sec);

                upgradeTimerSlider.GetComponentInChildren<Text>().text = timeMsg;
            }
        }
        else
        {
            upgradeButton.gameObject.SetActive(true);
            upgradeTimerSlider.gameObject.SetActive(false);
        }
	}

    public void UpgradeStat()
    {
        MasterAudio.PlaySound3DAndForget("UI Click");

        // The flag is checked before paying, so no credits are taken while an upgrade runs; that
        // case and a failed payment both end in the same message.
        if (PlayerPrefs.GetInt(key_prefix + "_upgrading") == 0 && VELDEVIA_PlayerManager.PayCredits(GetUpgradeCost()))
        {
            int lvl = PlayerPrefs.GetInt(key_prefix);

            System.DateTime start = System.DateTime.UtcNow;
            System.DateTime end = System.DateTime.UtcNow;

            // Duration depends on the current level: level 0 takes one minute, level 1 one hour
            // and level 2 one day; any other level leaves end equal to start.
            switch (lvl)
            {
                case 0:
                    end = end.AddMinutes(1d);
                    break;
                case 1:
                    end = end.AddHours(1d);
                    break;
                case 2:
                    end = end.AddDays(1d);
                    break;
            }

            Debug.Log(start.ToString() + "\n" + end.ToString());
            // Invariant culture writes month/day/year hour:minute:second, which is the layout
            // DateTimeFromString splits apart.
            PlayerPrefs.SetString(key_prefix + "_start", start.ToString(System.Globalization.CultureInfo.InvariantCulture));
            PlayerPrefs.SetString(key_prefix + "_end", end.ToString(System.Globalization.CultureInfo.InvariantCulture));
            PlayerPrefs.SetInt(key_prefix + "_upgrading", 1);
        }
        else
        {
            FindObjectOfType<VELDEVIA_UIFader>().NegativeMessage("Not Enough Credits");
        }
    }

    /// <summary>
    /// Splits on '/', space and ':' and reads the parts as month, day, year, hour, minute and
    /// second in UTC; any other part count, including an empty string, yields the current UTC time,
    /// and a non-numeric part makes int.Parse throw.
    /// </summary>
    public System.DateTime DateTimeFromString(string dt_input)
    {
        string[] values = dt_input.Split('/', ' ', ':');
        if (values.Length != 6)
            return System.DateTime.UtcNow;

        return new System.DateTime(int.Parse(values[2]), int.Parse(values[0]), int.Parse(values[1]),
            int.Parse(values[3]), int.Parse(values[4]), int.Parse(values[5]), System.DateTimeKind.Utc);
    }

    /// <summary>
    /// Cost doubles per level from 250: most types cost 250, 500 and 1000 at levels 0, 1 and 2,
    /// while DroneLaser_Energy is free at level 0 and then costs 250 and 500.
    /// </summary>
    private int GetUpgradeCost()
    {
        if (u_type == UpgradeType.DroneLaser_Energy)
        {
            if (PlayerPrefs.GetInt(key_prefix) == 0)
                return 0;
            else
                return (int)(250 * Mathf.Pow(2, PlayerPrefs.GetInt(key_prefix) - 1));
        }
        else
            return (int)(250 * Mathf.Pow(2, PlayerPrefs.GetInt(key_prefix)));
    }
}
