using UnityEngine;

/// <summary>
/// Keeps this object across scene loads.
/// </summary>
public class DontDestroyOnLoad : MonoBehaviour
{
	// Use this for initialization
	void Awake ()
    {
        DontDestroyOnLoad(this.gameObject);

        // The count includes this new copy, so a copy that finds another already kept is destroyed.
        if (FindObjectsOfType<DontDestroyOnLoad>().Length > 1)
        {
            Debug.Log("More than 1");

            Destroy(gameObject);
        }

    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
