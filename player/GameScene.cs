// The game scene: the aircraft prefabs, the 25 spawn points and level roots with their missions,
// the in-game screen, the finish camera, the radar, the ground, an obstacle and the water.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Wraps a new, empty GameObject of that name in Engine.Prefab and returns the result; callers
    /// such as the Bullet and Box set-up add their components to that returned object afterwards.
    /// </summary>
    static GameObject Prefab(string name) { return Engine.Prefab(new GameObject(name)); }

    /// <summary>
    /// Tag and radius are the two values this sets. The Obstacle and Water pass "Untagged", while
    /// mission objects pass the tag that names their role, such as Ring, Star, Booster, Landing or
    /// DropPoint.
    /// </summary>
    static Collider Trigger(GameObject go, string tag, float radius)
    {
        go.tag = tag;
        Collider c = go.AddComponent<Collider>();
        c.radius = radius;
        return c;
    }

    /// <summary>
    /// Builds a page at z 5 and stacks its buttons down from y 0.7 in steps of 0.12; with four
    /// buttons they land at 0.7, 0.58, 0.46 and 0.34. Unlike Page, the buttons are plain, and the
    /// whole panel is hidden with SetActive rather than moved off the screen.
    /// </summary>
    static GameObject Panel(string name, Transform parent, params string[] buttons)
    {
        GameObject page = Obj(name, parent, 0, 0, 5);
        for (int i = 0; i < buttons.Length; i++) Button(buttons[i], page.transform, 0.5f, 0.7f - 0.12f * i);
        page.SetActive(false);
        return page;
    }

    /// <summary>
    /// Called with numbers 1 to 10 from FinalScene. The number changes only the camera values and
    /// the object name; every other part is the same for each aircraft.
    /// </summary>
    static GameObject AircraftPrefab(int number)
    {
        GameObject aircraft = new GameObject("Aircraft" + number);
        FlightProperties properties = aircraft.AddComponent<FlightProperties>();
        // For aircraft 3, cameraDistance is 23 and Yoffset is 8 + 1.5 = 9.5. The 2f keeps the
        // half, where integer division 3 / 2 would give 1.
        properties._flightProperties = new Flight { landingGear = true, cameraDistance = 20 + number, Yoffset = 8 + number / 2f };
        properties.trailRenderes = Obj("Trails", aircraft.transform, 0, 0, -3);
        // The trails and the air effect are children that start inactive.
        properties.trailRenderes.SetActive(false);
        properties.particleEffect = Obj("AirEffect", aircraft.transform, 0, 0, 3);
        properties.particleEffect.SetActive(false);
        aircraft.AddComponent<FlightControllWithPhysics>();
        // Gravity is off, rotation is frozen and drag is 0.4.
        Rigidbody body = aircraft.AddComponent<Rigidbody>();
        body.drag = 0.4f;
        body.useGravity = false;
        body.constraints = RigidbodyConstraints.FreezeRotation;
        aircraft.AddComponent<AudioSource>();
        // The hit collider has radius 3, the same size as the wing offsets of 3 below.
        aircraft.AddComponent<Collider>().radius = 3;
        aircraft.AddComponent<DeadTriggers>();
        aircraft.AddComponent<FlightTriggers>();
        // Only forward motion kept: sideways and vertical motion cancelled.
        aircraft.AddComponent<ConstrianMotion>().zMotion = true;
        FlightsWingsController wings = aircraft.AddComponent<FlightsWingsController>();
        // The side wings sit 3 units either side of the centre, and the tail parts sit 4 units
        // behind it.
        wings.sideWings = new[] { Obj("LeftWing", aircraft.transform, -3, 0, 0), Obj("RightWing", aircraft.transform, 3, 0, 0) };
        wings.backWings = Obj("Tail", aircraft.transform, 0, 1, -4);
        wings.backSideLeft = Obj("BackLeft", aircraft.transform, -1, 0, -4);
        wings.backSideRight = Obj("BackRight", aircraft.transform, 1, 0, -4);
        // The fan is 4 units ahead and the gun 5 units ahead, so the gun sits in front of the fan.
        Obj("Fan", aircraft.transform, 0, 0, 4).AddComponent<RotateFan>();
        // The shadow child points back to its aircraft through FlightChild.parent.
        Obj("Shadow", aircraft.transform, 0, 0, 0).AddComponent<FlightChild>().parent = aircraft;
        Guns gun = Obj("Gun", aircraft.transform, 0, 0, 5).AddComponent<Guns>();
        gun.speed = 200;
        // Prefab is called once per aircraft, so each of the ten aircraft gets its own Bullet
        // prefab.
        gun.bullet = Prefab("Bullet");
        gun.bullet.AddComponent<Rigidbody>().useGravity = false;
        return Engine.Prefab(aircraft);
    }

    // Level n's mission: 1, 6, ... rings; 2, 7, ... landing; 3, 8, ... box drops; 4, 9, ... stars
    // then a ring; 5 and 25 rescue drops; 10, 15, 20 reach the target.
    static GameObject Mission(int n, Vector3 spawn, Transform parent)
    {
        // The "00" format pads the name, so mission 7 becomes Mission07.
        GameObject root = Obj("Mission" + n.ToString("00"), parent, 0, 0, 0);
        Transform t = root.transform;
        // x and z are offsets from the spawn point, but y is absolute. For mission 3, with spawn
        // (2000, 1, 0), DropPoint1 At(-100, 5, 400) lands at (1900, 5, 400).
        System.Func<string, float, float, float, GameObject> At = (name, x, y, z) => Obj(name, t, spawn.x + x, y, spawn.z + z);
        // extras is filled only for ring missions (n % 5 == 1). The landing and star missions,
        // which also read it, therefore get empty arrays.
        List<GameObject> extras = new List<GameObject>();
        // Ring missions get a booster that moves sideways and a star that spins, off to either
        // side of the ring line.
        if (n % 5 == 1)
        {
            GameObject booster = At("Booster", 40, 80, 100);
            Trigger(booster, "Booster", 10);
            MovingAndRotatingObjects sideways = booster.AddComponent<MovingAndRotatingObjects>();
            sideways.moving = sideways.sides = true;
            sideways.extraValue = 20;
            GameObject star = At("Star", -40, 80, 200);
            Trigger(star, "Star", 10);
            MovingAndRotatingObjects spin = star.AddComponent<MovingAndRotatingObjects>();
            spin.rotating = true;
            spin.extraValue = 360;
            extras.Add(booster);
            extras.Add(star);
        }
        // n % 5 is 0 for missions 5, 10, 15, 20 and 25, so those all take the default branch.
        switch (n % 5)
        {
            case 1:
                Level1 rings = root.AddComponent<Level1>();
                // The four rings stand at 300, 550, 800 and 1050 ahead of the spawn, at height 80,
                // the same height as the air spawn.
                rings.triggers = new GameObject[4];
                for (int i = 0; i < 4; i++)
                {
                    rings.triggers[i] = At("Ring", 0, 80, 300 + 250 * i);
                    Trigger(rings.triggers[i], "Ring", 12);
                    // Each ring gets its own Renderer and ColorValue, with fresh ColorValues for
                    // all three channels and red blinking on.
                    rings.triggers[i].AddComponent<Renderer>();
                    ColorValue color = rings.triggers[i].AddComponent<ColorValue>();
                    color._red = new ColorValues();
                    color._green = new ColorValues();
                    color._blue = new ColorValues();
                    color.blinkRed = true;
                }
                rings._childObjects = extras.ToArray();
                break;
            case 2:
                Level2 landing = root.AddComponent<Level2>();
                // The landing zone is at the absolute height 1, 800 ahead of an air spawn at 80,
                // so the aircraft has to descend to reach it.
                landing.targetPoint = At("LandingZone", 0, 1, 800);
                Trigger(landing.targetPoint, "Landing", 30);
                landing._childObjects = extras.ToArray();
                // This is true only for mission 2, the first landing mission; missions 7, 12, 17
                // and 22 get false.
                landing.level2 = n == 2;
                break;
            case 3:
                Level3 drops = root.AddComponent<Level3>();
                // The three drop points sit at x -100, 0 and 100 and at z 400, 700 and 1000.
                // Level3 gets no child objects here.
                drops.childObjects = new GameObject[3];
                for (int i = 0; i < 3; i++) Trigger(drops.childObjects[i] = At("DropPoint" + (i + 1), 100 * (i - 1), 5, 400 + 300 * i), "DropPoint", 25);
                break;
            case 4:
                Level4 stars = root.AddComponent<Level4>();
                stars._childObjects = extras.ToArray();
                // The array holds six entries. Indices 0 to 4 are stars spread from x -120 to 120
                // and z 300 to 900. Index 5 is a ring, tagged "Ring", at z 1200.
                stars._stars = new GameObject[6];
                for (int i = 0; i < 5; i++) Trigger(stars._stars[i] = At("Star" + (i + 1), 60 * (i - 2), 80, 300 + 150 * i), "Star", 10);
                Trigger(stars._stars[5] = At("FinalRing", 0, 80, 1200), "Ring", 12);
                break;
            default:
                Level5 place = root.AddComponent<Level5>();
                // Mission 5 gets FirePlace, tag Fire and title "Rescue". Mission 25 gets
                // RescuePlace, tag Rescue and title "Search and Rescue". Missions 10, 15 and 20
                // get TargetArea, tag Target and title "Reach the Target".
                place.targetDrops = 1;
                // The effects camera and the place both start inactive.
                place.effectsCamera = At("EffectsCamera", 0, 40, 500);
                place.effectsCamera.AddComponent<Camera>();
                place.effectsCamera.SetActive(false);
                place.effectOnPlace = At(n == 5 ? "FirePlace" : n == 25 ? "RescuePlace" : "TargetArea", 0, 5, 600);
                Trigger(place.effectOnPlace, n == 5 ? "Fire" : n == 25 ? "Rescue" : "Target", 30);
                place.effectOnPlace.SetActive(false);
                // x -1 lies outside the 0..1 viewport range. title keeps the label's GameObject,
                // not the GUIText.
                place.title = Label("MissionTitle", t, -1, 0.75f, n == 5 ? "Rescue" : n == 25 ? "Search and Rescue" : "Reach the Target").gameObject;
                // The boat sits at height 0, 20 units past the place at 600.
                place.childs = new[] { At("Boat", 0, 0, 620) };
                break;
        }
        // Every mission root starts inactive.
        root.SetActive(false);
        return root;
    }

    static void FinalScene()
    {
        // The main camera starts at (0, 90, -20) with CameraFollow. The particle spots and the
        // finish camera's target hang off it.
        GameObject cam = Camera(0, 90, -20);
        cam.AddComponent<CameraFollow>();
        // Passing null puts the sound icon at the screen corner (0.97, 0.05).
        Events(null);
        Obj("Ground", null, 0, 0, 0);
        Trigger(Obj("Obstacle", null, 500, 60, 500), "Untagged", 20);
        Trigger(Obj("Water", null, -2000, 0, 0), "Untagged", 60);

        // The GameManager object is a plain root. TutorialManager is added to this same object
        // further down.
        GameObject managerObject = new GameObject("GameManager");
        GameManager manager = managerObject.AddComponent<GameManager>();
        manager._currentFlight = new Flight();
        manager._soundManager = SoundsPrefab();
        manager.flightParent = Obj("FlightParent", null, 0, 0, 0);
        // Both arrays hold ten entries, and index i holds aircraft number i + 1. For example,
        // flightsPrefab[0] is Aircraft1.
        manager.flights = new GameObject[10];
        manager.flightsPrefab = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            manager.flights[i] = Obj("Flights" + (i + 1), manager.flightParent.transform, 0, 0, 0);
            manager.flightsPrefab[i] = AircraftPrefab(i + 1);
        }
        // This trigger sits 2 units below the flight parent.
        manager.landingGearTrigger = Obj("LandingGearTrigger", manager.flightParent.transform, 0, -2, 0);
        manager.blastParticle = Prefab("Blast");
        manager.smokeParticle = Prefab("Smoke");
        manager.ringCollectParticle = Prefab("RingParticle");
        manager.starCollectParticle = Prefab("StarParticle");
        manager.waterEffect = Prefab("WaterSplash");
        manager.boostCollectParticle = Prefab("BoostParticle");
        manager.boxesPrefab = Prefab("Box");
        manager.boxesPrefab.AddComponent<Rigidbody>();
        // These three spots are children of the main camera, 10 units ahead of it, so they follow
        // it.
        manager.ringParticlePos = Obj("RingParticlePos", cam.transform, 0, 0, 10);
        manager.starParticlePos = Obj("StarParticlePos", cam.transform, 0, 0, 10);
        manager.boostParticelPos = Obj("BoostParticlePos", cam.transform, 0, 0, 10);

        // The finish camera has its own Camera, targets the main camera at distance 30, and starts
        // inactive.
        FinishCamera finish = Obj("FinishCamera", null, 0, 0, 0).AddComponent<FinishCamera>();
        finish.gameObject.AddComponent<Camera>();
        finish.target = cam;
        finish.distance = 30;
        manager.finishCamera = finish.gameObject;
        finish.gameObject.SetActive(false);

        LevelsManager levels = Obj("LevelsManager", null, 0, 0, 0).AddComponent<LevelsManager>();
        manager._levelsManager = levels;
        // The three 25-entry arrays are all indexed by mission number minus one.
        levels.allLevls = new GameObject[25];
        levels.levelCompletingTimes = new int[25];
        manager.flightPositions = new GameObject[25];
        for (int n = 1; n <= 25; n++)
        {
            // Box drops and the fifth missions start on the ground, the others in the air.
            bool ground = n % 5 == 3 || n % 5 == 0;
            // The spawns form a grid of five columns by five rows, 1000 apart. For mission 7, x =
            // 1000 * (6 % 5) = 1000, z = 1000 * (6 / 5) = 1000 and y = 80. For mission 13, x = z =
            // 2000 and y = 1, since 13 % 5 is 3.
            Vector3 spawn = new Vector3(1000 * ((n - 1) % 5), ground ? 1 : 80, 1000 * ((n - 1) / 5));
            manager.flightPositions[n - 1] = Obj("Spawn" + n.ToString("00"), null, spawn.x, spawn.y, spawn.z);
            levels.allLevls[n - 1] = Mission(n, spawn, levels.transform);
            // Every level gets the same value, 120.
            levels.levelCompletingTimes[n - 1] = 120;
        }

        UIManager ui = Obj("UIManager", null, 0, 0, 0).AddComponent<UIManager>();
        ui.playArea = Obj("PlayArea", ui.transform, 0, 0, 0);
        Transform play = ui.playArea.transform;
        // The pause button is kept in no field; it is found only by its name.
        Button("pause", play, 0.05f, 0.93f);
        ui.brakeButton = Button("brake", play, 0.9f, 0.1f);
        ui.landingGearButton = Button("landing gear", play, 0.9f, 0.22f);
        ui.throttle = Button("throttle", play, 0.06f, 0.3f);
        // The throttle is a tall strip, 40 by 200 pixels, instead of the default 80 by 40.
        ui.throttle.pixelInset = new Rect(-20, -100, 40, 200);
        ui.dropButton = Button("drop", play, 0.75f, 0.1f);
        ui.fireDrop = Button("fireDrop", play, 0.75f, 0.22f);
        ui.rescueDrop = Button("rescueDrop", play, 0.75f, 0.34f);
        // All three drop buttons start disabled. The command reader skips disabled GUITextures
        // both when clicking and when listing them.
        ui.dropButton.enabled = ui.fireDrop.enabled = ui.rescueDrop.enabled = false;
        ui.gearDown = new Texture("gearDown"); ui.gearUp = new Texture("gearUp");
        ui.brakeOn = new Texture("brakeOn"); ui.brakeOff = new Texture("brakeOff");
        // The pop-up and its empty text start inactive.
        ui.popUp = Obj("PopUp", play, 0, 0, 0);
        ui.popUpText = Label("popUpText", ui.popUp.transform, 0.5f, 0.8f, "");
        ui.popUp.SetActive(false);
        // Each panel's buttons stack from y 0.7 down, and the panel starts inactive.
        ui.levelPause = Panel("PausePage", ui.transform, "PauseClose", "PlayAreaStoreButton", "RETRY", "home");
        ui.storeParent = Panel("StorePage", ui.transform, "buy0", "buy1", "buy2", "buy3", "storeBackPlayArea");
        ui.exitPopUp = Panel("ExitPopup", ui.transform, "ExitYes", "ExitCancel");
        ui.ratePopUp = Panel("RatePopUp", ui.transform, "Rate", "Later", "CancelRate");
        ui.sharePopUp = Panel("SharePopUp", ui.transform, "ShareNow", "FBLIKE", "CancelShare");
        ui.introLevelComplete = Panel("IntroComplete", ui.transform, "next");
        ui.introLevelFail = Panel("IntroFail", ui.transform, "retry");

        // Page makes next, retry and Menu as parts that start hidden to the right. The board's
        // three stars sit at x -0.1, 0 and 0.1 relative to the board.
        ui.levelComplete = Page("CompletePage", "next", "retry", "Menu");
        Transform board = Part("CompleteBoard", ui.levelComplete.transform, 0.5f, 0.3f).transform;
        LevelComplete complete = ui.levelComplete.gameObject.AddComponent<LevelComplete>();
        complete.stars = new[] { Button("star1", board, -0.1f, 0.1f), Button("star2", board, 0, 0.1f), Button("star3", board, 0.1f, 0.1f) };
        ui.levelScoreVal = Label("levelScoreVal", board, 0, 0, "");
        // The particle camera is a separate root, and it and its three StarBurst children all
        // start inactive.
        complete.particleCamera = Obj("ParticleCamera", null, 0, 0, 0);
        complete.particleCamera.SetActive(false);
        complete.particles = new GameObject[3];
        for (int i = 0; i < 3; i++) (complete.particles[i] = Obj("StarBurst" + (i + 1), complete.particleCamera.transform, 0, 0, 0)).SetActive(false);
        manager._levelComplete = complete;

        ui.levelFail = Page("FailPage", "RETRY", "home", "Menu");
        Transform failBoard = Part("FailBoard", ui.levelFail.transform, 0.5f, 0.3f).transform;
        LevelFail fail = ui.levelFail.gameObject.AddComponent<LevelFail>();
        // TimeUp and Crashed share the same spot on the fail board.
        fail.timeUp = Button("TimeUp", failBoard, 0, 0.1f);
        fail.crashed = Button("Crashed", failBoard, 0, 0.1f);
        manager._levelFail = fail;

        // The start info sits at z 5, with its text above its OK button.
        manager.levelInfoOnStart = Obj("StartInfo", null, 0, 0, 5);
        manager.levelInfoOnStart.AddComponent<LevelInfoOnStartGame>().textField = Label("missionText", manager.levelInfoOnStart.transform, 0.5f, 0.6f, "");
        Button("InfoOk", manager.levelInfoOnStart.transform, 0.5f, 0.4f);

        TutorialManager tutorial = managerObject.AddComponent<TutorialManager>();
        tutorial.tutoPanel = Obj("TutoPanel", null, 0, 0, 6);
        tutorial.tutoText = Label("tutoText", tutorial.tutoPanel.transform, 0.5f, 0.6f, "");
        Button("TutoOk", tutorial.tutoPanel.transform, 0.5f, 0.4f);
        // The tutorial has three general steps, and the landing hint is kept apart from them.
        tutorial.steps = new[] { "Slide the throttle up to speed up", "Tilt to turn and climb", "Follow the radar to the rings" };
        tutorial.landingStep = "Slow down, lower the landing gear and land on the marked area";

        // The radar is built from two components. RadarDisplay draws blips and pointers inside the
        // RadarScreen button. Radar maps the Star and Booster tags to dots.
        RadarDisplay radar = Obj("RadarDisplay", null, 0, 0, 0).AddComponent<RadarDisplay>();
        radar.textureNear = new Texture2D("blip"); radar.textureFar = new Texture2D("pointer");
        radar.starTexture = new Texture2D("starBlip"); radar.boostTexture = new Texture2D("boostBlip");
        radar.targetNear = new List<GameObject>(); radar.targetFar = new List<GameObject>(); radar.totalTargets = new List<GameObject>();
        radar.mapScaleNear = 0.1f;
        radar.maxDifference = 600;
        radar.temp = 90;
        radar.size = new Vector2(8, 8);
        radar.centerObject = cam;
        // Button places the screen at z 1, and the subtraction brings it to z 0. The pointer at
        // the same spot gets the same shift.
        radar.radarTexture = Button("RadarScreen", play, 0.85f, 0.8f);
        radar.radarTexture.pixelInset = new Rect(-64, -64, 128, 128);
        radar.radarTexture.transform.localPosition -= new Vector3(0, 0, 1);
        // One GUITexture fills both fields.
        radar.farTextureForWidth = radar.radar1Texture = Button("RadarPointer", play, 0.85f, 0.8f);
        radar.farTextureForWidth.transform.localPosition -= new Vector3(0, 0, 1);
        Radar pickups = Obj("Radar", null, 0, 0, 0).AddComponent<Radar>();
        pickups.radarBG = new Texture("radarBG");
        // Both radar parts centre on the main camera, not on the aircraft.
        pickups.centerObject = cam.transform;
        pickups.RadaObjects = new[] { new Radar.RComp { TagName = "Star", OnRadar = new Texture("starDot") }, new Radar.RComp { TagName = "Booster", OnRadar = new Texture("boostDot") } };
    }
}
