/*
 * Runs a 60-second tapping mini-game that shows one random controlOn object each second. Each time
 * one is shown, it checks whether both LeftCliked and RightClicked arrived since the previous
 * check. If so, it awards 10 points, flashes a dollar sign and an effect layer, and animates the
 * score bar. Update counts the timer down; at zero, a score under 100 calls GameOver, and
 * otherwise a medal value is saved and SceneCompleted runs. Score, time and the click flags are
 * static, so they are shared by all instances and keep their values until reset.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RandomPositionGenerate : MonoBehaviour
{
    public GameObject[] controlOn;
    int i;
    static int score = 0;
    static bool leftclik = true, rightclick;

    public Text ScoreText,TimerText;

    public GameObject ScoreBar,GameOverObject;


    int timer;
    static bool gameLose;

    public GameObject TimerBar;

    static float time = 60.0f;

    public GameObject SceneEnded;

    static bool timeUp=true;
    void RandomPositionGenerating()
    {

        // Random.Range with int bounds excludes the maximum, so i can be any index of controlOn.
        i = Random.Range(0, controlOn.Length);
        controlOn[i].SetActive(true);
        StartCoroutine(check());
        Invoke("OffControl", 1);

    }

    void ScoreBarStop()
    {
        ScoreBar.GetComponent<Animator>().enabled = false;
    }
    void DollarOff()
    {
        ProjectManager.StopSound(SoundName.coin);
        controlOn[i].transform.Find("dollor sign").gameObject.SetActive(false);
    }

    IEnumerator check()
    {
        // Both flags are cleared on either branch, so each one-second window needs a fresh left
        // and right click.
        if (leftclik == true && rightclick == true)
        {
            controlOn[i].transform.Find("dollor sign").gameObject.SetActive(true);
            ProjectManager.PlaySound(SoundName.coin, false, 0);
            Invoke("DollarOff", 0.5f);
            controlOn[i].transform.Find("Layer").gameObject.SetActive(true);
            ProjectManager.PlaySound(SoundName.shock, false, 0);
            ScoreBar.GetComponent<Animator>().enabled = true;
            score = score + 10;
            ScoreText.text= score + " / 100";
            leftclik = false;
            rightclick = false;
            Invoke("ScoreBarStop", 0.63f);
            
            yield return new WaitForSeconds(1.0f);


        }

        else
        {
            leftclik = false;
            rightclick = false;

        }
    }

    void OffControl()
    {
        ProjectManager.StopSound(SoundName.shock);
        controlOn[i].transform.Find("Layer").gameObject.SetActive(false);

        controlOn[i].SetActive(false);
        // OffControl and RandomPositionGenerating call each other through Invoke, which forms a
        // one-second show-and-hide loop.
        RandomPositionGenerating();

    }

    void Awake()
    {
        ProjectManager.PlaySound(SoundName.clockticking, false, 0);
        TimerBar.SetActive(true);
        RandomPositionGenerating();
    }

    void LeftCliked()
    {
        leftclik = true;
    }
    void RightClicked()
    {
        rightclick = true;
    }

    void GameOver()
    {
        score = 0;
        time = 60.0f;
        timeUp = true;
        gameObject.SetActive(false);
        GameOverObject.SetActive(true);
        timeUp = true;

    }

    void Update()
    {
        if (timeUp)
        {
            time -= Time.deltaTime;

            // The cast truncates, so 9.7 seconds shows as "09 Sec"; single digits get a leading
            // zero.
            timer = (int)time;

            if (timer >= 10)
            {
                TimerText.text = timer + " Sec";
            }
            else
            {
                TimerText.text = "0" + timer + " Sec";
            }


            if (timer == 0)
            {

                timeUp = false;
                if (score < 100)
                {
                    GameOver();
                }
                else
                {
                    // Medal values: above 150 gives 1, 101 to 150 gives 2, and exactly 100 gives
                    // 3; with 10-point steps, a score of 110 saves 2.
                    if (score > 150)
                    {
                        PlayerPrefs.SetInt("MedalRewarded", 1);
                    }
                    else if (score > 100)
                    {
                        PlayerPrefs.SetInt("MedalRewarded", 2);
                    }
                    else
                    {
                        PlayerPrefs.SetInt("MedalRewarded", 3);
                    }

                    SceneCompleted();
                }

            }
        }
    }

    void SceneCompleted()
    {
        score = 0;
        time = 60.0f;
        timeUp = true;

        if (SceneEnded != null)
        {
            timeUp = true;
            SceneEnded.SetActive(true);
        }
        
        gameObject.SetActive(false);
    }
}
