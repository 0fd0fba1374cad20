// The scenes that the engine would load: their objects, the game's scripts on them and the inspector values.
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Every name starting with GameLevel_ builds the same level; any other unmatched name builds
    /// nothing and leaves an empty scene.
    /// </summary>
    public static void Build(string level)
    {
        if (level.StartsWith("GameLevel_")) GameLevel();
        else if (level == "gameWin") GameWin();
        else if (level == "LoadingScene") LoadingScene();
        else if (level == "LevelSelect") LevelSelect();
        else if (level == "MenuNew") MenuNew();
    }

    /// <summary>
    /// The GameObject constructor adds each object to Engine.scene, so the order of Make calls is
    /// the order that Find, Print and the frame loop follow.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, y, 0);
        // A child is placed by the same absolute coordinates as any other object; its parent
        // decides only whether it counts as active.
        g.transform.parent = parent?.transform;
        return g;
    }

    // A GUITexture: position in screen fractions, inset size in pixels, scale (0, 0, 1) as Unity gives it.
    static GUITexture Texture(string name, float x, float y, float width = 0, float height = 0, float alpha = 1, GameObject parent = null)
    {
        var g = Make(name, x, y, parent);
        // With scale zero the rect's size comes from the inset alone: leanLeft at (0.05, 0.8) with
        // 100x100 gives the rect (64, 640, 100, 100) on a 1280x800 screen.
        g.transform.localScale = new Vector3(0, 0, 1);
        var texture = g.AddComponent<GUITexture>();
        texture.pixelInset = new Rect(0, 0, width, height);
        // color is a struct field, so setting .a here changes the component's own colour,
        // replacing its default alpha of 0.5.
        texture.color.a = alpha;
        return texture;
    }

    // A box collider in world units, size = scale.
    static GameObject Box(string name, float x, float y, float size)
    {
        var g = Make(name, x, y);
        // Raycast treats the box as centred on its position and as wide as its scale, and 1 deep
        // in z.
        g.transform.localScale = new Vector3(size, size, 1);
        g.AddComponent<Collider>();
        return g;
    }

    /// <summary>
    /// gameConfigs.mee is set only in Start, so moreGames can be called once a frame has run.
    /// </summary>
    static void GameConfigs() => Make("gameConfigs").AddComponent<gameConfigs>().moreGamesUrl = "https://example.com/more-games";

    static void GameLevel()
    {
        var camera = Make("Main Camera");
        // Camera.main returns the first Camera on an active object; z = -10 puts ray origins in
        // front of the boxes at z = 0.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<camer>();

        var bike = Make("bike");
        bike.AddComponent<camTrigger>();
        bike.AddComponent<playerhit>();
        Make("front wheel", 1, 0, bike);
        Make("rear wheel", -1, 0, bike);
        Texture("savePointText", 0.4f, 0);
        Make("SavePoint1", 50);
        Make("SavePoint2", 100);
        Make("circle", 150);
        Make("finish", 200).AddComponent<destinationCheck>();

        // Turned so that its own -z points up: Translate(0, 0, -0.1) raises it.
        var carrier = Make("truckCarrier", 30);
        carrier.transform.rotation = Quaternion.Euler(90, 0, 0);
        var truck = carrier.AddComponent<truckCarrierVerticle>();
        truck.backGate = Make("backGate", 28);
        truck.frontGate = Make("frontGate", 32);
        truck.targetObj = Make("carrierTop", 30, 5);
        truck.posToIncrease = 2;

        var drive = Make("driveButtons").AddComponent<multitouchdemo>();
        drive.buttonDrive = Texture("Drive", 0.9f, 0.5f);
        drive.buttonDriveBackwards = Texture("DriveBackwards", 0.8f, 0.5f);
        drive.buttonTurnLeft = Texture("TurnLeft", 0.6f, 0.5f);
        drive.buttonTurnRight = Texture("TurnRight", 0.7f, 0.5f);
        Make("charwithanim");

        // The pad covers pixels (128, 80) to (428, 280); the boxes stand where the camera's rays meet them.
        Texture("touchPad", 0.1f, 0.1f, 300, 200).gameObject.AddComponent<multipletouch>();
        // A ray from screen point (200, 150) starts at z = -10, runs along +z and meets this box,
        // spanning x 150 to 250 and y 100 to 200, at distance 9.5.
        Box("Accelarate", 200, 150, 100);
        Box("Left", 500, 150, 100);
        Box("Right", 650, 150, 100);

        Texture("leanLeft", 0.05f, 0.8f, 100, 100).gameObject.AddComponent<tiltleft>();
        Texture("leanRight", 0.15f, 0.8f, 100, 100).gameObject.AddComponent<tiltrigth>();

        // pauseBg and pauseMenu are children of pause, so deactivating pause hides both from Find
        // and the frame loop; pauseMenu can also be hidden alone.
        var pause = Make("pause", 0.5f, 0.5f).AddComponent<forpause>();
        Texture("pauseBg", 0.5f, 0.5f, 0, 0, 1, pause.gameObject).gameObject.tag = "bg";
        pause.menu = Make("pauseMenu", 0.5f, 0.5f, pause.gameObject);
        Texture("resume", 0.5f, 0.6f, 200, 100, 1, pause.menu);
        Texture("quit", 0.5f, 0.4f, 200, 100, 1, pause.menu);

        Texture("helpClose", 0.5f, 0.5f).gameObject.AddComponent<helpPop>();
    }

    static void GameWin()
    {
        // Textures given alpha 0 start invisible; positions outside 0 to 1, such as y 1.1 (880
        // pixels on an 800-pixel screen), start off screen.
        Texture("GWBG", 0, 0, 0, 0, 0);
        Texture("GWTitle", 0.33f, 1.1f, 0, 0, 0);
        Texture("GWbike", -0.3f, 0.28f);
        Texture("LBoard", -0.2f, -0.2f);
        Texture("Achivements", -0.2f, -0.2f);
        Texture("Google", 0.23f, 0.23f, 0, 0, 0);
        Texture("ShareonFB", 0.43f, 0.28f, 0, 0, 0);
        Texture("Homebutton", 0.75f, 1.1f);
        Texture("resetbutton", 0.75f, -0.2f);
        Texture("Moregames", 0.52f, -0.2f);
        Texture("Lvlcompletestuntcore", 0.7f, 0.5f);
        Texture("Lvlcompleteovrscore", 0.1f, 0.5f);
        Texture("lvlcomscorebox", 0.4f, 0.45f);
        Make("gameWin").AddComponent<gameWin>().myFont = new Font { name = "scoreFont" };
        GameConfigs();
    }

    static void LoadingScene()
    {
        Texture("Loading", 0, 0);
        Texture("LoadingText", 0.35f, 0.1f);
        var loading = Make("gcImage").AddComponent<gcImage>();
        loading.flashing_Label = Make("flashingLabel", 0.45f, 0.05f);
        // At the engine's fixed step of 1/60 second, half a second is 30 frames.
        loading.interval = 0.5f;
        // Loading.Start asks for Loading.levelName, which this scene leaves unchanged; while it is
        // null, LoadLevel sets no pending level and nothing loads.
        Make("loader").AddComponent<Loading>();
    }

    static void LevelSelect()
    {
        Texture("TEX_EMPTYSTAR", 0.3f, 0.5f, 64, 64);
        // The stars start hidden and large; showing one shrinks it onto its place.
        for (int i = 1; i <= 5; i++) Texture("TEX_STAR" + i, 0.3f + 0.07f * i, 0.5f, 64, 64, 0).transform.localScale = new Vector3(0.1f, 0.1f, 1);
        Make("StarController").AddComponent<StarController>();
    }

    static void MenuNew()
    {
        Texture("Storerebuy1", 0.1f, 0.1f, 200, 80);
        Texture("Storerebuy2", 0.4f, 0.1f, 200, 80);
        Texture("Storerebuy3", 0.7f, 0.1f, 200, 80);
        Make("store").AddComponent<store>();

        var sound = Make("bikeSelSound");
        // The AudioSource goes on first so that the object's audio property finds it; Print then
        // reports the clip that is playing.
        sound.AddComponent<AudioSource>();
        var sounds = sound.AddComponent<bikeSelSound>();
        sounds.nextBikeSound = new AudioClip { name = "nextBike" };
        sounds.nextLevelSound = new AudioClip { name = "nextLevel" };
        sounds.titleFadeOff = new AudioClip { name = "titleFadeOff" };

        Make("menuBike").AddComponent<carRevolveAnim>().y = 1;
        Texture("promo", 0.25f, 0.6f).gameObject.AddComponent<promoAllignment>();
        Texture("moreGamesStrip", 0.6f, 0.6f, 300, 100).gameObject.AddComponent<mGamesStrip>();
        Make("imageComp");
        // gameConfigs is made here too, so gameConfigs.moreGames has a URL in this scene once its
        // Start has run.
        GameConfigs();
    }
}
