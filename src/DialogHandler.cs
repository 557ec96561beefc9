/*
 * Manages the main menu dialogs. Escape in level 1 opens the rate-us dialog until the player has
 * gone to the store, and the exit dialog after that. Opening a dialog disables the listed buttons
 * so taps don't reach them behind it, and CloseDialog hides all three dialogs and turns the
 * buttons back on. At start, a stored RemoveAds value of 1 strips the banner and the ad-related
 * objects from the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DialogHandler : MonoBehaviour
{
    public GameObject ExitDialog;
    public GameObject RateUsDialog;
    public GameObject adFreeDialog;
    public GameObject[] ButtonsToDeactivate;

    //Start
    void Start()
    {
        // With RemoveAds at 1, the banner is destroyed, and the loop removes the objects named
        // Banner1 through Banner6 (i runs from 1 to 6).
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().DestroyBanner();
            Destroy(GameObject.Find("ad-free"));
            Destroy(GameObject.Find("Canvas Potrait"));
            Destroy(GameObject.Find("Check Links"));
            for (int i = 1; i < 7; i++)
            {
                Destroy(GameObject.Find("Banner" + i));
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // AppController.isDialogue blocks this while another dialog is open. Only scene index 1
        // reacts to Escape.
        if (!AppController.isDialogue && Input.GetKeyUp(KeyCode.Escape) && Application.loadedLevel == 1)
        {
            Enable_Disable_Buttons(false);
            // RateUs stays 0 until GoToPlayStore sets it to 1, so the rate-us dialog returns on
            // every Escape until the player opens the store.
            if (PlayerPrefs.GetInt("RateUs") == 0)
            {
                ShowRateUsDialog();

            }
            else
            {
                ShowExitDialog();
            }
        }
    }

    void CloseDialog()
    {
        Debug.Log("CloseDialog");
        Enable_Disable_Buttons(true);
        ExitDialog.SetActive(false);
        RateUsDialog.SetActive(false);
        adFreeDialog.SetActive(false);
    }
    void ExitApplication()
    {
        Application.Quit();
    }

    void ShowExitDialog()
    {
        ExitDialog.SetActive(true);
        adFreeDialog.SetActive(false);
        RateUsDialog.SetActive(false);

    }
    void ShowRateUsDialog()
    {
        Enable_Disable_Buttons(false);
        ExitDialog.SetActive(false);
        adFreeDialog.SetActive(false);
        RateUsDialog.SetActive(true);
    }
    /// <summary>
    /// Each dialog is null-checked, so this works in scenes where only some dialogs are assigned.
    /// </summary>
    public void ShowAdFreeDialog()
    {
        if (adFreeDialog != null)
        {
            adFreeDialog.SetActive(true);
        }

        Enable_Disable_Buttons(false);
        if (ExitDialog != null)
        {
            ExitDialog.SetActive(false);
        }

        if (RateUsDialog != null)
        {
            RateUsDialog.SetActive(false);
        }

    }

    void GoToPlayStore()
    {
        // Opening the store sets RateUs to 1, so later calls do nothing. The flag is written
        // before the store opens.
        if (PlayerPrefs.GetInt("RateUs") == 0)
        {
            Debug.LogError("Going To PlayStore");
            PlayerPrefs.SetInt("RateUs", 1);
            CloseDialog();
            Application.OpenURL("market://details?id=com.example.iceskating.ballerina");
        }
    }

    void PlayButton()
    {
        Application.LoadLevel(2);
    }

    public void Enable_Disable_Buttons(bool value)
    {
        foreach (GameObject a in ButtonsToDeactivate)
        {
            // Each listed object must carry either a 3D BoxCollider or a UI Button; the collider
            // is preferred when both are present.
            if (a.transform.GetComponent<BoxCollider>() != null)
            {
                a.transform.GetComponent<BoxCollider>().enabled = value;
            }
            else
            {
                Debug.LogError(a.name);
                a.transform.GetComponent<UnityEngine.UI.Button>().enabled = value;
            }
        }
    }

    public void PrivacyPolicy()
    {
        Application.OpenURL("https://studio.example/privacy-policy");
    }
}
