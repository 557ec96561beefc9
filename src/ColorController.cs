/*
 * Fires Animator triggers that start a fade to full or to zero transparency, or return to the
 * default state. The animations themselves live in the Animator controller.
 */
using UnityEngine;

public class ColorController : MonoBehaviour
{


    public void StartTransparency()
    {
        gameObject.GetComponent<Animator>().SetTrigger("StartTransparency255");
    }
    public void StopTransparency()
    {
        Debug.Log("Triggered");
        gameObject.GetComponent<Animator>().SetTrigger("StartTransparency0");
    }
    public void SetDefault()
    {
        gameObject.GetComponent<Animator>().SetTrigger("DefaultState");
    }

}
