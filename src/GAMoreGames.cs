/*
 * Logs a "MoreGames" analytics event labelled with callName. It goes through the GoogleAnalyticsV4
 * component on the object named "GAv4", which is found once at start.
 */
using UnityEngine;

public class GAMoreGames : MonoBehaviour
{

    GoogleAnalyticsV4 obj;
    public string callName;
    // Use this for initialization
    void Start()
    {
        obj = GameObject.Find("GAv4").GetComponent<GoogleAnalyticsV4>();
    }


    public void OnClickedShowLog()
    {
        obj.LogEvent("MoreGames", callName, "MainMenu", 3);
    }

}
