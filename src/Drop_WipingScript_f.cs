/*
 * Counts collisions of a wiping cloth with drop objects. On the third hit, after half a second, it
 * swaps CurrentPacket for NextPacket, plays the tool sound, and hides the sprites and stops the
 * animations of all seven drops.
 */
using UnityEngine;
using System.Collections;

public class Drop_WipingScript_f : MonoBehaviour {

    public GameObject NextPacket;
	public GameObject CurrentPacket;
	public GameObject drop1;
	public GameObject drop2;
	public GameObject drop3;
	public GameObject drop4;
	public GameObject drop5;
	public GameObject drop6;
	public GameObject drop7;
    
  
	public float alphaIncreaseBy = 0.2f; 
	/// <summary>
	/// Static fields are shared by all drops; Start resets the wipe count, so a scene loaded again
	/// counts afresh.
	/// </summary>
	private static float alpha;
	float r;           
    float g;       
    float b;      
	/// <summary>
	/// Static, so hits on any drop carrying this script add to one shared count. Three hits in
	/// total, not three per drop, finish the step.
	/// </summary>
	private static int i=0;

	// Use this for initialization
	void Start () 
    {
	   i = 0;
	}

    /// <summary>
    /// This 3D physics callback fires only for 3D collisions, never for 2D ones.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name == "Drop_Wiping_Cloth") 
            
        {
            i++;
            GetComponent<AudioSource>().Play();

            // The test is exact equality, so hits after the third still count and play the sound
            // but never restart the coroutine.
            if(i==3)
		    {		
                StartCoroutine(Picker_Dely());		   
		    }
	    }
    }

    IEnumerator Picker_Dely()
	{
        Debug.Log("helloooooooo");
		yield return new WaitForSeconds(0.5f);
     
		NextPacket.SetActive(true);
		CurrentPacket.SetActive(false);
        GameObject.Find("ToolSound").GetComponent<AudioSource>().Play();
    	drop1.GetComponent<SpriteRenderer>().enabled = false;
		drop1.GetComponent<Animator>().enabled=false;
        drop2.GetComponent<SpriteRenderer>().enabled = false;
		drop2.GetComponent<Animator>().enabled=false;
        drop3.GetComponent<SpriteRenderer>().enabled = false;
		drop3.GetComponent<Animator>().enabled=false;
        drop4.GetComponent<SpriteRenderer>().enabled = false;
		drop4.GetComponent<Animator>().enabled=false;
        drop5.GetComponent<SpriteRenderer>().enabled = false;
		drop5.GetComponent<Animator>().enabled=false;
        drop6.GetComponent<SpriteRenderer>().enabled = false;
		drop6.GetComponent<Animator>().enabled=false;
        drop7.GetComponent<SpriteRenderer>().enabled = false;
		drop7.GetComponent<Animator>().enabled=false;
        

	}
}
