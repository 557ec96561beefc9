/*
 * On Awake, shows scene selection instead of character selection when the static gameplay-return
 * flag is set, and clears the flag so the next load shows character selection.
 */
using UnityEngine;

public class CheckisFromGamePlay : MonoBehaviour {

    public GameObject CharacterSelection;
    public GameObject SceneSelection;

	void Awake () 
    {
	    if(ProjectManager.isFromGamePlayForScene)
	    {
	        SceneSelection.SetActive(true);
            CharacterSelection.SetActive(false);
	        ProjectManager.isFromGamePlayForScene = false;
	    }
        else
	    {
	        SceneSelection.SetActive(false);
            CharacterSelection.SetActive(true);
	    }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
