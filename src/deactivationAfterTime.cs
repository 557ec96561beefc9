using UnityEngine;

public class deactivationAfterTime : MonoBehaviour {
 public float endTime;
    float time;
    bool isStart = false;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update ()
	{
	    if(isStart)
	    {
            time += Time.deltaTime;
	        if(time >= endTime)
	        {
	            gameObject.SetActive(false);
                time = 0.0f;
	            isStart = false;
	        }
	    }
	}

    /// <summary>
    /// Each enable restarts the countdown, so the object stays on for about endTime seconds every
    /// time.
    /// </summary>
    void OnEnable()
    {
        isStart = true;
        time = 0.0f;

    }
}
