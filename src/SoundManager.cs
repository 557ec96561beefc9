/*
 * Maps SoundName ids to AudioSources set in the inspector. It registers as ProjectManager.MFX in
 * Start so the static helpers can reach it. Play and Stop act on the entry with the matching id;
 * unknown ids and entries without a source are ignored.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SoundClass
{
    public AudioSource soundClip;
    public SoundName id;
}
public class SoundManager : MonoBehaviour
{

    public List<SoundClass> soundList = new List<SoundClass>();
    // Use this for initialization
    void Start()
    {
        ProjectManager.MFX = this;
    }
    public void Play(SoundName nameOfSound, bool loop = false)
    {
        Debug.Log("NameOfSound" + nameOfSound);
        // List.Find returns the first match, so only the first entry with a given id ever plays.
        SoundClass temp = soundList.Find(x => x.id == nameOfSound);
        if (temp != null)
        {
            if (temp.soundClip != null)
            {
                // loop is set on every play, so a sound last played looping goes back to one-shot
                // when played with the default.
                temp.soundClip.loop = loop;
                temp.soundClip.Play();

            }
        }
    }
    public void Stop(SoundName nameOfSound)
    {
        SoundClass temp = soundList.Find(x => x.id == nameOfSound);
        if (temp != null)
        {
            if (temp.soundClip != null)
            {
                temp.soundClip.Stop();
            }
        }
    }
    public void StopAll()
    {
        foreach (SoundClass a in soundList)
        {

            if (a.soundClip != null)
                a.soundClip.Stop();

        }

    }
}
