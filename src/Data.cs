using UnityEngine;

public class Data
{
    /// <summary>
    /// The premium pack opens every scene: each lock is stored as "None", as SceneLoader.UpdateLocks
    /// does one lock at a time, and Locker reads it.
    /// </summary>
    public static void PremiumPurchased()
    {
        foreach (LockID lockID in System.Enum.GetValues(typeof(LockID)))
        {
            PlayerPrefs.SetString(lockID.ToString(), LockID.None.ToString());
        }
        PlayerPrefs.Save();
    }
}
