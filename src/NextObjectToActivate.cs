/*
 * Drives one step of a staged sequence. CallNextAfterDelay hides the previous indicator and
 * briefly shows the cut-nail and pre-delay objects, then hides them at half of delayTime. At the
 * full delayTime, NextObjectActivateCall plays a sound, deactivates the children of up to three
 * container objects, turns off the current object, and turns on the next object, its indicator and
 * its collider. Every reference is optional and is skipped when unassigned.
 */
using UnityEngine;

public class NextObjectToActivate : MonoBehaviour
{


    public string msg;
    // for other object which was activated from this????.
    public GameObject NextObject,
        NextIndicator, // for next which is meant to be coming on
        IndicatorOff, // for previous to stop.
        NextCollider, // for current object to active.
        CurrentObjectOff,
        ActiveInHericay,
        ActiveInHericay1,
        ActiveInHericay2;

    public float delayTime;


    // delay required to call others 

    public GameObject ActibeBeforeDelay;
    public GameObject CuttedNails;

    void CallNextAfterDelay()
    {
        if (IndicatorOff != null)
        {
            IndicatorOff.SetActive(false);
        }

        if (CuttedNails != null)
        {
            CuttedNails.SetActive(true);
        }

        if (ActibeBeforeDelay != null)
        {
            ActibeBeforeDelay.SetActive(true);
        }


        // With delayTime 2, the temporary objects vanish at 1 second and the next step begins at 2
        // seconds.
        Invoke("NailCutter", delayTime/2);
        Invoke("NextObjectActivateCall", delayTime);
    }


    public void NextObjectActivateCall()
    {

        ProjectManager.PlaySound(SoundName.sprinkel, false, 0);


        // Only the direct children are deactivated; the containers themselves stay active.
        if (ActiveInHericay != null)
        {

            for (int i = 0; i < ActiveInHericay.transform.childCount; i++)
            {
                ActiveInHericay.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        if (ActiveInHericay2 != null)
        {
            for (int i = 0; i < ActiveInHericay2.transform.childCount; i++)
            {
                // For the nails step, each grandchild's sprite is reset to white with zero alpha
                // before its parent is hidden.
                if (msg == "nails")
                {
                    print(ActiveInHericay2.transform.GetChild(i).transform.childCount);
                    for(int j=0;ActiveInHericay2.transform.GetChild(i).transform.childCount>j;j++)
                    {
                        ActiveInHericay2.transform.GetChild(i).transform.GetChild(j).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    }
                }
                
                ActiveInHericay2.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
        if (ActiveInHericay1 != null)
        {
            for (int i = 0; i < ActiveInHericay1.transform.childCount; i++)
            {
                ActiveInHericay1.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        if (CurrentObjectOff != null)
        {
            CurrentObjectOff.SetActive(false);
        }

        // Deactivations run before activations, so an object that is both a container child and
        // NextObject ends up active.
        if (NextObject != null)
        {
            NextObject.SetActive(true);

        }

        if (NextIndicator != null)
        {
            NextIndicator.SetActive(true);
        }


        if (NextCollider != null)
        {
            NextCollider.SetActive(true);
        }
    }


    void NailCutter()
    {
        if (CuttedNails != null)
        {
            CuttedNails.SetActive(false);
        }

        if (ActibeBeforeDelay != null)
        {
            ActibeBeforeDelay.SetActive(false);
        }
    }


}
