/*
 * On Start, shakes this object with iTween along the axis named by axis, by floatUpto, using the
 * configured time, easing, loop type and delay.
 */
using UnityEngine;

public class Shaky : MonoBehaviour
{
	public string axis = "x";
	public float time = 1,delay;
	public iTween.EaseType EaseType = iTween.EaseType.linear;
	public iTween.LoopType loopType;

	public float floatUpto;
	// Use this for initialization
	void Start ()
	{
		Shake ();
	}

	void Shake ()
	{

		iTween.ShakePosition (this.gameObject, iTween.Hash ("time", time,axis,		floatUpto, "easeType", EaseType, "loopType", loopType,"delay",delay));

	}
	
}
