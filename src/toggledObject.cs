using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Simple script showing how you can enable or disable an object based on the value of a Toggle.
/// </summary>
public class ToggledObject : MonoBehaviour
{
    /// <summary>
    /// Mirrors the toggle state onto this whole GameObject, including its children.
    /// </summary>
    public void OnToggle (Toggle tg) { gameObject.SetActive(tg.isOn); }
}
