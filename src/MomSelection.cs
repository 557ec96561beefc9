using UnityEngine;

/// <summary>
/// Any choice goes to scene 3; the index is not used.
/// </summary>
public class MomSelection : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }
    public void MomSelected(int momIndex)
    {
        // The same scene loads for every index.
        SceneLoader.LoadScene(3);
    }
}
