/*
 * Rejects every raycast location, so this object's graphics never receive pointer hits.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class IgnoreRaycast : MonoBehaviour, ICanvasRaycastFilter
{
    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        return false;
    }
}
