/*
 * Swaps an object between spritesToToggle[1] and [0] forever. It works on the SpriteRenderer, or
 * on the UI Image when there is none. The optional AudioSource plays each time the sprite returns
 * to [0], and the coroutine restarts on every enable.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Toggle_Sprite : MonoBehaviour
{
    public Sprite[] spritesToToggle;
    public bool onOffRandomly;
    [Range(0, 5)]
    public float onOffAfterTime = 1;
    public float minRange = 1, maxRange = 3;
    // Use this for initialization
    void OnEnable()
    {
        // Overwrites the inspector delay with a new random draw on each enable. For example, min 1
        // and max 3 might give 2.2 s, for a full cycle of 4.4 s.
        if (onOffRandomly)
        {
            onOffAfterTime = Random.Range(minRange, maxRange);
        }
        StartCoroutine(Toggle());
    }
    public IEnumerator Toggle()
    {
        while (true)
        {
            // With onOffAfterTime at 1, sprite [1] appears at 1 s, [0] (with sound) at 2 s, and
            // [1] again at 3 s.
            yield return new WaitForSeconds(onOffAfterTime);
            // Without a SpriteRenderer, the object must have an Image.
            if (gameObject.GetComponent<SpriteRenderer>() == null)
            {
                gameObject.GetComponent<Image>().sprite = spritesToToggle[1];
                yield return new WaitForSeconds(onOffAfterTime);
                gameObject.GetComponent<Image>().sprite = spritesToToggle[0];

                if (gameObject.GetComponent<AudioSource>() != null)
                {
                    gameObject.GetComponent<AudioSource>().Play();
                }
            }
            else
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = spritesToToggle[1];
                yield return new WaitForSeconds(onOffAfterTime);
                gameObject.GetComponent<SpriteRenderer>().sprite = spritesToToggle[0];

                if (gameObject.GetComponent<AudioSource>() != null)
                {
                    gameObject.GetComponent<AudioSource>().Play();
                }
            }
        }
    }
}
