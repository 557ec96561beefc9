/*
 * Sets this object's sprite either to the one fixed sprite or to the next entry of setOfSprites on
 * each call.
 */
using UnityEngine;

public class ChangeSprite : MonoBehaviour
{
    public Sprite sp;
    public Sprite[] setOfSprites;
    int current;

    // Use this for initialization
    void Start()
    {
    }
    public void Change()
    {
        gameObject.GetComponent<SpriteRenderer>().sprite = sp;
    }
    public void ChangeNextSprite()
    {
        // current starts at 0, so the first call shows setOfSprites[0] and the second shows [1].
        gameObject.GetComponent<SpriteRenderer>().sprite = setOfSprites[current];
        current++;
    }
}
