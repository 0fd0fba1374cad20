using UnityEngine;

/// <summary>
/// Game-wide settings of a scene: the interstitial shown between pages and the more-games page.
/// </summary>
public class gameConfigs : MonoBehaviour
{
    public static gameConfigs mee;
    public const string NoAdsDone = "NoAdsDone";
    public const string LEVELCOMPLETE_page = "LEVELCOMPLETE_page";
    public string moreGamesUrl;

    void Start()
    {
        mee = this;
    }

    /// <summary>
    /// Shows the page's interstitial, unless the no-ads product was bought.
    /// </summary>
    public void runActions(string page)
    {
        if (PlayerPrefs.GetString(NoAdsDone) != "true")
        {
            AdNetwork.ShowInterstitial(page);
        }
    }

    public static void moreGames()
    {
        Application.OpenURL(mee.moreGamesUrl);
    }
}
