/*
 * Lets touch 0 drag this object and snaps it back to where the drag began when the touch ends,
 * using a held sprite during the drag and the rest sprite afterwards; starting a drag can also
 * hide an indicator and show a sugar item.
 */
using UnityEngine;

public class Drag_Asf : MonoBehaviour
{
    Vector3 Initial_posoition;
    Vector2 offset;
    public float moveAway = 0f;
    bool check=false;
    public GameObject sugaritem;
    public GameObject indicator;

    public Sprite[] spriteToChange;

    void Update()
    {
        if (Utility.getTouched_Phase2D(0) == TouchPhase.Began &&
            Utility.isClicked_2D(gameObject.GetComponent<BoxCollider2D>()))
        {

            // The offset keeps the grab point under the finger, while moveAway lifts the object by
            // that many units; for example, 0.5 makes it jump half a unit higher when the drag
            // starts.
            offset = new Vector2((
                   gameObject.transform.position.x) - Utility.getPositionVector2().x,
                   gameObject.transform.position.y + moveAway - Utility.getPositionVector2().y);


            check = true;
            Initial_posoition = transform.position;
            if (indicator != null)
            {
                indicator.SetActive(false);
            }
          
            if (spriteToChange.Length != 0)
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = spriteToChange[1];
            }
            if (sugaritem != null)
            {
                sugaritem.SetActive(true);
            }
           

        }

        if (check == true)
        {

            transform.position = new Vector3 (
                Utility.getPositionVector2().x + offset.x,
                Utility.getPositionVector2().y + offset.y,
                transform.position.z);

        }

        if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended&&
         check==true)
        {
            check = false;
            transform.position = Initial_posoition;
            if (spriteToChange.Length != 0)
            {
                // Index 0 is the rest sprite and index 1 the dragging sprite.
                gameObject.GetComponent<SpriteRenderer>().sprite = spriteToChange[0];
            }

        }
    }


}
