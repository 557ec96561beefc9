/*
 * At Start, remembers the renderer's original sorting layer and order. After that it can switch to
 * the configured layer and order and back again. With OnStartSet it switches right away.
 */
using UnityEngine;

public class SetSortingLayer : MonoBehaviour
{
    public int sortingOrder;
    public string layer;
    int currentSortingOrder;
    string currentLayer;
    public bool OnStartSet;
    // Use this for initialization
    void Start()
    {
        // The originals are captured before OnStartSet applies the new values, so ReSetSorting
        // restores the editor values. A call before Start would apply an empty layer and order 0.
        currentLayer = gameObject.GetComponent<Renderer>().sortingLayerName;
        currentSortingOrder = gameObject.GetComponent<Renderer>().sortingOrder;
        if (OnStartSet)
        {
            gameObject.GetComponent<Renderer>().sortingLayerName = layer;
            gameObject.GetComponent<Renderer>().sortingOrder = sortingOrder;
        }
    }
    public void SetSorting()
    {
        gameObject.GetComponent<Renderer>().sortingLayerName = layer;
        gameObject.GetComponent<Renderer>().sortingOrder = sortingOrder;
    }
    public void ReSetSorting()
    {
        gameObject.GetComponent<Renderer>().sortingLayerName = currentLayer;
        gameObject.GetComponent<Renderer>().sortingOrder = currentSortingOrder;
    }
}
