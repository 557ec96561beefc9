/*
 * Saves the chosen character index in PlayerPrefs, enables that character's Animator, and 2.5
 * seconds later swaps this object for the Selection object; on Awake it can instead show the child
 * named after the saved index.
 */
using UnityEngine;

public class CharacterSelection : MonoBehaviour {

    public GameObject Selection;

    int index1;

    [SerializeField]
    GameObject []Characters;

    public bool IsNotSelection = true;
	void Awake () 
    {
        if (IsNotSelection)
        {
            if (PlayerPrefs.GetInt("CharacterValue") != 0)
            {
                if (gameObject.transform.FindChild("" + PlayerPrefs.GetInt("CharacterValue")) != null)
                    gameObject.transform.FindChild("" + PlayerPrefs.GetInt("CharacterValue")).gameObject.SetActive(true);
            }
        }
    }






    void CharcterSelectionValue(int index)
    {
        PlayerPrefs.SetInt("CharacterValue", index);
      

        index1 = index;
        Invoke("AnimationOfCharacter", 0f);
    }

    
    void SelectionScene()
    {

        Selection.SetActive(true);
        gameObject.SetActive(false);
    }


    void AnimationOfCharacter()
    {
        // Indices are 1-based: index 1 animates Characters[0], and Awake treats 0 as no saved
        // choice.
        Characters[index1 -1].GetComponent<Animator>().enabled = true;
        Invoke("SelectionScene", 2.5f);
    }
}
