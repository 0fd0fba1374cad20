/*
 * Plays a staggered reveal of up to five star GUITextures. On Start it looks up six scene objects
 * by exact name and rescales each pixelInset from a 1280 by 800 reference layout to the current
 * screen. It then reads showStar to decide how many stars fade in. The lookups must run before the
 * animation step, because SetEffect uses the fields they fill. showStar is read only once, inside
 * Start, so it must be set before Start runs; changing it later starts no new animation.
 */
using UnityEngine;

/// <summary>
/// This will take care of displaying stars as per the selection in level select scene
/// </summary>
public class StarController : MonoBehaviour
{
    /// <summary>
    /// Looked up and rescaled in GetGUITextures, but never animated here.
    /// </summary>
    GUITexture TEX_EMPTYSTAR;
    GUITexture TEX_STAR1, TEX_STAR2, TEX_STAR3, TEX_STAR4, TEX_STAR5;
    /// <summary>
    /// Reference resolution that scaledRect treats as 1:1, so sizes authored for 1280 by 800 pass
    /// through unchanged on a screen of exactly that size.
    /// </summary>
    private float customWidth = 1280f;
    private float customHeight = 800f;
    /// <summary>
    /// Number of stars to reveal. Only 1 to 5 match a case in SetEffect, so the default 0, or any
    /// other value, animates nothing.
    /// </summary>
    public int showStar = 0;

	void Start ()
    {
        // Must come before SetEffect, which dereferences the star fields this call assigns.
        GetGUITextures();
        SetEffect();
	}

    /// <summary>
    /// This code will allow us to scale
    /// gametetures at runtime
    /// </summary>
    /// <param name="x">
    /// A <see cref="System.Single"/>
    /// </param>
    /// <param name="y">
    /// A <see cref="System.Single"/>
    /// </param>
    /// <param name="width">
    /// A <see cref="System.Single"/>
    /// </param>
    /// <param name="height">
    /// A <see cref="System.Single"/>
    /// </param>
    /// <returns>
    /// A <see cref="Rect"/>
    /// </returns>
    private Rect scaledRect(float x, float y, float width, float height)
    {
        // Each axis is scaled on its own, so the rect's aspect ratio changes when the screen's
        // ratio is not 16:10. Example: on 1920 by 1080, a 100 by 100 rect becomes 150 by 135
        // (100*1920/1280 and 100*1080/800).
        x = x * Screen.width / customWidth;
        y = y * Screen.height / customHeight;
        width = width * Screen.width / customWidth;
        height = height * Screen.height / customHeight;
        return new Rect(x, y, width, height);
    }

    /// <summary>
    /// Here we will fetch the gui textures and assign them to respective variables
    /// </summary>
    private void GetGUITextures()
    {
        // GameObject.Find matches the exact object name. If no object has that name it returns
        // null, and the member access on the same line throws.
        TEX_EMPTYSTAR = GameObject.Find("TEX_EMPTYSTAR").guiTexture;
        // Replaces the inset with one at origin 0,0 whose size is the authored size scaled to the
        // screen. The inset is rewritten in place, so running this again would scale it a second
        // time.
        TEX_EMPTYSTAR.pixelInset = scaledRect(0, 0, TEX_EMPTYSTAR.pixelInset.width, TEX_EMPTYSTAR.pixelInset.height);

        TEX_STAR1 = GameObject.Find("TEX_STAR1").guiTexture;
        TEX_STAR1.pixelInset = scaledRect(0, 0, TEX_STAR1.pixelInset.width, TEX_STAR1.pixelInset.height);

        TEX_STAR2 = GameObject.Find("TEX_STAR2").guiTexture;
        TEX_STAR2.pixelInset = scaledRect(0, 0, TEX_STAR2.pixelInset.width, TEX_STAR2.pixelInset.height);

        TEX_STAR3 = GameObject.Find("TEX_STAR3").guiTexture;
        TEX_STAR3.pixelInset = scaledRect(0, 0, TEX_STAR3.pixelInset.width, TEX_STAR3.pixelInset.height);

        TEX_STAR4 = GameObject.Find("TEX_STAR4").guiTexture;
        TEX_STAR4.pixelInset = scaledRect(0, 0, TEX_STAR4.pixelInset.width, TEX_STAR4.pixelInset.height);

        TEX_STAR5 = GameObject.Find("TEX_STAR5").guiTexture;
        TEX_STAR5.pixelInset = scaledRect(0, 0, TEX_STAR5.pixelInset.width, TEX_STAR5.pixelInset.height);
    }

    /// <summary>
    /// This will show the stars effect
    /// </summary>
    private void SetEffect()
    {
       
        // Stars are cumulative: case n animates stars 1 through n. Star k starts after 0.4 + 0.2*k
        // seconds (0.6, 0.8, 1.0, 1.2, 1.4 s), and each tween lasts 0.2 s, so every star finishes
        // just as the next one begins.
        switch (showStar)
        {
            case 1:
                // Fades the star to full opacity. The paired ScaleTo drives the transform's x and
                // y scale to zero, so the GUITexture's on-screen size then comes only from its
                // pixelInset.
                iTween.FadeTo(TEX_STAR1.gameObject, iTween.Hash("alpha", 1, "time", 0.2, "delay", 0.6, "easetype", "easeInOutExpo"));
                iTween.ScaleTo(TEX_STAR1.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2, "delay", 0.6, "easetype", "easeInOutExpo"));
                break;

            case 2:
                iTween.FadeTo(TEX_STAR1.gameObject, iTween.Hash("alpha", 1, "time", 0.2, "delay", 0.6, "easetype", "easeInOutExpo"));
                iTween.ScaleTo(TEX_STAR1.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2, "delay", 0.6, "easetype", "easeInOutExpo"));

                // The second star starts at 0.8 s, exactly when the first star's 0.2 s tween ends.
                iTween.FadeTo(TEX_STAR2.gameObject, iTween.Hash("alpha", 1, "time", 0.2, "delay", 0.8, "easetype", "easeInOutExpo"));
                iTween.ScaleTo(TEX_STAR2.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2, "delay", 0.8, "easetype", "easeInOutExpo"));
                break;

            case 3:
                iTween.FadeTo(TEX_STAR1.gameObject, iTween.Hash("alpha", 1, "time", 0.2, "delay", 0.6, "easetype", "easeInOutExpo"));
                iTween.ScaleTo(TEX_STAR1.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2, "delay", 0.6, "easetype", "easeInOutExpo"));

                iTween.FadeTo(TEX_STAR2.gameObject, iTween.Hash("alpha", 1, "time", 0.2, "delay", 0.8, "easetype", "easeInOutExpo"));
                iTween.ScaleTo(TEX_STAR2.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2, "delay", 0.8, "easetype", "easeInOutExpo"));

                // The third star follows at 1.0 s, keeping the 0.2 s step.
                iTween.FadeTo(TEX_STAR3.gameObject, iTween.Hash("alpha", 1, "time", 0.2, "delay", 1.0, "easetype", "easeInOutExpo"));
                iTween.ScaleTo(TEX_STAR3.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2, "delay", 1.0, "easetype", "easeInOutExpo"));
                break;

            case 4:
                iTween.FadeTo(TEX_STAR1.gameObject, iTween.Hash("alpha", 1, "time", 0.2, "delay", 0.6, "easetype", "easeInOutExpo"));
                iTween.ScaleTo(TEX_STAR1.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2, "delay", 0.6, "easetype", "easeInOutExpo"));

                iTween.FadeTo(TEX_STAR2.gameObject, iTween.Hash("alpha", 1, "time", 0.2, "delay", 0.8, "easetype", "easeInOutExpo"));
                iTween.ScaleTo(TEX_STAR2.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2, "delay", 0.8, "easetype", "easeInOutExpo"));

                iTween.FadeTo(TEX_STAR3.gameObject, iTween.Hash("alpha", 1, "time", 0.2, "delay", 1.0, "easetype", "easeInOutExpo"));
                iTween.ScaleTo(TEX_STAR3.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2, "delay", 1.0, "easetype", "easeInOutExpo"));

                // The fourth star starts at 1.2 s; the whole sequence here ends at 1.4 s.
                iTween.FadeTo(TEX_STAR4.gameObject, iTween.Hash("alpha", 1, "time", 0.2, "delay", 1.2, "easetype", "easeInOutExpo"));
                iTween.ScaleTo(TEX_STAR4.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2, "delay", 1.2, "easetype", "easeInOutExpo"));
                break;

            case 5:
                iTween.FadeTo(TEX_STAR1.gameObject, iTween.Hash("alpha", 1, "time", 0.2, "delay", 0.6, "easetype", "easeInOutExpo"));
                iTween.ScaleTo(TEX_STAR1.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2, "delay", 0.6, "easetype", "easeInOutExpo"));

                iTween.FadeTo(TEX_STAR2.gameObject, iTween.Hash("alpha", 1, "time", 0.2, "delay", 0.8, "easetype", "easeInOutExpo"));
                iTween.ScaleTo(TEX_STAR2.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2, "delay", 0.8, "easetype", "easeInOutExpo"));

                iTween.FadeTo(TEX_STAR3.gameObject, iTween.Hash("alpha", 1, "time", 0.2, "delay", 1.0, "easetype", "easeInOutExpo"));
                iTween.ScaleTo(TEX_STAR3.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2, "delay", 1.0, "easetype", "easeInOutExpo"));

                iTween.FadeTo(TEX_STAR4.gameObject, iTween.Hash("alpha", 1, "time", 0.2, "delay", 1.2, "easetype", "easeInOutExpo"));
                iTween.ScaleTo(TEX_STAR4.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2, "delay", 1.2, "easetype", "easeInOutExpo"));

                // The fifth star starts at 1.4 s, so the full reveal finishes at 1.6 s.
                iTween.FadeTo(TEX_STAR5.gameObject, iTween.Hash("alpha", 1, "time", 0.2, "delay", 1.4, "easetype", "easeInOutExpo"));
                iTween.ScaleTo(TEX_STAR5.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2, "delay", 1.4, "easetype", "easeInOutExpo"));
                break;
        }
    }
}
