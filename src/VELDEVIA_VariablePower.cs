/*
 * Runs a three-press power meter. The slider sweeps back and forth between 0 and 1, and each
 * LockIn scores up to a third of full power depending on how close the value is to 0.5. Each press
 * then narrows the sweet spot and speeds up the sweep. On the third press, the summed power sets
 * the launcher's strength between its minimum and maximum and fires it.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_VariablePower")]
public class VELDEVIA_VariablePower : MonoBehaviour
{
    public Slider varPower;
    public float varRate = 0.5f;
    public Image sweetSpot;
    public float totalPower;
    private int dir = 1; //-1 or 1
    private int _lockIns = 0;

    private string[] perfectPower;
	
    protected void Start()
    {
        varPower.value = 0;
        perfectPower = new string[] { "Great!!", "Good!!", "Excellent!!", "Sweet!!" };
    }
    
    void Update()
    {
        varPower.value += varRate * dir * Time.deltaTime;
        // Direction flips on reaching either end, and the clamp below pulls any overshoot back
        // into 0 to 1.
        if (varPower.value >= 1 || varPower.value <= 0)
            dir *= -1;

        varPower.value = Mathf.Clamp01(varPower.value);
    }

    public void LockIn()
    {
        MasterAudio.PlaySound3DAndForget("UI Click");
        _lockIns++;

        float val = varPower.value;
        // Half-width of the sweet spot shrinks with each press, 1/6, 1/12 and then 1/18, so the
        // first press counts as a hit anywhere from about 0.333 to 0.667.
        float buffer = (1f / (_lockIns * 3f * 2f));
        float min = 0.5f - buffer;
        float max = 0.5f + buffer;
        
        if (val >= min && val <= max)
        {
            totalPower += (1f / 3f); //whole point
            Debug.Log("SweetSpot Hit!");
            FindObjectOfType<VELDEVIA_UIFader>().PositiveMessage(perfectPower[Random.Range(0, perfectPower.Length)]);
            MasterAudio.PlaySound3DAndForget("Launcher_SweetSpot");
        }
        else
        {
            float fraction;
            if (val > 0.5)
                fraction = val - 0.5f;
            else
                fraction = 0.5f - val;

            fraction *= 2f;

            // A miss scores linearly less: val 0.8 gives fraction 0.6 and adds 1/3 × 0.4 ≈ 0.133.
            totalPower += (1f / 3f) - (1f / 3f) * fraction;
            Debug.Log(fraction + " :: " + ((1f / 3f) - (1f / 3f) * fraction));
        }

        //reduce SweetSpot Bar by half
        Vector3 scale = sweetSpot.rectTransform.localScale;
        sweetSpot.rectTransform.localScale = new Vector3(1f, scale.y * 0.5f, 1f);
        // Rate moves halfway toward 1 on each press, so from 0.5 it goes to 0.75 and then 0.875.
        varRate += (1f - varRate) * 0.5f;

        if (_lockIns >= 3)
        {
            var launcher = FindObjectOfType<VELDEVIA_LauncherControl>();
            // totalPower lies between 0 and 1, so strength is a linear blend from MinStrength to
            // MaxStrength.
            launcher.strength = launcher.MinStrength + totalPower * (launcher.MaxStrength - launcher.MinStrength);

            if (totalPower == 1)
            {
                FindObjectOfType<VELDEVIA_UIFader>().PositiveMessage("Perfect Power!!\nBonus 25 Credits!!!");
                VELDEVIA_PlayerManager.EarnCredits(25);
            }

            launcher.Launch();
        }
    }
}
