/*
 * Registers as ProjectManager.packetParticle. Playing it moves it under the object named "Main
 * Camera" so the effects follow the camera, then starts every listed system.
 */
using UnityEngine;
public class Packet_Particle : MonoBehaviour
{
    public ParticleSystem[] particles;
    // Use this for initialization
    void Start()
    {
        ProjectManager.packetParticle = this;
    }

    public void PlayParticle()
    {
        Debug.Log("PlayParticle");
        gameObject.transform.SetParent(GameObject.Find("Main Camera").transform);
        foreach (ParticleSystem system in particles)
        {
            system.Play();
        }
    }

}
