/*
 * Runs the final win screen. Start looks up GUITextures by name, sizes their pixelInsets mostly
 * from Screen.width, and schedules iTween fades and moves with staggered delays. It then marks
 * levelcomplete, scores the run from destinationCheck.totalSeconds, and calls runActions after 1.8
 * s. Update forwards fresh left clicks to MovementControl unless WebViewTest reports its
 * more-games view is open. OnGUI draws two score labels on every GUI pass.
 */
using UnityEngine;

/// <summary>
/// this code is used to handle the logics in gameWin screen
/// </summary>
public class gameWin : MonoBehaviour
{
    GUITexture lCompleteBg;
    GUITexture title;
    GUITexture playBtn;
    GUITexture Lcbike;
    GUITexture mGamesBtn;
    GUITexture lBoard;
    GUITexture achivements;
    GUITexture google;
    GUITexture LCscore;
    GUITexture LCTitle;
    GUITexture LCtotalscore;
    GUITexture resetbutton;
    GUITexture ShareonFB;
    GUITexture homebtn;
    GUITexture GWlevelScore, GWoverallScore;
    GUITexture Shield;
    public GameObject firework;
    private bool draw2Stars = false;
    private bool draw3Stars = false;
    private bool draw1Stars = false;
    private bool draw4Stars = false;
    private bool draw5Stars = false;
    /// <summary>
    /// Viewport fractions (0 to 1, origin bottom-left) used as iTween targets, because GUITexture
    /// transforms are positioned in viewport space.
    /// </summary>
    private Vector3 _playPos = new Vector3(0.75f, 0.25f, 1);   //value in percent
    private Vector3 _titlePos = new Vector3(0.33f, 0.78f, 1);   //value in percent
    private Vector3 _settingsPos = new Vector3(0.28f, 0.12f, 0);  //value in percent
    private Vector3 _mGamesPos = new Vector3(0.75f, 0.35f, 0);  //value in percent
    private Vector3 _achivementsPos = new Vector3(0.23f, 0.12f, 1);    //value in percent
    private Vector3 _lBoardPos = new Vector3(0.3f, 0.12f, 1);    //value in percent
    private Vector3 _googlePos = new Vector3(0.23f, 0.23f, 1);    //value in percent
    private Vector3 _fbPosPos = new Vector3(0.43f, 0.28f, 1);    //value in percent
    private Vector3 _LCTitlePos = new Vector3(0.33f, 0.8f, 1);    //value in percent
    private Vector3 _LCtotalscorePos = new Vector3(0.4f, 0.36f, 1);    //value in percent
    private Vector3 _LCscorePos = new Vector3(0.42f, 0.46f, 1);    //value in percent
    private Vector3 _LcbikePos = new Vector3(0.13f, 0.28f, 1);    //value in percent
    private Vector3 _resetButtonPos = new Vector3(0.75f, 0.25f, 1);    //value in percent
    private Vector3 _homeBtnPos = new Vector3(0.75f, 0.55f, 1);    //value in percent

    private int _totalSecs;
    private Rect star1 = new Rect(Screen.width / 2 - (Screen.width / 8), Screen.height / 3.5f, Screen.width / 3.5f, Screen.height / 8);
    public static int levelscore = 0;
    /// <summary>
    /// levelscore, levelcomplete and unlocklevel are static, so their values persist after this
    /// scene unloads.
    /// </summary>
    public static bool levelcomplete = false;
    public static int unlocklevel = 0;

    private string nextLevel;
    public Color selectedOverColor;
    private int increment = 0;
    public Font myFont;

    // Use this for initialization
    void Start()
    {
        lCompleteBg = GameObject.Find("GWBG").guiTexture;
        lCompleteBg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);

        mGamesBtn = GameObject.Find("Moregames").guiTexture;
        // Screen.width is an int, so Screen.width / 5 is integer division and truncates: 1366 / 5
        // gives 273. Both sides come from width, which gives a 16:5 button whatever the screen
        // height.
        mGamesBtn.pixelInset = new Rect(0, 0, (Screen.width / 5), (Screen.width / 16));

        title = GameObject.Find("GWTitle").guiTexture;
        // Float divisors keep the fraction here: a 1920-wide screen gives a 768 by 128 title.
        title.pixelInset = new Rect(0, 0, Screen.width / 2.5f, Screen.width / 15f);


        lBoard = GameObject.Find("LBoard").guiTexture;
        lBoard.pixelInset = new Rect(0, 0, (Screen.width / 16), (Screen.width / 20));

        achivements = GameObject.Find("Achivements").guiTexture;
        achivements.pixelInset = new Rect(0, 0, (Screen.width / 16), (Screen.width / 20));

        google = GameObject.Find("Google").guiTexture;
        google.pixelInset = new Rect(0, 0, (Screen.width / 8), (Screen.width / 35));

        Lcbike = GameObject.Find("GWbike").guiTexture;
        Lcbike.pixelInset = new Rect(0, 0, (Screen.width / 5f), (Screen.width / 3.5f));

        resetbutton = GameObject.Find("resetbutton").guiTexture;
        resetbutton.pixelInset = new Rect(0, 0, (Screen.width / 5), (Screen.width / 16));

        ShareonFB = GameObject.Find("ShareonFB").guiTexture;
        ShareonFB.pixelInset = new Rect(0, 0, (Screen.width / 5), (Screen.width / 22));


        homebtn = GameObject.Find("Homebutton").guiTexture;
        homebtn.pixelInset = new Rect(0, 0, (Screen.width / 5), (Screen.width / 16));

        GWlevelScore = GameObject.Find("Lvlcompletestuntcore").guiTexture;
        GWlevelScore.pixelInset = new Rect(0, 0, (Screen.width / 4), (Screen.width / 22));

        GWoverallScore = GameObject.Find("Lvlcompleteovrscore").guiTexture;
        GWoverallScore.pixelInset = new Rect(0, 0, (Screen.width / 4), (Screen.width / 22));

        Shield = GameObject.Find("lvlcomscorebox").guiTexture;
        Shield.pixelInset = new Rect(0, 0, (Screen.width / 5), (Screen.width / 5));
        //Animations
        iTween.FadeTo(lCompleteBg.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0, "easetype", "easeincubic"));
        // The title fades in from 0.2 s while it moves to its y fraction. These calls only
        // schedule tweens, so Start returns at once.
        iTween.FadeTo(title.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 0.2, "easetype", "easeincubic"));
        iTween.MoveTo(title.gameObject, iTween.Hash("y", _titlePos.y, "time", 1, "delay", 0, "easetype", "easeOutExpo"));

        // Later elements are staggered: the bike at 0.5 s, the reset, more-games and home buttons
        // at 1.2 to 1.5 s, and the leaderboard and achievements at 1.8 s, when runActions also
        // fires.
        iTween.MoveTo(Lcbike.gameObject, iTween.Hash("x", _LcbikePos.x, "time", 1, "delay", 0.5, "easetype", "easeOutElastic"));
        iTween.MoveTo(lBoard.gameObject, iTween.Hash("x", _lBoardPos.x, "y", _lBoardPos.y, "time", 1, "delay", 1.8, "easetype", "EaseInOutElastic"));
        iTween.MoveTo(achivements.gameObject, iTween.Hash("x", _achivementsPos.x, "y", _achivementsPos.y, "time", 1.2, "delay", 1.8, "easetype", "EaseInOutElastic"));

        iTween.FadeTo(google.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 1.5, "easetype", "easeInOutCirc"));
        iTween.FadeTo(ShareonFB.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 1.8, "easetype", "easeInOutCirc"));


        // y 0.895 places the home button near the top; reset and more-games settle at 0.01, near
        // the bottom.
        iTween.MoveTo(homebtn.gameObject, iTween.Hash("y", 0.895, "time", 0.5, "delay", 1.5, "easetype", "easeOutExpo"));
        iTween.MoveTo(resetbutton.gameObject, iTween.Hash("y", 0.01, "time", 0.5, "delay", 1.2, "easetype", "easeOutExpo"));
        iTween.MoveTo(mGamesBtn.gameObject, iTween.Hash("y", 0.01, "time", 0.5, "delay", 1.4, "easetype", "easeOutExpo"));

        levelcomplete = true;
        // Must run before showRating, which increments this copy of camer.currentlevel.
        unlocklevel = camer.currentlevel;
        showRating();
        // Invoke finds the method by its name string, so renaming runActions breaks this call
        // without a compile error.
        Invoke("runActions", 1.8f);
    }

    private void FireEffect()
    {

    }
    private void showRating()
    {
        unlocklevel++;
        // Abs folds a negative count into the same bands, so -45 scores like 45. After Abs, every
        // value reaches exactly one branch below.
        _totalSecs = System.Math.Abs(destinationCheck.totalSeconds);

        // Lower times earn more: under 30 s is 500, then 400, 300, 200, and from 120 s on 100; each
        // band includes its lower bound.
        if ((_totalSecs >= 30) && (_totalSecs < 50))
        {
            draw4Stars = true;
            levelscore = 400;
        }
        else if ((_totalSecs >= 50) && (_totalSecs < 80))
        {
            // Example: 75 s fails the 30 to 50 test, matches 50 to 80, and sets three stars and a
            // score of 300.
            draw3Stars = true;
            levelscore = 300;
        }
        else if ((_totalSecs >= 80) && (_totalSecs < 120))
        {
            draw2Stars = true;
            levelscore = 200;
        }
        else if (_totalSecs >= 120)
        {
            draw1Stars = true;
            levelscore = 100;
        }
        else if (_totalSecs < 30)
        {
            draw5Stars = true;
            levelscore = 500;
        }
    }

    void Update()
    {
        // True only on the frame the left button goes down, so holding the button does not repeat
        // actions.
        if (Input.GetMouseButtonDown(0))
        {
            if (WebViewTest.ismoreGamesShowing == true)
            {
                print("unity don't click on any thing");
            }
            else
                MovementControl(Input.mousePosition);
        }
    }

    private void runActions()
    {
        gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page);
    }

    private void MovementControl(Vector2 position)
    {
        // GetScreenRect and Input.mousePosition both use pixel coordinates from the bottom-left.
        // The checks are independent ifs, so a click where rects overlap triggers every matching
        // action.
        if (resetbutton.GetScreenRect().Contains(position))
        {
            // Only the reset path sets this flag; apart from it, reset and home both load
            // LoadingScene with "MenuNew" as the target.
            selectedBikeData.cameFromLevelCompeter = true;
            CameraAnimScript.playCameraAnim = false;
            CameraAnimScript.cameraAnimCompleted = false;
            // Set before LoadLevel so the value is already in place when the loading scene starts.
            Loading.levelName = "MenuNew";
            Application.LoadLevel("LoadingScene");
        }
        if (homebtn.GetScreenRect().Contains(position))
        {
            Loading.levelName = "MenuNew";
            CameraAnimScript.playCameraAnim = false;
            CameraAnimScript.cameraAnimCompleted = false;
            Application.LoadLevel("LoadingScene");
        }
        if (mGamesBtn.GetScreenRect().Contains(position))
        {
            gameConfigs.moreGames();
        }
        if (ShareonFB.GetScreenRect().Contains(position))
        {
            GameConfigs2015.shareNew();
        }
    }

    void OnGUI()
    {
        // A new style is built on every OnGUI call, and Unity can make several such calls per
        // frame.
        GUIStyle style = new GUIStyle();
        style.font = myFont;
        style.normal.textColor = Color.blue;
        style.fontSize = 25;

        // GUI rects use a top-left origin: x is at width/1.3 (1477 on a 1920-wide screen) and y is
        // at height/1.9, near mid-height.
        GUI.Label(new Rect(Screen.width / 1.3f, Screen.height / 1.9f, 100, 50), levelscore.ToString(), style);
        // GetInt returns 0 when the key is absent.
        GUI.Label(new Rect(Screen.width / 7.2f, Screen.height / 1.9f, 100, 50), PlayerPrefs.GetInt(GameEnums.Score).ToString(), style);
    }
}
