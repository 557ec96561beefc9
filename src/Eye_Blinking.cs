/*
 * Makes an object blink by switching its SpriteRenderer on and off, or its UI Image when there is
 * no SpriteRenderer. The loop runs forever inside a coroutine. The renderer stays off for 1 to 2 s
 * and on for 0.4 to 0.6 s; for example, 1.5 s off plus 0.5 s on gives a 2 s cycle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Eye_Blinking : MonoBehaviour
{
    void OnEnable()
    {
        // Unity stops an object's coroutines when the object is deactivated, so each enable starts
        // one fresh loop.
        StartCoroutine(Eye_Blink());
    }
    public IEnumerator Eye_Blink()
    {
        while (true)
        {
            // This is checked on every pass, so removing the SpriteRenderer at runtime moves the
            // loop over to the Image.
            if (gameObject.GetComponent<SpriteRenderer>() != null)
            {
                if (!gameObject.GetComponent<SpriteRenderer>().enabled)
                {
                    yield return new WaitForSeconds(Random.Range(1f, 2f));
                    gameObject.GetComponent<SpriteRenderer>().enabled = true;
                }
                else
                {
                    yield return new WaitForSeconds(Random.Range(.4f, .6f));
                    gameObject.GetComponent<SpriteRenderer>().enabled = false;
                }
            }
            else
            {
                if (!gameObject.GetComponent<Image>().enabled)
                {
                    yield return new WaitForSeconds(Random.Range(1f, 2f));
                    gameObject.GetComponent<Image>().enabled = true;
                }
                else
                {
                    yield return new WaitForSeconds(Random.Range(.4f, .6f));
                    gameObject.GetComponent<Image>().enabled = false;
                }
            }
        }
    }
}
