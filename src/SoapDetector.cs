/*
 * Reacts to 3D collisions from named objects to run one step of a sequence. Soap and Mask_Brush
 * hits fade itemAssistance in and faceItem out, Shower and Mask_Wiping_Cloth hits fade
 * itemAssistance out, Tool hits destroy it and count, and picker-open hits walk through timed
 * stages. Completing a step activates NextPacket, deactivates CurrentPacket and plays the shared
 * ToolSound. Opacity, picker stage and tool count are static, so every instance shares them.
 */
using UnityEngine;
using System.Collections;

public class SoapDetector : MonoBehaviour
{

	public GameObject itemAssistance;
	public GameObject Particale;
	public GameObject faceItem;

	public GameObject NextPacket;
	public GameObject CurrentPacket;
	public GameObject IndicatorNext;
	private float r;

	private float g;

	private float b;

	/// <summary>
	/// Step used for fading both ways; with 0.2, going from 0 to 1 takes five hits.
	/// </summary>
	public float alphaIncreaseBy = 0.2f;
	private static int i = 0;
	/// <summary>
	/// Static, so Tool hits on all instances add up, and the third one completes the step.
	/// </summary>
	private static int count;

	public AudioSource sound;


	void Start ()
	{
		// A scene loaded again starts the picker stages and the tool count afresh.
		i = 0;
		count = 0;

		// Without itemAssistance, the tint stays black and the shared alpha keeps its last value.
		if (itemAssistance != null) {

			alpha = itemAssistance.GetComponent <SpriteRenderer> ().color.a;
			r = itemAssistance.GetComponent<SpriteRenderer> ().color.r;
			g = itemAssistance.GetComponent<SpriteRenderer> ().color.g;
			b = itemAssistance.GetComponent<SpriteRenderer> ().color.b;
		}

	}

	/// <summary>
	/// Each Start that has an itemAssistance overwrites this shared value, so the last instance to
	/// start sets it.
	/// </summary>
	private static float alpha = 0;

	

	void OnCollisionEnter (Collision col)
	{

		if (col.gameObject.name == "Soap") {
			// The completion check below runs in the same hit, so the hit that lifts alpha to 1
			// also completes the step; faceItem gets 1 - alpha, so 0.6 leaves the face at 0.4.
			if (alpha != 1) {


				sound.Play ();
				alpha += alphaIncreaseBy;
				itemAssistance.GetComponent <SpriteRenderer> ().color = new Color (r, g, b, alpha);
				faceItem.GetComponent<SpriteRenderer> ().color = new Color (r, g, b, 1.0F - alpha);
			}
			// Advances once alpha reaches 1: shows the next step and hides this one.
			if (alpha >= 1) {

				if (IndicatorNext != null) {
					IndicatorNext.SetActive (true);
				}
				NextPacket.SetActive (true);
				CurrentPacket.SetActive (false);
				GameObject.Find ("ToolSound").GetComponent<AudioSource> ().Play ();
				sound.Stop ();
			}
		}

		if (col.gameObject.name == "Shower") {
			// Completion needs alpha below 0, so starting from 1 with the 0.2 step it takes five
			// or six hits, with float rounding near zero deciding which.
			if (alpha >= 0) {
				alpha -= alphaIncreaseBy;
				itemAssistance.GetComponent <SpriteRenderer> ().color = new Color (r, g, b, alpha);
			}
			if (alpha < 0) {
				CurrentPacket.SetActive (false);
				NextPacket.SetActive (true);
				if (IndicatorNext != null) {
					IndicatorNext.SetActive (true);
				}
				GameObject.Find ("ToolSound").GetComponent<AudioSource> ().Play ();
				sound.Stop ();
			}
		}
		if (col.gameObject.name == "Tool") {
			// The collider is disabled first, which limits each detector to one Tool hit.
			if (alpha != 0) {
				gameObject.GetComponent<BoxCollider> ().enabled = false;
				sound.Play ();
				Destroy (itemAssistance);
				count++;
				if (count == 3) {
					NextPacket.SetActive (true);

					if (IndicatorNext != null) {
						IndicatorNext.SetActive (true);
					}
					CurrentPacket.SetActive (false);
					GameObject.Find ("ToolSound").GetComponent<AudioSource> ().Play ();
					sound.Stop ();
				}
			}
		}




		// Works like Soap, but completion also hides the mask-bowl sprite.
		if (col.gameObject.name == "Mask_Brush") {
			if (alpha != 1) {
				
				sound.Play ();
				alpha += alphaIncreaseBy;
				itemAssistance.GetComponent <SpriteRenderer> ().color = new Color (r, g, b, alpha);
				faceItem.GetComponent<SpriteRenderer> ().color = new Color (r, g, b, 1.0F - alpha);
			}
			if (alpha >= 1) {
				
				GameObject.Find ("mask-bowl").GetComponent<SpriteRenderer> ().enabled = false;


				NextPacket.SetActive (true);

				if (IndicatorNext != null) {
					IndicatorNext.SetActive (true);
				}
				CurrentPacket.SetActive (false);
				GameObject.Find ("ToolSound").GetComponent<AudioSource> ().Play ();
				sound.Stop ();
			}
		}

		if (col.gameObject.name == "Mask_Wiping_Cloth") {
			if (alpha >= 0) {
				sound.Play ();
				alpha -= alphaIncreaseBy;
				itemAssistance.GetComponent <SpriteRenderer> ().color = new Color (r, g, b, alpha);
			}
			if (alpha < 0) {
				NextPacket.SetActive (true);
				CurrentPacket.SetActive (false);
				// Resets the shared alpha to 1, so the fade-in guards (alpha != 1) skip fading until
				// alpha is set again.
				alpha = 1;
				GameObject.Find ("ToolSound").GetComponent<AudioSource> ().Play ();
				sound.Stop ();
			}
		}

		// The ifs aren't chained, but i changes only in Picker_Dely after its delay, and
		// picker-open's collider stays off until then, so each hit runs at most one stage.
		if (col.gameObject.name == "picker-open") {
			// Stages 0 to 2 each enable the collider of the matching picker-close, then move and
			// hide HintObject.
			if (i == 0) {
				sound.Play ();
				itemAssistance.GetComponent<SpriteRenderer> ().enabled = true;
				itemAssistance.GetComponent<Animator> ().enabled = true;
				GameObject.Find ("picker-open").GetComponent<SpriteRenderer> ().enabled = false;
				GameObject.Find ("picker-open").GetComponent<BoxCollider> ().enabled = false;
				faceItem.GetComponent<Animator> ().enabled = true;
				GameObject.Find ("picker-close (1)").GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("HintObject").GetComponent<Transform>().position = new Vector3(-1.96f, 1.61f,-0.02f);
				GameObject.Find ("HintObject").SetActive (false);
				StartCoroutine (Picker_Dely ());


			}			
			if (i == 1) {
				sound.Play ();
				itemAssistance.GetComponent<SpriteRenderer> ().enabled = true;
				itemAssistance.GetComponent<Animator> ().enabled = true;
				GameObject.Find ("picker-open").GetComponent<SpriteRenderer> ().enabled = false;
				GameObject.Find ("picker-open").GetComponent<BoxCollider> ().enabled = false;
				faceItem.GetComponent<Animator> ().enabled = true;
				GameObject.Find ("picker-close (2)").GetComponent<BoxCollider> ().enabled = true;

				GameObject.Find ("HintObject").GetComponent<Transform>().position = new Vector3(0.25f, 1.58f,0.0f);
				GameObject.Find ("HintObject").SetActive (false);
				StartCoroutine (Picker_Dely ());
			}
			if (i == 2) {
				sound.Play ();
				itemAssistance.GetComponent<SpriteRenderer> ().enabled = true;
				itemAssistance.GetComponent<Animator> ().enabled = true;
				GameObject.Find ("picker-open").GetComponent<SpriteRenderer> ().enabled = false;
				GameObject.Find ("picker-open").GetComponent<BoxCollider> ().enabled = false;
				faceItem.GetComponent<Animator> ().enabled = true;
				GameObject.Find ("picker-close (3)").GetComponent<BoxCollider> ().enabled = true;

				GameObject.Find ("HintObject").GetComponent<Transform>().position = new Vector3(0.25f, 1.58f,0.0f);
				GameObject.Find ("HintObject").SetActive (false);
				StartCoroutine (Picker_Dely ());
			}
			// The last stage doesn't advance i; the step completes through Next_Packet_Dely
			// instead.
			if (i == 3) {
				sound.Play ();
				itemAssistance.GetComponent<SpriteRenderer> ().enabled = true;
				itemAssistance.GetComponent<Animator> ().enabled = true;
				GameObject.Find ("picker-open").GetComponent<SpriteRenderer> ().enabled = false;
				GameObject.Find ("picker-open").GetComponent<BoxCollider> ().enabled = false;
				faceItem.GetComponent<Animator> ().enabled = true;
				StartCoroutine (Next_Packet_Dely ());

			}
		}



	}

	/// <summary>
	/// Waits 2 seconds of scaled time. Because it is a coroutine of this component, it stops if the
	/// object is deactivated or destroyed first.
	/// </summary>
	IEnumerator Picker_Dely ()
	{
		yield return new WaitForSeconds (2);
		GameObject.Find ("picker-open").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("picker-open").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("ToolSound").GetComponent<AudioSource> ().Play ();
		i++;

	}

	/// <summary>
	/// Completes the step after 1.5 seconds, without touching IndicatorNext.
	/// </summary>
	IEnumerator Next_Packet_Dely ()
	{
		yield return new WaitForSeconds (1.5f);
		NextPacket.SetActive (true);
		CurrentPacket.SetActive (false);
		GameObject.Find ("ToolSound").GetComponent<AudioSource> ().Play ();

	}
}
