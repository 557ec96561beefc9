/*
 * Lets the pointer drag an object that snaps back to its start on release. An optional hint and
 * particle object stay shown only during the drag, and an optional indicator is hidden once a drag
 * begins.
 */
using UnityEngine;

public class Drag_object : MonoBehaviour {

	public float moveAway = 1.5f;
	float distance = 10f;
	Vector3 initialPos= new Vector3 (0f, 0f, 0f);
	public GameObject HintObject;
	public GameObject Indicatoroff;
	Vector2 offset;
	public GameObject Partical;
	
	float x,y,z;
	// Use this for initialization
	void Start () {
		initialPos= gameObject.transform.position;	
	}
	
	void OnMouseDrag() {
		Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y,
		                                    distance);
		Vector3 objPosition = Camera.main.ScreenToWorldPoint(mousePosition);
		// Assigning a Vector2 sets z to 0, so the dragged object leaves its original depth.
		transform.position = new Vector2(objPosition.x+offset.x,objPosition.y+offset.y);
 	}
	void OnMouseUp() {
		transform.position=initialPos;
		if(HintObject!=null)
			HintObject.SetActive (false);
		if(Partical!=null)
		Partical.SetActive (false);
	}
	void OnMouseDown() {

		// Keeps the offset between the object and the pointer and adds moveAway on y. With
		// moveAway at 1.5, the object sits 1.5 units higher relative to the pointer than where it
		// was grabbed.
		offset = new Vector2(this.gameObject.transform.position.x - Utility.getPositionVector2().x , this.gameObject.transform.position.y + moveAway - Utility.getPositionVector2().y);  
		if(Indicatoroff!=null)
			Indicatoroff.SetActive(false);	
		if(HintObject!=null)
			HintObject.SetActive (true);
		if(Partical!=null)
			Partical.SetActive (true);
		}
}
