// The game's scenes, built in code as the engine's scene files would hold them: the objects and
// inspector values the scripts look up, named as the scripts name them, with blank placeholders for
// art and sound. GUI parts sit in viewport units (0..1); a page part's hidden place is off the
// screen to the right.
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The builders are stored by name, and Program starts with "Loading". The other names must
    /// match the strings the scripts load, such as "LevelSelction", spelled as it stands.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Loading", Loading);
        Engine.AddScene("Menu", Menu);
        Engine.AddScene("FlightSelection", FlightSelectionScene);
        Engine.AddScene("LevelSelction", LevelSelectionScene);
        Engine.AddScene("FinalScene", FinalScene);
    }

    // Helpers.
    static GameObject Obj(string name, Transform parent, float x, float y, float z)
    {
        // The parent is set before localPosition, so x, y and z are relative to the parent; with a
        // null parent they are scene coordinates.
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static GUITexture Button(string name, Transform parent, float x, float y)
    {
        // The button sits at z 1, and its texture carries the object's name. The 80 by 40 pixel
        // inset is centred on the point.
        GUITexture t = Obj(name, parent, x, y, 1).AddComponent<GUITexture>();
        t.texture = new Texture(name);
        t.pixelInset = new Rect(-40, -20, 80, 40);
        return t;
    }

    static GUIText Label(string name, Transform parent, float x, float y, string text)
    {
        // Labels sit at z 2, one step in front of buttons at z 1.
        GUIText t = Obj(name, parent, x, y, 2).AddComponent<GUIText>();
        t.text = text;
        return t;
    }

    // A page part: shown at (x, y), hidden off the screen to the right; it starts hidden unless shown is set.
    static MoveUIBase Part(string name, Transform page, float x, float y, bool shown = false)
    {
        // The hidden place is 2 viewport widths to the right. A part shown at x 0.5 hides at 2.5,
        // outside the 0..1 screen range. Both stored places keep z 1, the same z that Button gave
        // it.
        GUITexture t = Button(name, page, shown ? x : x + 2, y);
        MoveUIBase part = t.gameObject.AddComponent<MoveUIBase>();
        part.shownPosition = new Vector3(x, y, 1);
        part.hiddenPosition = new Vector3(x + 2, y, 1);
        return part;
    }

    /// <summary>
    /// Without the flag, a page's parts start hidden.
    /// </summary>
    static ButtonAnims Page(string name, params string[] buttons) { return Page(name, false, buttons); }
    static ButtonAnims Page(string name, bool shown, params string[] buttons)
    {
        ButtonAnims page = Obj(name, null, 0, 0, 0).AddComponent<ButtonAnims>();
        // Parts stack down from y 0.8 in steps of 0.12. The six main-menu buttons run from 0.8 to
        // 0.2.
        for (int i = 0; i < buttons.Length; i++) Part(buttons[i], page.transform, 0.5f, 0.8f - 0.12f * i, shown);
        return page;
    }

    static Transform Find(Component under, string name)
    {
        // The search passes true, so inactive children are searched too. It returns the first
        // match, or null if there is none; callers call GetComponent on the result straight away.
        foreach (Transform t in under.GetComponentsInChildren<Transform>(true)) if (t.gameObject.name == name) return t;
        return null;
    }

    static Texture[] Textures(string name, int count)
    {
        Texture[] list = new Texture[count];
        // Names are numbered from 1, for example bonusDay1 to bonusDay6.
        for (int i = 0; i < count; i++) list[i] = new Texture(name + (i + 1));
        return list;
    }

    static GameObject Camera(float x, float y, float z)
    {
        // The camera is tagged MainCamera and gets a Camera, a GUILayer for the GUI parts and an
        // AudioListener.
        GameObject cam = Obj("Main Camera", null, x, y, z);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<GUILayer>();
        cam.AddComponent<AudioListener>();
        return cam;
    }

    // The main camera on a pivot that MenuCamera turns around the target.
    static MenuCamera OrbitCamera(Transform target)
    {
        // The pivot stays at the origin, and the camera hangs 10 up and 12 back from it.
        // MenuCamera keeps the pivot in _tempTransform.
        GameObject pivot = Obj("CameraPivot", null, 0, 0, 0);
        GameObject cam = Camera(0, 10, -12);
        cam.transform.parent = pivot.transform;
        MenuCamera menuCamera = cam.AddComponent<MenuCamera>();
        menuCamera.target = target;
        menuCamera._tempTransform = pivot.transform;
        return menuCamera;
    }

    // GUIClickEvent and ClickEventManager, with the sound icon ClickEventManager looks for.
    static SoundTextureChanger Events(Transform soundParent)
    {
        GameObject events = Obj("GUIEvents", null, 0, 0, 0);
        events.AddComponent<GUIClickEvent>();
        events.AddComponent<ClickEventManager>();
        // With no parent, the icon goes to the screen corner. With a parent, it sits at that
        // parent's origin and moves with it.
        GUITexture icon = Button("AudioEffect", soundParent, soundParent == null ? 0.97f : 0, soundParent == null ? 0.05f : 0);
        // Only z changes, to -1; x and y stay as Button set them.
        icon.transform.localPosition = new Vector3(icon.transform.localPosition.x, icon.transform.localPosition.y, -1);
        SoundTextureChanger sound = icon.gameObject.AddComponent<SoundTextureChanger>();
        sound.soundOn = new Texture("soundOn");
        sound.soundOff = new Texture("soundOff");
        return sound;
    }

    static GameObject SoundsPrefab()
    {
        // Each scene that calls this gets its own SoundsManager object, handed to Engine.Prefab
        // with its AudioSource and eleven blank clips.
        SoundsManager s = Obj("SoundsManager", null, 0, 0, 0).AddComponent<SoundsManager>();
        s.gameObject.AddComponent<AudioSource>();
        s.menuSound = new AudioClip("menuSound"); s.flightSelSound = new AudioClip("flightSelSound");
        s.playAreaSound = new AudioClip("playAreaSound"); s.voiceOnStart = new AudioClip("voiceOnStart");
        s.completeVoice = new AudioClip("completeVoice"); s.failVoice = new AudioClip("failVoice");
        s.levelComplete = new AudioClip("levelComplete"); s.crash = new AudioClip("crash");
        s.waterCrash = new AudioClip("waterCrash"); s.flightStartEngineSound = new AudioClip("flightStartEngineSound");
        s.flightEngineLoopSound = new AudioClip("flightEngineLoopSound");
        return Engine.Prefab(s.gameObject);
    }

    static void Loading()
    {
        Camera(0, 0, -10);
        Loading loading = Obj("Loading", null, 0, 0, 0).AddComponent<Loading>();
        loading._loadingText = Label("LoadingText", null, 0.5f, 0.4f, "");
        loading._movementShader = new Material("LoadingBar");
        loading._loadingTextNEW = Obj("LoadingPercent", null, 0.5f, 0.5f, 0).AddComponent<UnityEngine.UI.Text>();
        // Loading keeps its text, shader and percent text in fields, but UnlockSetter is kept in
        // none.
        Obj("UnlockSetter", null, 0, 0, 0).AddComponent<UnlockSetter>();
    }

    static void Menu()
    {
        // The menu aircraft moves with a time of 1. The orbit camera turns around it, starting 12
        // away.
        MoveUIBase flight = Obj("MenuFlight", null, 0, 0, 0).AddComponent<MoveUIBase>();
        flight.time = 1;
        Obj("Fan", flight.transform, 0, 0, 2).AddComponent<RotateFan>().menuFan = true;
        OrbitCamera(flight.transform).startCameraDis = 12;

        Obj("Normal", null, 0, 0, 0).AddComponent<Normal>();
        Obj("DelegateClass", null, 0, 0, 0).AddComponent<DelegateClass>();
        Obj("DailyBonusScript", null, 0, 0, 0).AddComponent<DailyBonusScript>();

        MenuManager menu = Obj("MenuManager", null, 0, 0, 0).AddComponent<MenuManager>();
        menu.flight = flight;
        menu._soundManager = SoundsPrefab();
        menu._menuPage = Page("MainPage", "menu start", "setting", "packages", "menustoreButton", "DialyBonus", "more games");
        // Three extra main-page parts line the left edge at x 0.1.
        Part("achiement", menu._menuPage.transform, 0.1f, 0.3f);
        Part("LB", menu._menuPage.transform, 0.1f, 0.18f);
        Part("sign in", menu._menuPage.transform, 0.1f, 0.06f);
        // The lookup runs after Page has made the button, since it finds it only by name.
        menu.dialyBonusBtn = Find(menu._menuPage, "DialyBonus").GetComponent<GUITexture>();
        menu._settingsPage = Page("SettingsPage", "sound", "promo", "FeedBack", "menustoreButton");
        // The sound icon becomes a child of the settings page's "sound" button, so it moves with
        // that part.
        Events(Find(menu._settingsPage, "sound"));
        menu._packs = Page("PacksPage", "getit0", "getit1", "getit2", "getit3", "menustoreButton");
        menu._storePage = Page("StorePage", "buy0", "buy1", "buy2", "buy3");
        menu.Menu_RatePopUp = Page("RatePopUp", "Btn_Rate", "Rate", "Btn_RateClose");
        // The top bar has no parent and starts hidden to the right.
        menu.topDown = Part("TopBar", null, 0.5f, 0.93f);
        Button("MenuBack", menu.topDown.transform, -0.4f, 0);
        menu.scoreVal = Label("scoreVal", menu.topDown.transform, 0.2f, 0, "");
        menu.starsVal = Label("starsVal", menu.topDown.transform, 0.35f, 0, "");

        menu.settingPrice = Obj("StoreBuySetters", menu._storePage.transform, 0, 0, 0).AddComponent<StoreBuySetters>();
        menu.settingPrice.buybuttons = new GUIText[4];
        // Each label buy0Text to buy3Text sits just below its matching store button.
        for (int i = 0; i < 4; i++) menu.settingPrice.buybuttons[i] = Label("buy" + i + "Text", Find(menu._storePage, "buy" + i), 0, -0.05f, "");

        menu._dailyBonusPage = Page("DailyBonusPage", "ClaimDialyBonus", "CloseDialyBonus");
        DailyBonusUIHandler bonus = Part("DailyBonusBoard", menu._dailyBonusPage.transform, 0.5f, 0.5f).gameObject.AddComponent<DailyBonusUIHandler>();
        bonus._tickMarkImg = new GUITexture[6];
        bonus._todayImg = new GUITexture[6];
        for (int i = 0; i < 6; i++)
        {
            // The tick and today rows each hold six images at x = 0.12 * i - 0.3, from -0.3 to 0.3
            // relative to the board.
            bonus._tickMarkImg[i] = Button("tick" + (i + 1), bonus.transform, 0.12f * i - 0.3f, 0.1f);
            bonus._todayImg[i] = Button("today" + (i + 1), bonus.transform, 0.12f * i - 0.3f, 0);
        }
        bonus._displayDown = Textures("bonusDay", 6);
        bonus.targetDownImage = Button("DailyBonusDay", bonus.transform, 0, -0.1f);
        // The bonus handler and the menu share one claim button.
        bonus.claimBtn = menu.claimButton = Find(menu._dailyBonusPage, "ClaimDialyBonus").GetComponent<GUITexture>();

        menu.exitPopup = Button("ExitPopup", null, 0.5f, 0.5f).gameObject;
        // The exit pop-up is moved from z 1 to z 3, in front of buttons and labels.
        menu.exitPopup.transform.localPosition = new Vector3(0.5f, 0.5f, 3);
        Button("ExitYes", menu.exitPopup.transform, -0.1f, -0.1f);
        Button("ExitCancel", menu.exitPopup.transform, 0.1f, -0.1f);
    }
}
