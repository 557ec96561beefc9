using UnityEngine;

/// <summary>
/// Switched on by WatchVideoHandler once a video button is unlocked.
/// </summary>
public class iTweenScaleHelper : MonoBehaviour
{
}
