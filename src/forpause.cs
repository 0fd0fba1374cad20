using UnityEngine;

public class forpause : MonoBehaviour
{
    GUITexture[] menutextures;
    public GameObject menu;
    GUITexture[] allscreens;
    float xval;
    float xdashval;
    float ydashval;
    float zval;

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
                // The steps reduce to width = Screen.width * w / 1280 and height = Screen.width *
                // h / 1280; the 480 cancels out. Example: a 200x100 button on a 1920-wide screen
                // becomes 300x150, centred by the negative offsets.
                buttoncalculations(button.pixelInset.width, button.pixelInset.height, 1280, 480);
                button.pixelInset = new Rect(-(Screen.width/ydashval)/2, -(Screen.width/zval)/2, Screen.width/ydashval, Screen.width/zval);
            }
           else button.pixelInset = new Rect(-Screen.width /2,-Screen.height /2, Screen.width, Screen.height);
        }
    }
    void xfun(float buttonwidth,float buttonheight){
        xval = buttonwidth / buttonheight;
    }
    void xdashfun(float buttonwidth, float pageres,float minscreen)
    {
        xdashval =  buttonwidth*minscreen /pageres;
    }
    void ydashfun(float minscreen, float xdashval)
    {
        ydashval = minscreen/ xdashval;
    }
    void zfun()
    {
        zval = xval * ydashval;
    }
    void buttoncalculations(float buttonwidth,float buttonheight, float pageres, float minscreen)
    {
        xfun(buttonwidth, buttonheight);
        xdashfun(buttonwidth, pageres, minscreen);
        ydashfun(minscreen, xdashval);
        zfun();
    }
}
