using UnityEngine;

public class GameConfigs2015
{
    /// <summary>
    /// Opens Facebook's share page for the game's Google Play page.
    /// </summary>
    public static void shareNew()
    {
        string storePage = "https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier;
        Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + System.Uri.EscapeDataString(storePage));
    }
}
