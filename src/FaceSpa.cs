/*
 * Makes an object follow the pointer while dragged and snap back to its start position on release.
 */
using UnityEngine;

public class FaceSpa : MonoBehaviour {
	public string msg;
	public GameObject obj;
	float distance = 10f;
	Vector3 initialPos= new Vector3 (0f, 0f, 0f);
	public GameObject col;
	// Use this for initialization
	void Start () {
		initialPos= gameObject.transform.position;	
	}

	void OnMouseDrag() 
	{
		// Depth 10 sets how far in front of the camera the pointer is projected into the world.
		Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y,
		                                    distance);
		Vector3 objPosition = Camera.main.ScreenToWorldPoint(mousePosition);
		transform.position = objPosition;
	}
	void OnMouseUp() {
		transform.position=initialPos;
	}
}
