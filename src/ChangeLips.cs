/*
 * Switches this object's SpriteRenderer between the assigned laugh and cry sprites.
 */
using UnityEngine;

public class ChangeLips : MonoBehaviour
{
    public Sprite laugh;
    public Sprite cry;
    void Awake()
    {

    }
    public void Laugh()
    {
        gameObject.GetComponent<SpriteRenderer>().sprite = laugh;
    }
    public void Cry()
    {
        gameObject.GetComponent<SpriteRenderer>().sprite = cry;
    }
}
