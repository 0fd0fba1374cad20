using UnityEngine;

/// <summary>
/// this code handles the logic for gcImage scene
/// </summary>
public class gcImage : MonoBehaviour
{
    GUITexture loadingText;
    public GameObject flashing_Label;
    public float interval;
    GUITexture loadTexture;
    GUITexture title;

    // Use this for initialization
    void Start()
    {
        loadTexture = GameObject.Find("Loading").guiTexture;
        loadTexture.pixelInset = new Rect(0, 0,   Screen.width,  Screen.height);

        loadingText = GameObject.Find("LoadingText").guiTexture;
        loadingText.pixelInset = new Rect(0, Screen.height / 50, Screen.width / 3, Screen.height / 15);

        InvokeRepeating("FlashLoadingLabel", interval, interval);
    }

    /// <summary>
    /// Each call toggles visibility; Start repeats it every interval seconds, so the label blinks.
    /// </summary>
    void FlashLoadingLabel()
    {
        if (flashing_Label.activeSelf)
        {
            flashing_Label.SetActive(false);
        }
        else
        {
            flashing_Label.SetActive(true);
        }

    }

}
