/*
 * Handles a two-slice cucumber step and a steamer step through collisions. A static counter
 * requires the slice named "cucumber-use" before "cucumber-use (1)". Each slice hit hides that
 * slice, plays this object's sound and shows itemAssistance. After the second slice, a delayed
 * coroutine removes the cucumber packet and swaps CurrentPacket for NextPacket, and a steamer hit
 * starts a separate delayed coroutine that ends the scene.
 */
using UnityEngine;
using System.Collections;

public class CucumberScript_f : MonoBehaviour {

	public GameObject SteamerIndicator;
    public GameObject itemAssistance;
    public GameObject NextPacket;
	public GameObject CurrentPacket;
	public GameObject SceneEnded;
	/// <summary>
	/// Static, so the slice counter is shared by every instance; Start resets it, so a scene loaded
	/// again begins with the first slice.
	/// </summary>
	private static int i=0;

	void Start () 
    {
		i = 0;
	}
   
    void OnCollisionEnter2D(Collision2D col) 
    {  
        // Moving the counter from 0 to 1 also enables the second slice's collider. The next if
        // needs a different object name, so one collision never advances both slices.
        if (col.gameObject.name == "cucumber-use" && i==0) 
        {
            GetComponent<AudioSource>().Play();
            itemAssistance.GetComponent<SpriteRenderer>().enabled = true;
            itemAssistance.GetComponent<BoxCollider2D>().enabled = false;
            GameObject.Find("cucumber-use (1)(hintobject)").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("cucumber-use").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("cucumber-use").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.Find("cucumber-use (1)").GetComponent<BoxCollider2D>().enabled = true;
			i++;
        }


        if (col.gameObject.name == "cucumber-use (1)" && i==1) 
        {
            GetComponent<AudioSource>().Play();
            itemAssistance.GetComponent<SpriteRenderer>().enabled = true;
            itemAssistance.GetComponent<BoxCollider2D>().enabled = false;
			GameObject.Find("cucumber-use (1)").GetComponent<SpriteRenderer>().enabled = false;
			StartCoroutine(Picker_Dely());	
			i++;
        }

         // The counter does not gate this, so a steamer hit starts the ending delay whether or not
         // the slices are done.
         if (col.gameObject.name == "steamer")
            {    
                  StartCoroutine(Steamer_Dely());       
            }
    }

	IEnumerator Picker_Dely()
	{
		yield return new WaitForSeconds(2);
		
		Destroy(GameObject.Find("Packet_Cucumber"));

		if(SteamerIndicator!=null)
			SteamerIndicator.SetActive(true);
		NextPacket.SetActive(true);
		CurrentPacket.SetActive(false);
		GameObject.Find("ToolSound").GetComponent<AudioSource>().Play();
	}
    IEnumerator Steamer_Dely()
	 {
		yield return new WaitForSeconds(3);
		if(SceneEnded!=null)
			SceneEnded.SetActive(true);
		CurrentPacket.SetActive(false);
		GameObject.Find("FaceItems").SetActive(false);
		GameObject.Find("ToolSound").GetComponent<AudioSource>().Play();
	 }
}
