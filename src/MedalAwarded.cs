/*
 * Activates the child named by the stored MedalRewarded number, and MedalToActivateInNeck
 * activates array entry number minus one.
 */
using UnityEngine;

public class MedalAwarded : MonoBehaviour 
{		
	void  Awake ()
	{
	(transform.Find(PlayerPrefs.GetInt("MedalRewarded").ToString())).gameObject.SetActive(true);
	}
	
	
	void  MedalToActivateInNeck ()
	{
		MedalToActivate[PlayerPrefs.GetInt("MedalRewarded")-1].SetActive(true);
	}
	
	public GameObject[] MedalToActivate;
}
