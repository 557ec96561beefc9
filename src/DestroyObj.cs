/*
 * Removes a paired object and then itself. First it enables the BoxCollider2D on the next
 * draggable object, so that object can be dragged next.
 */
using UnityEngine;

public class DestroyObj : MonoBehaviour
{
    public GameObject objToDestroy;
    public GameObject nextObjectdraggable;
    public bool isLastCheckOut;

    public void DestroyObject()
    {
        SetDragOfNext();
        Destroy(objToDestroy);
        Destroy(gameObject);
      
    }
    public void SetDragOfNext()
    {
        // With no next object assigned, no collider is touched.
        if (nextObjectdraggable != null)
        {
            nextObjectdraggable.GetComponent<BoxCollider2D>().enabled = true;
        }
        else if (isLastCheckOut)
        {
            
        }
    }
}
