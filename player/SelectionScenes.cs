// The aircraft selection and level selection scenes.
using UnityEngine;

public static partial class Scenes
{
    static void FlightSelectionScene()
    {
        // Ten children, Flight1 to Flight10, sit at the selection object's origin.
        FlightSelection select = Obj("FlightSelection", null, 0, 0, 0).AddComponent<FlightSelection>();
        for (int i = 1; i <= 10; i++) Obj("Flight" + i, select.transform, 0, 0, 0);
        select._menuCamera = OrbitCamera(select.transform);
        Events(null);
        // Each array holds ten entries, one per Flight child. The first cost is 0, and the last
        // entries are 10000 and 22.
        select.costs = new float[] { 0, 1000, 2000, 3000, 4000, 5000, 6000, 7000, 8000, 10000 };
        select.distances = new float[] { 12, 13, 14, 15, 16, 17, 18, 19, 20, 22 };
        select.flightDetailsTextures = Textures("flightDetails", 10);
        select.flightDetails = Button("FlightDetails", null, 0.85f, 0.6f);
        select.boardTextures = new GUITexture[10];
        // The boards are a vertical swipe list, longer than the screen, in front of its back board.
        SwipeScript list = Obj("BoardList", null, 0.1f, 0.75f, 1).AddComponent<SwipeScript>();
        // The list sits at y 0.75, equal to _min, and _max is 1.5. All ten boards are made at the
        // list's origin; this code gives them no spacing.
        list._distance = -0.15f;
        list._min = 0.75f;
        list._max = 1.5f;
        list.backBoard = Button("BackBoard", null, 0.1f, 0.5f);
        // The back board sits at z 0, behind the list at z 1, with a tall 100 by 360 pixel inset.
        list.backBoard.transform.localPosition = new Vector3(0.1f, 0.5f, 0);
        list.backBoard.pixelInset = new Rect(-50, -240, 100, 360);
        for (int i = 0; i < 10; i++) select.boardTextures[i] = Button("Board" + (i + 1), list.transform, 0, 0);
        select.greenTexture = new Texture("greenBoard");
        select.normalTexture = new Texture("normalBoard");
        // Play and buyFlight share one spot.
        select.playButton = Button("Play", null, 0.85f, 0.35f);
        select.buyButton = Button("buyFlight", null, 0.85f, 0.35f);
        select.costBoard = Button("CostBoard", null, 0.65f, 0.35f);
        select.flightCost = Label("flightCost", select.costBoard.transform, 0, 0, "");
        select.totalscore = Label("totalscore", null, 0.4f, 0.93f, "");
        select.totalStars = Label("totalStars", null, 0.6f, 0.93f, "");
        Button("FlightSelectionBack", null, 0.1f, 0.93f);
        Button("FlightSelstoreButton", null, 0.9f, 0.93f);
        select._storeParent = Page("FlightStorePage", "buy0", "buy1", "buy2", "buy3");
        // Both side pop-ups start shown. SidePopUp is one z step in front of its background, and
        // its close button is a child of it.
        select._bgforSidePopUp = Part("BgForSidePopUp", null, 0.2f, 0.6f, true);
        select._fromSideMovingPopUp = Part("SidePopUp", null, 0.2f, 0.6f, true);
        select._fromSideMovingPopUp.transform.localPosition += new Vector3(0, 0, 1);
        Button("CloseSidePopUp", select._fromSideMovingPopUp.transform, 0.05f, 0.05f);
    }

    static void LevelSelectionScene()
    {
        Camera(0, 0, -10);
        Events(null);

        GameObject root = new GameObject("LevelSelctions");
        // xDir makes the swipe horizontal. The range -4..0 matches the five pages placed one unit
        // apart at x 0 to 4.
        SwipeScript swipe = Obj("LevelPages", root.transform, 0, 0, 0).AddComponent<SwipeScript>();
        swipe.xDir = true;
        swipe._min = -4;
        swipe._max = 0;
        LevelSelctions select = root.AddComponent<LevelSelctions>();
        select._swipe = swipe;
        select.levelsParent = new GameObject[5];
        select.levelsScoreVal = new GUIText[25];
        select.levelsScores = new int[25];
        select.levelImages = Textures("levelImage", 25);
        for (int p = 0; p < 5; p++)
        {
            // Page p sits at local x p.
            select.levelsParent[p] = Obj("Page" + (p + 1), swipe.transform, p, 0, 0);
            for (int i = 0; i < 5; i++)
            {
                // Levels are numbered page by page. For p = 2 and i = 3, n = 14, and Level14 sits
                // at x 0.1 + 0.6 = 0.7.
                int n = p * 5 + i + 1;
                GUITexture level = Button("Level" + n.ToString("00"), select.levelsParent[p].transform, 0.1f + 0.2f * i, 0.5f);
                level.gameObject.AddComponent<SetLevelsStars>();
                // Each level has three stars at x -0.04, 0 and 0.04 relative to it.
                for (int s = 1; s <= 3; s++) Button("star" + s, level.transform, 0.04f * (s - 2), 0.1f);
                // The scores grow by 50 per level: 300 for level 1 and 1500 for level 25.
                select.levelsScores[n - 1] = 250 + 50 * n;
                select.levelsScoreVal[n - 1] = Label("LevelScore" + n.ToString("00"), level.transform, 0, -0.1f, "");
            }
        }
        select.dotRound = Button("PageDot", null, 0.3f, 0.1f).gameObject;

        // The top bar starts shown, carrying the back and store buttons and the totals.
        select._topBar = Part("TopBar", null, 0.5f, 0.93f, true);
        Button("LevSelBack", select._topBar.transform, -0.4f, 0);
        Button("LevStoreButton", select._topBar.transform, 0.4f, 0);
        select.totalScore = Label("totalScore", select._topBar.transform, -0.1f, 0, "");
        select.totalStars = Label("totalStars", select._topBar.transform, 0.1f, 0, "");
        // This page has no buttons and starts shown. The next and previous arrows are shown parts
        // on it.
        select._levelSelPage = Page("LevelSelPage", true);
        Part("nextLev", select._levelSelPage.transform, 0.95f, 0.3f, true);
        Part("prevLev", select._levelSelPage.transform, 0.05f, 0.3f, true);
        select._storePage = Page("LevelStorePage", "buy0", "buy1", "buy2", "buy3");
        // The lock covers the page's level buttons, in front of them.
        select.lockLevelsBg = Part("LockBg", null, 0.5f, 0.5f);
        select.lockLevelsBg.GetComponent<GUITexture>().pixelInset = new Rect(-360, -70, 720, 140);
        // Part set z 1, and this raises it to 3. Both stored places are set to z 3 as well, so the
        // lock stays in front when it moves.
        select.lockLevelsBg.transform.localPosition += new Vector3(0, 0, 2);
        select.lockLevelsBg.shownPosition.z = select.lockLevelsBg.hiddenPosition.z = 3;
        // The title starts at its hidden place, x 2.5, and both stored places keep the label's z
        // of 2.
        select.lockLevelsTitle = Label("LockTitle", null, 2.5f, 0.6f, "Locked").gameObject.AddComponent<MoveUIBase>();
        select.lockLevelsTitle.shownPosition = new Vector3(0.5f, 0.6f, 2);
        select.lockLevelsTitle.hiddenPosition = new Vector3(2.5f, 0.6f, 2);

        select.levelInfo = Page("LevelInfoPage", "Accept", "InfoClose");
        select.levelImage = Part("InfoImage", select.levelInfo.transform, 0.25f, 0.5f).GetComponent<GUITexture>();
        Transform board = Part("InfoBoard", select.levelInfo.transform, 0.7f, 0.5f).transform;
        // Each fixed caption in the left column faces an empty value label in the right column of
        // the info board.
        select.missionScoreText = Label("missionScoreText", board, -0.1f, 0.1f, "Mission");
        select.dontRetryText = Label("dontRetryText", board, -0.1f, 0, "No Retry");
        select.starsScoreText = Label("starsScoreText", board, -0.1f, -0.1f, "Stars");
        select.missionScore = Label("missionScore", board, 0.1f, 0.1f, "");
        select.dontRetryScore = Label("dontRetryScore", board, 0.1f, 0, "");
        select.StarScore = Label("StarScore", board, 0.1f, -0.1f, "");

        select.handSymbol = Button("HandSymbol", null, 0.1f, 0.6f);
        // As in aircraft selection, the side pop-up starts shown in front of its background, with
        // its own close button.
        select._bgforSidePopUp = Part("BgForSidePopUp", null, 0.2f, 0.75f, true);
        select._sidePopupUnlockAllLevels = Part("SidePopUp", null, 0.2f, 0.75f, true);
        select._sidePopupUnlockAllLevels.transform.localPosition += new Vector3(0, 0, 1);
        Button("CloseSidePopUp", select._sidePopupUnlockAllLevels.transform, 0.05f, 0.05f);
    }
}
