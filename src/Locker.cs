/*
 * Keeps an item locked by disabling the parent's BoxCollider2D until the ad-removal flag is 1 or
 * the PlayerPrefs entry named by lockID holds the text of LockID.None; at that point the lock
 * object is destroyed and an optional video icon is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class Locker : MonoBehaviour
{
    public GameObject unlockPopUp, scroller;


    public LockID lockID;

    public bool hasVideo;

    public GameObject videoIcon;

    void Awake()
    {
    }
    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            Unlock();
        }
        else
        {
            Lock();
            Check();
        }
	}

    void Check()
    {
        if (PlayerPrefs.GetString(lockID.ToString()) == LockID.None.ToString())
        {
            Unlock();
        }
    }

    void Lock()
    {
        transform.parent.GetComponent<BoxCollider2D>().enabled = false;
    }

    void Unlock()
    {
        transform.parent.GetComponent<BoxCollider2D>().enabled = true;


        if (hasVideo)
        {
            videoIcon.SetActive(true);
        }
        Destroy(gameObject);
    }


    /// <summary>
    /// While the popup is open the scroll view is disabled, so it can't scroll underneath; closing
    /// the popup enables it again.
    /// </summary>
    public void UnlockDialogueBox()
    {
        unlockPopUp.SetActive(true);
        scroller.GetComponent<ScrollRect>().enabled = false;
    }

    public void CloseUnlockDialogueBox()
    {

        unlockPopUp.SetActive(false);

        scroller.GetComponent<ScrollRect>().enabled = true;
    }
}
