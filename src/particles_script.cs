/*
 * Keeps a persistent list of particle prefabs keyed by Particle_name and spawns, stops or returns
 * them by key; Awake also sets the main camera's aspect ratio to a fixed value.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class particleclass
{
    public ParticleSystem particles;
    public Particle_name id;
}



public class particles_script : MonoBehaviour 
{
   
	// Use this for initialization
    [SerializeField]
	List < particleclass >  particle;


    void Awake()
    {
        Camera.main.aspect = .5625f;
        DontDestroyOnLoad(gameObject);
    }

	//PLAY PARTICLE EFFCTS

	public void Play(Particle_name n)
	{
		// List.Find returns null when no entry matches the id, so each requested id needs an entry
		// in the list.
		particleclass p= particle.Find(s =>s.id == n);
        Instantiate(p.particles ,Vector3.zero, p.particles.transform.rotation);// instantiate a sinle iter create particle object
	}
    public GameObject ParticleRef(Particle_name n)
    {
        particleclass p = particle.Find(s => s.id == n);
       return p.particles.transform.gameObject;
    }

	//STOP PARITCLE EFFECT
	public void Stop(Particle_name n)
	{
		particleclass p= particle.Find(s =>s.id == n);
		// Stop acts on the listed particle system itself, not on the copies that Play creates.
		p.particles.Stop();
	}
    public void PlayParticleAtPos(Vector2 pos,Particle_name n)
    {
        Vector3 vec = new Vector3(pos.x, pos.y, 0);
        particleclass p = particle.Find(s => s.id == n);
        Instantiate(p.particles, vec, p.particles.transform.rotation);
    }
}
