/*
 * A static hub shared by all scenes. Components register themselves here in their Start
 * (SoundManager, CompletionParticle, Packet_Particle) so others can reach them. It also holds
 * flags, plus helpers that play sounds or toggle a component on a GameObject only when that
 * component is present. Static fields keep their values across scene loads for the app's lifetime.
 */
using UnityEngine;

public class ProjectManager {


    public static int characterIndex = 1;
    public static bool collided = false;
    public static bool isFromGamePlayForScene = false, isFromGamePlay = false;
    public static bool BackButton = false;
    public static int itemIndex;


    public static bool wiresClickable;
    /// <summary>
    /// These stay null until the matching component's Start runs.
    /// </summary>
    public static SceneLoader sceneLoader = null;
    public static SoundManager MFX = null;
    public static ActivateNextIcon activateNextIcon = null;
    public static CompletionParticle complParticle = null;
    public static Packet_Particle packetParticle = null;
    public static bottleDraging drag = null;
    public static ActiveThisInScene activeInScene = null;




    /// <summary>
    /// complParticle must already be set by CompletionParticle.Start, or this call throws a
    /// NullReferenceException.
    /// </summary>
    public static void CompleteParticles()
    {
        complParticle.PlayParticle();
    }


    /// <summary>
    /// Does nothing when no SoundManager has registered, so sounds requested before that are
    /// dropped.
    /// </summary>
    public static void PlaySound(SoundName nameOfSound, bool loop = false, float delay = 0)
    {

        if (MFX != null)
        {
            MFX.Play(nameOfSound, loop);

        }
    }
    public static void StopSound(SoundName nameOfSound)
    {
        if (MFX != null)
        {
            MFX.Stop(nameOfSound);
        }
    }

    /// <summary>
    /// Switches off both the tk2dButton and the 3D BoxCollider, so the button neither reacts nor
    /// receives hits.
    /// </summary>
    public static void EnableDisableButtonFunctionality(GameObject obj, bool value)
    {
        if (obj != null)
        {
            if (obj.GetComponent<tk2dButton>() != null)
            {
                obj.GetComponent<tk2dButton>().enabled = value;
            }
        }
        EnableDisableBoxCollider(obj, value);
    }
    /// <summary>
    /// Toggles the bottleDraging script and the BoxCollider2D together; a null obj is ignored.
    /// </summary>
    public static void EnableDisableDrag(GameObject obj, bool value)
    {
        if (obj != null)
        {
            if (obj.GetComponent<bottleDraging>() != null)
            {
                obj.GetComponent<bottleDraging>().enabled = value;
            }
            EnableDisableBoxCollider2D(obj, value);
        }


    }
    /// <summary>
    /// Each helper checks for its component first, so an object lacking it is left as is; obj
    /// itself must not be null.
    /// </summary>
    public static void EnableDisableBoxCollider(GameObject obj, bool value)
    {
        if (obj.GetComponent<BoxCollider>() != null)
        {
            obj.GetComponent<BoxCollider>().enabled = value;
        }
    }
    public static void EnableDisableBoxCollider2D(GameObject obj, bool value)
    {
        if (obj.GetComponent<BoxCollider2D>() != null)
        {
            obj.GetComponent<BoxCollider2D>().enabled = value;
        }
    }

    public static void EnableDisableSpriteRenderer(GameObject obj, bool value)
    {
        if (obj.GetComponent<SpriteRenderer>() != null)
        {
            obj.GetComponent<SpriteRenderer>().enabled = value;
        }
    }

    public static void EnableDisableMeshRenderer(GameObject obj, bool value)
    {
        if (obj.GetComponent<MeshRenderer>() != null)
        {
            obj.GetComponent<MeshRenderer>().enabled = value;
        }
    }
    public static void EnableDisableAnimator(GameObject obj, bool value)
    {
        if (obj.GetComponent<Animator>() != null)
        {
            obj.GetComponent<Animator>().enabled = value;
        }
    }
    /// <summary>
    /// Any nonzero RemoveAds value counts as purchased; a missing key reads as 0, which means
    /// false.
    /// </summary>
    public static bool isRemoveAdsPurchased()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            return false;
        }
        return true;
    }

}
