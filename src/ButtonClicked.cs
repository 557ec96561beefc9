/*
 * Acts as a tap button: when touch 0 begins inside this object's BoxCollider2D, it plays the press
 * sound, optionally sends Check with itemNumber to its parent, and then optionally sends a named
 * message to a target object.
 */
using UnityEngine;

public class ButtonClicked : MonoBehaviour 
{
   #region variables

   public GameObject TragetObject;

   public string SendMessageToTraget;

   public bool nextButtonValue;

   public int itemNumber;

   public string StringParameters="none";

   #endregion

    void Update()
    {
        if(Utility.getTouched_Phase2D(0) == TouchPhase.Began&&
            Utility.isClicked_2D(gameObject.GetComponent<BoxCollider2D>()))
        {
            ProjectManager.PlaySound(SoundName.btn_press, false, 0f);
            if (nextButtonValue)
            {
                
                gameObject.transform.parent.gameObject.SendMessage("Check",itemNumber);
            }
            if (TragetObject != null)
            {
                // The default "none" sends the message with no argument; any other text is passed
                // as its single parameter.
                if (StringParameters == "none")

                    TragetObject.SendMessage(SendMessageToTraget);
                else
                    TragetObject.SendMessage(SendMessageToTraget,StringParameters);
              
            }
        }
    }
    

   
}
