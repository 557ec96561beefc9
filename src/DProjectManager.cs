/// <summary>
/// What the mini-game gate carries between scenes: the scene to load after it, the gate itself,
/// whether it opens on the replay dialog, and the score the mini-game asks for.
/// </summary>
public class DProjectManager
{
    public static string loadSceneName;
    public static MiniGame miniGame;
    public static bool isReplay;
    public static int requiredScore;
}
