/// <summary>
/// Set while a dialogue is open, so the back key leaves the main menu's dialogs alone.
/// </summary>
public class AppController
{
    public static bool isDialogue;
}
