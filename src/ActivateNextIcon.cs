/*
 * Runs a chain of icons. Unless this one is flagged last, a call shows the linked next icon and
 * hides either this object or its parent.
 */
using UnityEngine;

public class ActivateNextIcon : MonoBehaviour
{
    public GameObject NextIcon;
    public bool isLastIcon;

    // Use this for initialization
    void OnEnable()
    {

    }
    public void Activate()
    {
        if (!isLastIcon)
        {
            NextIcon.SetActive(true);
            gameObject.SetActive(false);
        }
    }
    public void ActivateLipStick()
    {
        if (!isLastIcon)
        {
            NextIcon.SetActive(true);
            // This hides the parent rather than this object, so every sibling under that parent
            // disappears along with it.
            gameObject.transform.parent.gameObject.SetActive(false);
        }
    }
}
