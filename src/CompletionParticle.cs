/*
 * Registers itself as ProjectManager.complParticle and survives scene loads, so any scene can play
 * this particle effect, optionally after moving it to a given position. Wait shows the
 * treatmentCompleted banner, marks the return from gameplay, and then loads scene 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CompletionParticle : MonoBehaviour
{
    public GameObject treatmentCompleted;

    // Use this for initialization
    void Start()
    {
        ProjectManager.complParticle = this;
        // Keeping the object across scene loads keeps the static reference pointing at a live
        // object.
        DontDestroyOnLoad(gameObject);
    }
    public void PlayParticleAtPos(Vector2 pos)
    {
        transform.position = pos;
        PlayParticle();
    }

    public void PlayParticle()
    {

        Debug.LogError("particls plYED!");
        GetComponent<ParticleSystem>().Play();
    }
    /// <summary>
    /// With no banner assigned, the coroutine ends at once. Otherwise the flag is set after 0.5 s,
    /// and the banner hides and scene 2 loads 3 s later, 3.5 s in total.
    /// </summary>
    IEnumerator Wait()
    {
        if (treatmentCompleted != null)
        {
            SceneLoader.SceneCompletedUpdateSelectionScene();
            treatmentCompleted.SetActive(true);
            yield return new WaitForSeconds(0.5f);

            ProjectManager.isFromGamePlay = true;

            yield return new WaitForSeconds(3);
            treatmentCompleted.SetActive(false);
            SceneLoader.LoadScene(2);
        }
    }
}
