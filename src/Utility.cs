using UnityEngine;

/// <summary>
/// Touch helpers: the first touches, with the mouse standing in when there is none.
/// </summary>
public class Utility
{
    public static bool isTouched()
    {
        return Input.touchCount > 0 || Input.GetMouseButton(0) || Input.GetMouseButtonUp(0);
    }

    /// <summary>
    /// The mouse gives Began when its button goes down, Moved while held and Ended when released;
    /// with nothing pressed the phase is Canceled, neither Began nor Ended.
    /// </summary>
    public static TouchPhase getTouched_Phase2D(int index)
    {
        if (Input.touchCount > index)
        {
            return Input.GetTouch(index).phase;
        }
        if (Input.GetMouseButtonDown(0))
        {
            return TouchPhase.Began;
        }
        if (Input.GetMouseButtonUp(0))
        {
            return TouchPhase.Ended;
        }
        if (Input.GetMouseButton(0))
        {
            return TouchPhase.Moved;
        }
        return TouchPhase.Canceled;
    }

    /// <summary>
    /// The first touch, or the mouse, in world units.
    /// </summary>
    public static Vector2 getPositionVector2()
    {
        Vector3 screenPoint = Input.touchCount > 0 ? (Vector3)Input.GetTouch(0).position : Input.mousePosition;
        return Camera.main.ScreenToWorldPoint(screenPoint);
    }

    public static bool isClicked_2D(Collider2D collider)
    {
        Collider2D hit = Physics2D.OverlapPoint(getPositionVector2());
        return hit != null && hit == collider;
    }
}
