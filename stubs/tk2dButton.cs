// Stand-in for 2D Toolkit's tk2dButton: not the toolkit. Pressed (the mouse goes down over its enabled
// BoxCollider while the button is enabled) it sends messageName to targetObject.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName = "";
    public Camera viewCamera;

    void OnMouseDown()
    {
        BoxCollider box = GetComponent<BoxCollider>();
        if (enabled && box != null && box.enabled && targetObject != null)
            targetObject.SendMessage(messageName);
    }
}
