/*
 * When another trigger carrying this component enters and its msg1 equals this object's msg2, this
 * sprite turns white, its alpha rises by 0.25 and the drag-drop sound plays; four such hits take
 * alpha from 0 to 1.
 */
using UnityEngine;

public class CollisionDectatorNails : MonoBehaviour
{
    public string msg1;

    public string msg2;
    // Use this for initialization  
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {

    }


    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponent<CollisionDectatorNails>().msg1 == msg2)
        {
          if (GetComponent<SpriteRenderer>()!= null)
            {
                GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 
                    GetComponent<SpriteRenderer>().color.a + 0.25f);
                ProjectManager.PlaySound(SoundName.dragdrop, false, 0);
            }

        }
    }

}
