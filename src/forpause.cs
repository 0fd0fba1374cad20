/*
 * Sizes its child GUITextures on Start. Those tagged "bg" fill the screen; the others are scaled
 * from a 1280-wide layout and centred on their transform.
 */
using UnityEngine;

public class forpause : MonoBehaviour
{
    GUITexture[] menutextures;
    public GameObject menu;
    GUITexture[] allscreens;
    float aspectRatio;
    float scaledWidth;
    float widthDivisor;
    float heightDivisor;

    void Start()
    {
        menutextures = menu.transform.GetComponentsInChildren<GUITexture>();
        allscreens = transform.GetComponentsInChildren<GUITexture>();
        resolutionIndependent();
    }

    void Update()
    {
    }
    //creates a Dash square that has equal width and height with reference to width to create
    // a resolution independent canvas for the button
    void resolutionIndependent(){
        foreach (GUITexture button in allscreens)
        {
            if (button.gameObject.tag != "bg"){
                buttoncalculations(button.pixelInset.width, button.pixelInset.height, 1280, 480);
                // Height also uses Screen.width, which keeps the button's proportions. The chain
                // reduces to width = Screen.width*w/1280 and height = Screen.width*h/1280, so a
                // 256 by 128 button becomes 384 by 192 on a 1920-wide screen. The 480 cancels out.
                button.pixelInset = new Rect(-(Screen.width/widthDivisor)/2, -(Screen.width/heightDivisor)/2, Screen.width/widthDivisor, Screen.width/heightDivisor);
            }
           else button.pixelInset = new Rect(-Screen.width /2,-Screen.height /2, Screen.width, Screen.height);
        }
    }
    void calcAspectRatio(float buttonwidth,float buttonheight){
        aspectRatio = buttonwidth / buttonheight;
    }
    void calcScaledWidth(float buttonwidth, float pageres,float minscreen)
    {
        scaledWidth =  buttonwidth*minscreen /pageres;
    }
    void calcWidthDivisor(float minscreen, float scaledWidth)
    {
        widthDivisor = minscreen/ scaledWidth;
    }
    void calcHeightDivisor()
    {
        heightDivisor = aspectRatio * widthDivisor;
    }
    void buttoncalculations(float buttonwidth,float buttonheight, float pageres, float minscreen)
    {
        calcAspectRatio(buttonwidth, buttonheight);
        calcScaledWidth(buttonwidth, pageres, minscreen);
        calcWidthDivisor(minscreen, scaledWidth);
        // Order matters: this step reads the aspectRatio and widthDivisor set by the steps above
        // it. A zero width or height gives infinite or NaN divisors.
        calcHeightDivisor();
    }
}
