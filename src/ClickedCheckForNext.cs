/*
 * Marks 1-based items as clicked in a static array, which each Awake replaces for all instances,
 * and shows NextIcon once every slot is marked.
 */
using UnityEngine;

public class ClickedCheckForNext : MonoBehaviour {

	public GameObject NextIcon;

	private static int[] NumberofclickAble;

	public int numberOfItems;

	// Use this for initialization
	void Awake () {

		NumberofclickAble = new int[numberOfItems];
	
	}
	

	void Check (int ItemNumber) {
	
		NumberofclickAble[ItemNumber - 1] = 1;
	
		for(int i=0; i<NumberofclickAble.Length; i++)
		{
			if(NumberofclickAble[i] == 1)
			{
				if(i == NumberofclickAble.Length-1 && NextIcon != null)
				{
					NextIcon.SetActive(true);
				}
			}
			else
			{
				break;
			}
		}
	}
}
