/*
 * Hooks that reset Animator integer parameters to 0, or hide the idle object and set the
 * character's State parameter to triggerValue.
 */
using UnityEngine;

public class CharacterAnimationController : MonoBehaviour {

    public int triggerValue;
    public GameObject Character;
    public GameObject Idel;

    void AnimationValueToDefault()
    {
        GetComponent<Animator>().SetInteger("State", 0);
    }
    void MakeupScoller()
    {
      GetComponent<Animator>().SetInteger("MakeupScoller", 0);
    }
    void CharacterAnimation()
    {
        Idel.SetActive(false);
        Character.GetComponent<Animator>().SetInteger("State", triggerValue);
        
    }

 
}
