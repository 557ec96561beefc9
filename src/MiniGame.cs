/*
 * Runs the mini-game menu for the current DProjectManager scene. Start resets the shared
 * CCAppController score and timeover flags and registers this instance in
 * DProjectManager.miniGame. It then opens either the replay dialog or, for two scenes, a
 * three-video unlock countdown. Each rewarded video lowers the static replayTextCount. The last
 * one stores the scene's Completed flag and reloads the scene.
 */
using UnityEngine;

public class MiniGame : MonoBehaviour 
{

	public GameObject miniGame;
	public GameObject gamePlayDialog;
	public GameObject gameReplayDialog;
	public bool setTargetScore ;
	public int targetScore = 500;
	
	public GameObject replayText;
	public GameObject replayTextTimes;
	
	public GameObject score300;
	public GameObject playGame;
	/// <summary>
	/// Static, so it survives scene reloads; its value is the name of the countdown object to show
	/// ("3", "2", "1"), and -1 means no countdown.
	/// </summary>
	public static int replayTextCount = -1;
	public GameObject miniGameTapOddOne;
	
	    void  Start ()
	    {
		    CCAppController.Fscore = 0;
		    CCAppController.Ftimeover = false;
		    CCAppController.Cscore = 0;
		    CCAppController.Ctimeover = false;
		    CCAppController.Cbombing = false;
		    CCAppController.gameOver = false;
			DProjectManager.miniGame = this;
		// The replay request is cleared here, so the next Start of this scene does not open the
		// replay dialog again.
		if(DProjectManager.isReplay)
		{
		DProjectManager.isReplay = false;
			Replay();
		}
		else if(DProjectManager.loadSceneName == "GymnasticPractice" || DProjectManager.loadSceneName == "MedalScene")
		{
			// Starts the unlock countdown at 3 and shows score300 in place of playGame.
			replayTextCount = 3;
			score300.SetActive(true);
			playGame.SetActive(false);
		}
		else
		{
			replayTextCount = -1;
		}
		// The required score is overridden only when setTargetScore is on; otherwise
		// DProjectManager keeps its value.
		if (setTargetScore) 
			DProjectManager.requiredScore = targetScore;
	
	}
	        void  Update ()
	    {
	    }
	
	public void StartMiniGame()
	{
		// NailArt and DressUp show the tap-odd-one game instead of miniGame.
		if(DProjectManager.loadSceneName == "NailArt" || DProjectManager.loadSceneName == "DressUp" )
		miniGameTapOddOne.SetActive(true);
		else 
		{
		miniGame.SetActive(true);
		}
		gamePlayDialog.SetActive(false);
		gameReplayDialog.SetActive(false);
	}
	
	public void  Replay ()
	{
	miniGame.SetActive(false);
	miniGameTapOddOne.SetActive(false);
		gamePlayDialog.SetActive(false);
		gameReplayDialog.SetActive(true);
		CheckVid();
	}
	
	void CheckVid()
	{
		// A stored 0 under the scene's name with "Completed" means the replay is not yet unlocked.
		if(PlayerPrefs.GetInt(DProjectManager.loadSceneName + "Completed") == 0 && DProjectManager.loadSceneName == "GymnasticPractice")
		{
			replayText.SetActive(false);
			replayTextTimes.SetActive(true);
			// A count of 0 restarts the countdown at 3.
			if(replayTextCount == 0)
			{
			replayTextCount = 3;
			}
			// GameObject.Find returns only active objects, so the image is enabled only if that
			// object is active.
			if(GameObject.Find("" + replayTextCount)!= null)
			{
			GameObject.Find( "" + replayTextCount).GetComponent<UnityEngine.UI.Image>().enabled = true;
			}
		}
		if(PlayerPrefs.GetInt(DProjectManager.loadSceneName + "Completed") == 0 && DProjectManager.loadSceneName == "MedalScene")
		{
			replayText.SetActive(false);
			replayTextTimes.SetActive(true);
			if(replayTextCount == 0)
			{
			replayTextCount = 3;
			}
			if(GameObject.Find("" + replayTextCount)!= null)
			{
			GameObject.Find( "" + replayTextCount).GetComponent<UnityEngine.UI.Image>().enabled = true;
			}
		}
	}
	
	
	public void WatchVideoCaller()
	{
		if(GameObject.Find ("WatchVideoHandler") != null)
		{
		// The name goes under the ObjectToFind key before ShowRewardedAd is sent to the handler's
		// WatchVieo component.
		PlayerPrefs.SetString("ObjectToFind", gameObject.name);
		GameObject.Find ("WatchVideoHandler").GetComponent<WatchVieo>().SendMessage("ShowRewardedAd");
		}
	
	}
	
	
	public void VideoWatched()
	{
		
		// At 3, object "3" is hidden, the count drops to 2 and image "2" is shown; at 2, the same
		// happens for "1".
		if(replayTextCount == 3 || replayTextCount == 2  )
		{
		if(GameObject.Find("" + replayTextCount)!= null)
		GameObject.Find( "" + replayTextCount).SetActive(false);
		replayTextCount--;
		if(GameObject.Find("" + replayTextCount)!= null)
		{
		GameObject.Find( "" + replayTextCount).GetComponent<UnityEngine.UI.Image>().enabled =true;
		}
		}
		else
		{
		// The third video (count 1) stores the unlock under the scene's name with "Completed".
		if(replayTextCount == 1)
		{
		replayTextCount--;
		PlayerPrefs.SetInt(DProjectManager.loadSceneName + "Completed", 1);
		}
		// Any other count, including -1, reloads the current scene.
		Application.LoadLevel(DProjectManager.loadSceneName);
		Debug.LogError("VideoWatched");
		}
	}
	
	public void SceneSelection()
	{
	// Only the current scene's WatchVieo status is reset before build index 2 is loaded.
	if(DProjectManager.loadSceneName == "NailArt")
	{
	WatchVieo.miniGameStatus = 0;
	}	
	if(DProjectManager.loadSceneName == "DressUp")
	{
	WatchVieo.miniGameStatus1 = 0;
	}	
	if(DProjectManager.loadSceneName == "GymnasticPractice")
	{
	WatchVieo.miniGameStatus2 = 0;
	}
	if(DProjectManager.loadSceneName == "MedalScene")
	{
	WatchVieo.miniGameStatus3 = 0;
	}
		ProjectManager.isFromGamePlay = true;
	Application.LoadLevel(2);
	}
}
