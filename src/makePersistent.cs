using UnityEngine;

/// <summary>
/// Simple script that will keep the game object alive between scene loads.
/// </summary>

public class MakePersistent : MonoBehaviour
{
	void Start ()
    {
        // Passing the component still keeps its whole GameObject across scene loads.
        DontDestroyOnLoad(this);
	}
}
