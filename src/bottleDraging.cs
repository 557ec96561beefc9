/*
 * Touch-drags a 2D object. A touch that begins on its collider grabs it, and the object follows
 * the touch until release, which snaps it back unless that is disabled. Overlapping the target's
 * bounds ends the drag and messages the target, and optional messages and particles mark the grab
 * and the release.
 */
using UnityEngine;

public class bottleDraging : MonoBehaviour
{
	/// <summary>
	/// Extra height between the touch and the object while dragging; with 1, an object grabbed at
	/// its centre jumps 1 unit above the finger.
	/// </summary>
	public float moveAway;
	public  bool detected=false;
	public bool dontMoveToInitialPos=false;
	/// <summary>
	/// Captured once in Start and reused after every release.
	/// </summary>
	Vector3 initialPosition;
	Vector2 offset;

	public bool dontDetectCollision =false;
	public GameObject detectCollisionWithThisObject;
	public string messageNameOnCollision;

	public ParticleSystem particle;
	public AudioSource particleSound;

	public bool isColide=false;

	public bool SendMessageOnMouseUp;
	public bool SendMessageOnMouseDown;
	public GameObject targetMouseUpDown;
	public string messageNameUp;
	public string messageNameDown;
	public Vector3 mouseUpPos;
	// Use this for initialization
	void Start ()
	{
		initialPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Utility.isTouched ()) {

			if (Utility.getTouched_Phase2D (0) == TouchPhase.Began) {

				// Grabs only when this collider is the one OverlapPoint returns at the touch, so
				// another collider there can block the grab.
				if (GetComponent<Collider2D> () == Physics2D.OverlapPoint (Utility.getPositionVector2 ())) {
					offset = new Vector2 (gameObject.transform.position.x - Utility.getPositionVector2 ().x,
					                      gameObject.transform.position.y + moveAway - Utility.getPositionVector2 ().y);
					detected = true;
					SendMessageOnDown ();
					if (particle != null) {
						particle.Play ();
						if(particleSound!=null)
						{
							particleSound.Play();
						}
	
					}
				}
			}

			if (detected == true) {
				gameObject.transform.position = new Vector3 (Utility.getPositionVector2 ().x + offset.x,
				                                          Utility.getPositionVector2 ().y + offset.y,
				                                          transform.position.z);
				if (dontDetectCollision == false) {
					// Uses axis-aligned bounds rather than exact shapes; the first overlap ends
					// the drag, so the target is messaged once per drag.
					if (detectCollisionWithThisObject.GetComponent<Collider2D> ().bounds.Intersects (gameObject.GetComponent<Collider2D> ().bounds)) {
						detected = false;
						isColide = true;
						detectCollisionWithThisObject.SendMessage (messageNameOnCollision);

					}
				}
			}

			// Release applies only after a drag or a target hit; both cases send the up message,
			// stop the effects and snap back unless disabled.
			if (Utility.getTouched_Phase2D (0) == TouchPhase.Ended && (detected || isColide)) {
				SendMessageOnUp ();
				if (particle != null) {
					particle.Stop ();

					if(particleSound!=null)
					{
						particleSound.Stop();
					}

				}

				if (isColide == true) {
					if (dontMoveToInitialPos == false) {
						gameObject.transform.position = initialPosition;
					}
					detected = false;
					isColide = false;

				} else {
					if (dontMoveToInitialPos == false) {
						gameObject.transform.position = initialPosition;
					}
					detected = false;
				}
			}
		}
	}

	void SendMessageOnUp ()
	{
		if (SendMessageOnMouseUp) {
			targetMouseUpDown.SendMessage (messageNameUp);
		}
	}

	void SendMessageOnDown ()
	{
		if (SendMessageOnMouseDown) {
			targetMouseUpDown.SendMessage (messageNameDown);
		}
	}

	void SetThisPosition ()
	{
		gameObject.transform.position = mouseUpPos;
	}
}
