/*
 * Forces a 16:9 camera aspect and repeats the logo sound. Play shows the completion particle and
 * loads scene 2 one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainMenuButtons : MonoBehaviour
{
    void Start()
    {
        Camera.main.aspect = 1.77777778f;
        StartCoroutine(Wait());
    }
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(2);


        ProjectManager.PlaySound(SoundName.logo);
        yield return new WaitForSeconds(10);
        // The coroutine restarts itself, so each cycle takes 12 s and the logo sound plays at 2,
        // 14, 26 s and so on.
        StartCoroutine(Wait());
    }

    public void Play()
    {
        // Needs CompletionParticle.Start to have already set complParticle.
        ProjectManager.complParticle.PlayParticle();
        StartCoroutine(WaitAndLoad());
    }
    IEnumerator WaitAndLoad()
    {
        yield return new WaitForSeconds(1);
        SceneLoader.LoadScene(2);
    }

    public void PrivacyPolicy()
    {
        Application.OpenURL("https://studio.example/privacy-policy");
    }

    void GoingToStore()
    {
        Application.OpenURL("market://details?id=com.example.iceskating.ballerina");
    }
}
