/// <summary>
/// The mini-games' scores and end flags, reset by MiniGame on Start.
/// </summary>
public class CCAppController
{
    public static int Fscore;
    public static int Cscore;
    public static bool Ftimeover;
    public static bool Ctimeover;
    public static bool Cbombing;
    public static bool gameOver;
}
