/*
 * Animates the "_Focus" float on this Graphic's material as a sine wave from -100 to 100 at speed
 * rate, saving the original value on enable and restoring it on disable.
 */
using UnityEngine;
using UnityEngine.UI;
 
[AddComponentMenu("Effects/Prism Effect")]
public class PrismEffect : MonoBehaviour
{
    private Graphic mWidget;
    private float mDefault;

	[Range(-10.0f, 10.0f)]
	public float rate = 1.0f;
 
    void OnEnable ()
    {
        mWidget = GetComponent<Graphic>();
        if (mWidget)
            mDefault = mWidget.material.GetFloat("_Focus");
    }

    void OnDisable ()
    {
        if (mWidget)
            mWidget.material.SetFloat("_Focus", mDefault);
    }

    void Update ()
    {
        float focus = Mathf.Sin(Time.time * rate) * 100.0f;
        if (mWidget)
            mWidget.material.SetFloat("_Focus", focus);
    }
}
