/*
 * While this object is enabled, taps are blocked on the assigned back button and on the objects
 * named "chosni icon" and "toys basket". Disabling it turns their tk2dButton components back on,
 * along with the back button's BoxCollider.
 */
using UnityEngine;

public class BackButton : MonoBehaviour
{

    public GameObject backButton;
    // Use this for initialization
    void OnEnable()
    {
        Debug.Log("Inside OnEnable");
        backButton.GetComponent<tk2dButton>().enabled = false;
        backButton.GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("chosni icon").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("toys basket").GetComponent<tk2dButton>().enabled = false;

        
    }
    void OnDisable()
    {
        Debug.Log("Inside OnEnable");
        // Mirrors OnEnable step for step; both methods must cover the same objects or one of them
        // stays locked.
        backButton.GetComponent<tk2dButton>().enabled = true;
        backButton.GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("chosni icon").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("toys basket").GetComponent<tk2dButton>().enabled = true;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
