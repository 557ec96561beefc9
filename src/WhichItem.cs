/*
 * On Start, plays the completion particle, hides every item, and then shows the item and plate
 * that match the AsfKey string in PlayerPrefs.
 */
using UnityEngine;

public class WhichItem : MonoBehaviour {
    #region variables

    #region public variables

    public GameObject[] items, plates;

    #endregion public variables

    #region private variables

    #endregion private variables

    #endregion variables

    #region public functions

    #endregion public functions

    #region private functions

    void Start()
    {
        ProjectManager.complParticle.PlayParticle();
        ActivateItem();
    }

    void ActivateItem()
    {
        // Hiding every item first leaves only the chosen one visible.
        foreach (var item in items)
        {
            item.SetActive(false);
        }

        // Keys map by position in both arrays: circle uses index 0, heart 1 and star 2; any other
        // key, or a missing one, leaves every item hidden and the plates untouched.
        switch (PlayerPrefs.GetString("AsfKey"))
        {
            #region case circle

            case "circle":
                items[0].SetActive(true);
              
                plates[0].SetActive(true);
                
                break;

            #endregion case circle

            #region case heart

            case "heart":
               items[1].SetActive(true);

                plates[1].SetActive(true);
               
                break;

            #endregion case heart

            #region case star

            case "star":
               items[2].SetActive(true);

			
                plates[2].SetActive(true);

              

                break;

                #endregion case star
        }
    }

    #endregion private functions
}
