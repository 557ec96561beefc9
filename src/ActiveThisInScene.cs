/*
 * Hides this object in any scene whose name lacks "Main Menu". Passing true asks the GetLink
 * component on the "Check Links" object to run CheckNow.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ActiveThisInScene : MonoBehaviour
{
    void Start()
    {
    }
    public void ActivateThisObject(bool value)
    {

        if (!value)
        {
            gameObject.SetActive(false);
        }
        else
        {
            GameObject.Find("Check Links").GetComponent<GetLink>().SendMessage("CheckNow");
        }
    }
    void Update()
    {
        // This check runs every frame, so a kept object is hidden on the first frame it finds
        // itself in another scene.
        if (!SceneManager.GetActiveScene().name.Contains("Main Menu"))
        {
            ActivateThisObject(false);
        }
    }

}
