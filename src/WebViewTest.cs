using UnityEngine;

public class WebViewTest : MonoBehaviour
{
    /// <summary>
    /// True while the more-games view is open; clicks on the screens behind it are ignored then.
    /// </summary>
    public static bool ismoreGamesShowing = false;
}
