/*
 * Sound toggle. In PlayerPrefs "IsSoundOn", 1 means muted and 0 (also the value when the key is
 * missing) means sound on. Start applies the stored state to AudioListener.volume and the icon,
 * with sprite 0 for on and 1 for muted; SoundOnOff flips the state and saves it.
 */
using UnityEngine;

public class GenericSoundOnOff : MonoBehaviour
{
    public Sprite[] OnOffSprites;

    private void Start()
    {
        if (PlayerPrefs.GetInt("IsSoundOn") != 1)
        {
            AudioListener.volume = 1;
            gameObject.GetComponent<SpriteRenderer>().sprite = OnOffSprites[0];
            PlayAudio();
        }
        else
        {
            AudioListener.volume = 0;
            gameObject.GetComponent<SpriteRenderer>().sprite = OnOffSprites[1];

            // Unlike SoundOnOff, this uses MFX without a null check, so a SoundManager must have
            // registered before this Start runs.
            ProjectManager.MFX.StopAll();
        }


    }

    private void PlayAudio()
    {
    }
    public void SoundOnOff()
    {
        Debug.Log("SoundOnOff Clicked");

        if (PlayerPrefs.GetInt("IsSoundOn") == 0)
        {
            AudioListener.volume = 0;
            gameObject.GetComponent<SpriteRenderer>().sprite = OnOffSprites[1];
            if (ProjectManager.MFX != null)
            {
                ProjectManager.MFX.StopAll();
            }
            PlayerPrefs.SetInt("IsSoundOn", 1);
        }

        else
        {
            AudioListener.volume = 1;
            PlayerPrefs.SetInt("IsSoundOn", 0);
            gameObject.GetComponent<SpriteRenderer>().sprite = OnOffSprites[0];
            PlayAudio();
        }
        // Writes the flag to disk right away rather than waiting for the app to quit.
        PlayerPrefs.Save();
    }
}
