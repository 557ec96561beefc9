using UnityEngine;

/// <summary>
/// Switched on by WatchVideoHandler once a video button is unlocked: scales this object with iTween,
/// using the inspector's scale, time and loop type.
/// </summary>
public class iTweenScaleHelper : MonoBehaviour
{
	public Vector3 scale = new Vector3(1.1f, 1.1f, 1.1f);
	public float time = 1;
	public iTween.LoopType loopType = iTween.LoopType.pingPong;

	// Runs once the helper is switched on.
	void Start ()
	{
		iTween.ScaleTo (this.gameObject, iTween.Hash ("scale", scale, "time", time, "loopType", loopType));
	}
}
