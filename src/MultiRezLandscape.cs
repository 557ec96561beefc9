using UnityEngine;

public class MultiRezLandscape : MonoBehaviour 
{

	// Use this for initialization
	void Awake () 
	{
	 // 1.7777778 is 16:9, so the view keeps widescreen proportions on every screen.
	 Camera.main.aspect = 1.7777778f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
