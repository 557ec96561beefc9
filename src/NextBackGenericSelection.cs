/*
 * Pages through items one at a time. The back button hides at the first item and the next button
 * at the last. Clicking an item either puts sprites[Index] on the object named toFindPlacedObject
 * or shows one hair object, and then sends a message to target. Place plays the packet particle,
 * marks the scene completed and closes the dialog without sending.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NextBackGenericSelection : MonoBehaviour {

    public GameObject[] items;

    public GameObject NextBtn;
    public GameObject BackBtn;
    public GameObject DialogBox;

    public bool onCloseSendMessage;
    public string message;
    public GameObject target;
    public Sprite[] sprites;
    public string messageOnItemClicked;
    public string toFindPlacedObject;
    public GameObject[] hairs;
	/// <summary>
	/// index starts at 1, so the first Next shows items[2] and the first Back shows items[0].
	/// </summary>
	int index=1;
	void Start()
	{
	
	}
	IEnumerator WaitVO()
	{
		yield return new WaitForSeconds(2);
		
		yield return new WaitForSeconds(10);
		StartCoroutine(WaitVO());
	} 
	
	void Place()
	{
		ProjectManager.packetParticle.PlayParticle();
		SceneLoader.SceneCompletedUpdateSelectionScene();
		SetAllFalsePlaced();
				// Cleared before CloseDialog so that closing after a placement doesn't send the
				// message.
				onCloseSendMessage=false;
        
        CloseDialog();

    }
    void CloseDialog()
    {
        DialogBox.SetActive(false);
        
        if (onCloseSendMessage)
        {
            target.SendMessage(message);
        }
    }
	void Next()
	{
		BackBtn.SetActive(true);
		index++;
		SetAllFalse();
		items[index].SetActive(true);
        
		// With 4 items, the next button hides when index reaches 3.
		if(index==items.Length-1)
		{
			NextBtn.SetActive(false);
		}
	}
	void Back()
	{
		NextBtn.SetActive(true);
		index--;
		SetAllFalse();
		items[index].SetActive(true);

        // Neither method checks bounds; the button hiding is what keeps index between 0 and
        // items.Length-1.
        if (index == 0)
		{
			BackBtn.SetActive(false); 
		}
	}
	void SetAllFalse()
	{
		foreach (GameObject child  in items)
		{
			child.SetActive(false);
		}
  	} 
	void SetAllFalsePlaced()
	{
        for (int i=0;i<5; i++)
        {
        }
  	}
	void SetAllFalsePlacedHairs()
	{
		foreach (GameObject child  in hairs)
		{
			child.SetActive(false);
		}
  	}
	
	void ItemClicked(int Index)
	{
		ProjectManager.packetParticle.PlayParticle();
		// The named object must exist and have a SpriteRenderer, and Index must fall within
		// sprites.
		GameObject.Find(toFindPlacedObject).GetComponent<SpriteRenderer>().sprite= sprites[Index];
		target.SendMessage(messageOnItemClicked);
	}
	
	void HairItemClicked(int Index)
	{
		ProjectManager.complParticle.PlayParticle();
		// All hairs are hidden first, so only the chosen one stays visible.
		SetAllFalsePlacedHairs();
		hairs[Index].SetActive(true);
		target.SendMessage(message);
	}
}
