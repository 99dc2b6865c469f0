// The "GamePlay" scene, built in code as the Unity editor would load it: every object, component and field
// that the game's scripts reach, and the button listeners that a Unity scene holds. Art is blank placeholders.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class GamePlay
{
    /// <summary>
    /// Build makes the whole scene in one pass and sets every script field from the objects it
    /// creates. The order matters where a field needs an object that already exists. For example,
    /// the gift popup is made before the ball shop and the game-over screen, which both hold it.
    /// Button lambdas capture the local script variables, so they call into the same objects stored
    /// in the fields.
    /// </summary>
    public static void Build()
    {
        // One pair of button sprites is shared by the game-over screen and the daily-reward popup.
        Sprite EnableButton = Art<Sprite>("EnableButton"), DisableButton = Art<Sprite>("DisableButton");

        // Track and round
        GameController game = Make("GameController").AddComponent<GameController>();
        // Range(0, 10) yields ten materials, Mat0 to Mat9.
        game.Mat = Enumerable.Range(0, 10).Select(i => Art<Material>("Mat" + i)).ToArray();
        // RampDay sits at index 0 and RampNight at index 1.
        game.RampTexture = new[] { Art<Texture>("RampDay"), Art<Texture>("RampNight") };
        // There are eighty ball textures, Ball0 to Ball79. BallShopPrefebScript.ShowData indexes
        // BallTexture by ball number, so any ball number passed there must stay below 80.
        game.BallTexture = Enumerable.Range(0, 80).Select(i => Art<Texture>("Ball" + i)).ToList();
        // There is one trail texture per ball texture, so this list also holds 80.
        game.TrailTextures = Enumerable.Range(0, 80).Select(i => Art<Texture>("Trail" + i)).ToList();
        // Five sprites make up the score-rise animation frames, UpScore0 to UpScore4.
        game.UpScoreAnim = Enumerable.Range(0, 5).Select(i => Art<Sprite>("UpScore" + i)).ToArray();
        // Both walls are built with collider set to false and a null tag, so they keep their
        // default tag and have no Collider. The single wall in each list is also registered as a
        // prefab.
        game.LeftWallList.Add(Prefab(Solid("LeftWall", null, null, Vector3.zero, new Vector3(0.5f, 1, 2.4f), false)));
        game.RightWallList.Add(Prefab(Solid("RightWall", null, null, Vector3.zero, new Vector3(0.5f, 1, 2.4f), false)));
        // The mini breaker and the diamond keep the default collider, and each is tagged for its
        // kind.
        game.MiniBreaker = Prefab(Solid("MiniBreaker", null, "Wall", Vector3.zero, new Vector3(1.5f, 0.7f, 0.5f)));
        game.MiniBreaker.AddComponent<CubeRayHit>();
        game.Diamond = Prefab(Solid("Diamond", null, "Diamond", Vector3.zero, new Vector3(0.6f, 0.6f, 0.6f)));
        game.Diamond.AddComponent<BallJumpCollider>();
        // The four section prefabs come from the builder methods below, each of which returns one
        // root object.
        game.RampPrefeb = Prefab(Ramp());
        game.SimpleLinePrefeb = Prefab(SimpleLine());
        game.OppositeLine = Prefab(OppositeLine());
        game.UpDwonPrefeb = Prefab(UpDown());
        // These are empty root-level holders, one per kind of spawned piece, stored in the
        // controller's fields.
        game.LeftWallParent = Make("LeftWallParent");
        game.RightWallParent = Make("RightWallParent");
        game.RampParent = Make("RampParent");
        game.BreakerParent = Make("BreakerParent");
        game.RubyParent = Make("RubyParent");
        game.AnimAteBreakerParent = Make("AnimAteBreakerParent");
        // One ramp is in the scene from the start. SetParent with false keeps its local values,
        // and then the world position is set directly to z 70.
        GameObject firstRamp = Object.Instantiate(game.RampPrefeb);
        firstRamp.name = "Ramp";
        firstRamp.transform.SetParent(game.RampParent.transform, false);
        firstRamp.transform.position = new Vector3(0, 0, 70);

        // Five child objects under SoundManager each carry one AudioSource and fill one of its
        // five fields.
        SoundManager sound = Make("SoundManager").AddComponent<SoundManager>();
        sound.BUttonClick = Make("BUttonClick", sound.gameObject).AddComponent<AudioSource>();
        sound.GameSound = Make("GameSound", sound.gameObject).AddComponent<AudioSource>();
        sound.BallJump = Make("BallJump", sound.gameObject).AddComponent<AudioSource>();
        sound.BallDestroy = Make("BallDestroy", sound.gameObject).AddComponent<AudioSource>();
        sound.CoinCollect = Make("CoinCollect", sound.gameObject).AddComponent<AudioSource>();

        AdManager ads = Make("AdManager").AddComponent<AdManager>();
        ads.InterstitialUnityId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        ads.BannersUnityId = "YOUR_BANNER_AD_UNIT_ID";

        // The ball has a Renderer and Collider from Solid, sits at (0, 0.5, 0) with unit scale,
        // and gets no tag.
        GameObject ball = Solid("Ball", null, null, new Vector3(0, 0.5f, 0), new Vector3(1, 1, 1));
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<LineRenderer>();
        ball.AddComponent<trialrendrer>();
        BallAction action = ball.AddComponent<BallAction>();
        // These are six opaque colours, in order reddish, orange, yellow, green, blue and violet.
        action.color = new Color[] { new Color(1, 0.3f, 0.3f, 1), new Color(1, 0.6f, 0, 1), new Color(1, 1, 0.2f, 1), new Color(0.3f, 0.8f, 0.3f, 1), new Color(0.3f, 0.5f, 1, 1), new Color(0.7f, 0.3f, 1, 1) };
        // The trail is its own root object, not a child of the ball, and its TrailScript gets yPos
        // 0.2.
        action.TrailRendererInsit = Make("Trail");
        action.TrailRendererInsit.AddComponent<TrailRenderer>();
        action.TrailRendererInsit.AddComponent<TrailScript>().yPos = 0.2f;
        // The camera starts 6 up and 8 back. CameraController later keeps whatever z gap to the
        // ball it measures on its first following frame.
        Make("Main Camera").AddComponent<CameraController>().transform.position = new Vector3(0, 6, -8);
        // This is a 10 × 4 × 1 collider box at z 5, ahead of the ball's start at z 0.
        Solid("Camerafollowstart", null, null, new Vector3(0, 0.5f, 5), new Vector3(10, 4, 1)).AddComponent<Camerafollowstart>();

        // Screens
        GameObject canvas = Make("Canvas");
        // Every screen below is a child of this one Canvas object, while UiManager sits apart at
        // the root.
        UiManager ui = Make("UiManager").AddComponent<UiManager>();
        game.HeadingPanel = Make("HeadingPanel", canvas);
        ui.Diamond = Label(game.HeadingPanel, "Diamond");
        // ScorePanel starts hidden. Its Score text starts at "0" and is stored both as
        // UiManager.Score and GameController.ScoreText, so both scripts write to the same Text.
        ui.ScorePanel = Make("ScorePanel", canvas, false);
        ui.Score = game.ScoreText = Label(ui.ScorePanel, "Score", "0");
        Make("Particleprefeb", ui.ScorePanel);
        // The score-rise prefab holds only an Image.
        game.UpScoreAnimPrefeb = Prefab(Make("UpScoreAnim"));
        game.UpScoreAnimPrefeb.AddComponent<Image>();
        // HighScoreAnimObj and MissionAnim are active canvas children placed at y 436 and y 450.
        game.HighScoreAnimObj = Make("HighScoreAnimObj", canvas, true, 0, 436);
        // DummyBall is a hidden root object with a Renderer, outside the canvas.
        ui.DummyBall = Make("DummyBall", null, false);
        ui.DummyBall.AddComponent<Renderer>();
        ui.Crown = Make("Crown", canvas);
        ui.MissionAnim = Make("MissionAnim", canvas, true, 0, 450);

        // Each screen is a hidden canvas child with its script on the screen object itself, and
        // its labels and buttons hang under it.
        MainMenu menu = ui.MainMenuScript = Make("MainMenu", canvas, false).AddComponent<MainMenu>();
        ui.Title = Label(menu.gameObject, "Title", "ROLL ON");
        ui.BestScore = Label(menu.gameObject, "BestScore");
        // The same Play button goes into both UiManager.Play and MainMenu.Play, and a tap calls
        // GameStart.
        ui.Play = menu.Play = Press(menu.gameObject, "Play", ui.GameStart);
        // The string passed tells OnClickBallShop and OnClickSetting which screen opened them:
        // MainMenu here, GameOver on the game-over screen.
        menu.BallShop = Press(menu.gameObject, "BallShop", () => ui.OnClickBallShop("MainMenu"));
        menu.Setting = Press(menu.gameObject, "Setting", () => ui.OnClickSetting("MainMenu"));
        // LeaderBoard and Share get no listener from this builder.
        menu.LeaderBoard = Press(menu.gameObject, "LeaderBoard");
        menu.Share = Press(menu.gameObject, "Share");

        // The swipe hint starts hidden and holds the Hand object and a fixed SWIPE TO STEER text.
        ui.SwipeGesture = Make("SwipeGesture", canvas, false);
        ui.Hand = Make("Hand", ui.SwipeGesture);
        Label(ui.SwipeGesture, "SwipeText", "SWIPE TO STEER");

        // The game-over screen starts hidden. Its sprites are set here, and its buttons get no
        // listeners except Setting, BallShop and the popup and panel buttons noted below.
        GameOver over = ui.GameOverScript = Make("GameOver", canvas, false).AddComponent<GameOver>();
        over.EnableButton = EnableButton;
        over.DisableButton = DisableButton;
        over.DayMode = Art<Sprite>("DayMode");
        over.NightMOde = Art<Sprite>("NightMode");
        over.Circle1 = Make("Circle1", over.gameObject);
        over.Circle2 = Make("Circle2", over.gameObject);
        // This WhiteLine starts hidden. The later WhiteLines under PresentReady, Brightness and
        // the BallButton entries also start hidden, at local x -410.
        over.WhiteLine = Make("WhiteLine", over.gameObject, false);
        over.PlusIcon = Make("PlusIcon", over.gameObject);
        over.TotalDiamond = Label(over.gameObject, "TotalDiamond");
        over.CurrentgameScore = Label(over.gameObject, "CurrentgameScore");
        over.JumpWall = Label(over.gameObject, "JumpWall");
        over.Restart = Press(over.gameObject, "Restart");
        over.PresentReady = Press(over.gameObject, "PresentReady");
        // PresentReady carries a fixed PRESENT label, a timer text, a Ready image and a hidden
        // WhiteLine.
        Label(over.PresentReady.gameObject, "Label", "PRESENT");
        over.PresentTimer = Label(over.PresentReady.gameObject, "PresentTimer");
        Make("Ready", over.PresentReady.gameObject).AddComponent<Image>();
        Make("WhiteLine", over.PresentReady.gameObject, false, -410);
        // The NEW BALL and RARE BALL buttons share one layout from BallButton.
        over.NewBall = BallButton(over.gameObject, "NewBall", "NEW BALL");
        over.RareBall = BallButton(over.gameObject, "RareBall", "RARE BALL");
        over.GetGemVideo = Press(over.gameObject, "GetGemVideo");
        over.Brightness = Press(over.gameObject, "Brightness");
        over.PlayLightMode = Label(over.Brightness.gameObject, "PlayLightMode");
        Make("WhiteLine", over.Brightness.gameObject, false, -410);
        over.Mission = Press(over.gameObject, "Mission");
        over.MissionText = Label(over.Mission.gameObject, "MissionText");
        over.MissionTimer = Label(over.Mission.gameObject, "MissionTimer");
        over.LeaderBoard = Press(over.gameObject, "LeaderBoard");
        over.Share = Press(over.gameObject, "Share");
        over.Setting = Press(over.gameObject, "Setting", () => ui.OnClickSetting("GameOver"));
        over.BallShop = Press(over.gameObject, "BallShop", () => ui.OnClickBallShop("GameOver"));
        // KeepPlayIngPopup is a sibling of GameOver under the canvas, not its child, so hiding
        // GameOver does not deactivate it in the hierarchy.
        over.KeepPlayIngPopup = Make("KeepPlayIngPopup", canvas, false);
        over.RarealertCointext = Label(over.KeepPlayIngPopup, "RarealertCointext");
        // This Close button only deactivates the popup.
        Press(over.KeepPlayIngPopup, "Close", () => over.KeepPlayIngPopup.SetActive(false));

        ui.getGemsPanel = Make("GetGemsPanel", canvas, false);
        // The video button lives in GetGemsPanel but is stored on the game-over script and calls
        // its StartVideo. The panel's Close calls CloseGetGemsPanel.
        over.GetGemVideoBtn = Press(ui.getGemsPanel, "GetGemVideoBtn", over.StartVideo);
        Press(ui.getGemsPanel, "Close", ui.CloseGetGemsPanel);

        // The settings popup starts hidden with four sprites, one diamond label and eight buttons,
        // none of which gets a listener here.
        SettingPopup setting = ui.SettingPop = Make("SettingPopup", canvas, false).AddComponent<SettingPopup>();
        setting.SoundOn = Art<Sprite>("SoundOn");
        setting.SoundOff = Art<Sprite>("SoundOff");
        setting.LightMode = Art<Sprite>("LightMode");
        setting.DarkMode = Art<Sprite>("DarkMode");
        setting.DiamondValue = Label(setting.gameObject, "DiamondValue");
        setting.Sound = Press(setting.gameObject, "Sound");
        setting.PlayMode = Press(setting.gameObject, "PlayMode");
        setting.Fb = Press(setting.gameObject, "Fb");
        setting.Rating = Press(setting.gameObject, "Rating");
        setting.Like = Press(setting.gameObject, "Like");
        setting.Nibble = Press(setting.gameObject, "Nibble");
        setting.RemoveAds = Press(setting.gameObject, "RemoveAds");
        setting.Back = Press(setting.gameObject, "Back");

        // The gift popup is stored in three places: UiManager.GiftPopup as the object,
        // GameOver.GiftPopScript, and BallShopScript.gIFT as the script.
        GiftPopup gift = Make("GiftPopup", canvas, false).AddComponent<GiftPopup>();
        ui.GiftPopup = gift.gameObject;
        over.GiftPopScript = gift;
        gift.GiftBox = Make("GiftBox", gift.gameObject);
        // Zero scale makes GiftBox invisible even though it is active, until something scales it
        // up.
        gift.GiftBox.transform.localScale = Vector3.zero;
        // BoxTop starts hidden at local (0, -208, -400), and BoxBottom is active at scale 400.
        Make("BoxTop", gift.GiftBox, false, 0, -208, -400);
        Make("BoxBottom", gift.GiftBox).transform.localScale = new Vector3(400, 400, 400);
        // UIDATA starts hidden and holds the gift's ball, texts, CountryData and four buttons.
        gift.UIDATA = Make("UIDATA", gift.gameObject, false);
        gift.Ball = Make("Ball", gift.UIDATA);
        gift.Ball.AddComponent<Renderer>();
        gift.BallTYpeText = Label(gift.UIDATA, "BallTYpeText");
        gift.CountryData = Make("CountryData", gift.UIDATA);
        gift.CountryText = Label(gift.CountryData, "CountryText");
        gift.DiamondVAlue = Label(gift.UIDATA, "DiamondVAlue");
        gift.PlayViaShop = Press(gift.UIDATA, "PlayViaShop");
        gift.PlayViaGameoVer = Press(gift.UIDATA, "PlayViaGameoVer");
        gift.Rate = Press(gift.UIDATA, "Rate");
        gift.Share = Press(gift.UIDATA, "Share");

        BallShopScript shop = ui.BallShop = Make("BallShop", canvas, false).AddComponent<BallShopScript>();
        shop.gIFT = gift;
        shop.GiftPopoup = gift.gameObject;
        shop.TopPanel = Make("TopPanel", shop.gameObject);
        shop.TopPanel.AddComponent<Image>();
        shop.TopBAr = Make("TopBAr", shop.gameObject);
        shop.TotalCoin = Label(shop.TopBAr, "TotalCoin");
        // Back calls HidePopup, Video calls StartVideoRewardAd, and Facebook gets no listener.
        Press(shop.TopBAr, "Back", shop.HidePopup);
        shop.Video = Press(shop.TopBAr, "Video", shop.StartVideoRewardAd);
        shop.Facebook = Press(shop.TopBAr, "Facebook");
        shop.Regular = Make("Regular", shop.gameObject);
        shop.Flag = Make("Flag", shop.gameObject);
        shop.Rare = Make("Rare", shop.gameObject);
        // BallMain and DestroyBall start hidden, each with a Renderer; BallMain also has a
        // LineRenderer.
        shop.BallMain = Make("BallMain", shop.gameObject, false);
        shop.BallMain.AddComponent<Renderer>();
        shop.BallMain.AddComponent<LineRenderer>();
        shop.TrailObject = Make("TrailObject", shop.gameObject);
        shop.DestroyBall = Make("DestroyBall", shop.gameObject, false);
        shop.DestroyBall.AddComponent<Renderer>();
        shop.CurveObj = Make("CurveObj", shop.gameObject);
        // This makes three hidden children, Curve0 to Curve2, each with a Renderer.
        for (int i = 0; i < 3; i++) Make("Curve" + i, shop.CurveObj, false).AddComponent<Renderer>();
        // This is the template for one shop entry. The Image and Button sit on its root, while the
        // ball image, price text and lock image are children that BallShopPrefebScript.ShowData
        // fills per ball.
        shop.BallShopPrefeb = Prefab(Make("BallShopPrefeb"));
        shop.BallShopPrefeb.AddComponent<Image>();
        BallShopPrefebScript entry = shop.BallShopPrefeb.AddComponent<BallShopPrefebScript>();
        entry.BallButton = shop.BallShopPrefeb.AddComponent<Button>();
        entry.BallImage = Make("BallImage", shop.BallShopPrefeb);
        entry.BallImage.AddComponent<Renderer>();
        entry.PriceText = Label(shop.BallShopPrefeb, "PriceText");
        entry.LockImage = Make("LockImage", shop.BallShopPrefeb);
        entry.LockImage.AddComponent<Image>();
        // One AlertPopup object is stored in both UiManager and the shop. An entry shows the popup
        // it was given when the player has too few diamonds.
        ui.AlertPopup = shop.AlertPopup = Make("AlertPopup", canvas, false);
        Label(ui.AlertPopup, "AlertText", "NOT ENOUGH DIAMONDS");
        Press(ui.AlertPopup, "Close", () => ui.AlertPopup.SetActive(false));

        DailyRewardPopup daily = ui.DailyReward = Make("DailyReward", canvas, false).AddComponent<DailyRewardPopup>();
        daily.EnableButton = EnableButton;
        daily.DisableButton = DisableButton;
        daily.Timer = Label(daily.gameObject, "Timer");
        daily.DiamondValue = Label(daily.gameObject, "DiamondValue");
        // Range(1, 5) gives Day1 to Day5. Each lambda captures its own n, so tapping Day3 calls
        // OnCliCkButton(3).
        daily.DayButton = Enumerable.Range(1, 5).Select(n => Press(daily.gameObject, "Day" + n, () => daily.OnCliCkButton(n))).ToArray();
        // All five day buttons start not interactable.
        foreach (Button day in daily.DayButton) day.interactable = false;
        Press(daily.gameObject, "Close", () => daily.gameObject.SetActive(false));

        ui.Misson = Missions(canvas);

        // In the quit popup, Yes calls GameLeft, No only hides the popup, and Exit calls
        // OnCloseApp.
        ui.GameQuit = Make("GameQuit", canvas, false);
        Label(ui.GameQuit, "QuitText", "DO YOU WANT TO QUIT?");
        Press(ui.GameQuit, "Yes", ui.GameLeft);
        Press(ui.GameQuit, "No", () => ui.GameQuit.SetActive(false));
        Press(ui.GameQuit, "Exit", ui.OnCloseApp);

        coinAnimation coins = Make("coinAnimation", canvas).AddComponent<coinAnimation>();
        coins.Parent = Make("CoinParent", canvas);
        GameObject coin = Prefab(Make("Coin"));
        coin.AddComponent<Image>();
        // CoinPrefeb is a private field on coinAnimation, so it is set by reflection to a
        // one-element array holding the coin prefab.
        Serialized(coins, "CoinPrefeb", new[] { coin });
    }

    /// <summary>
    /// Missions builds the hidden mission screen. Three rows, Mission1 to Mission3, each get four
    /// hidden buttons wired with that row's number, and the script's per-row arrays are filled at
    /// indexes 0 to 2.
    /// </summary>
    static Dev_MissionScript Missions(GameObject canvas)
    {
        Dev_MissionScript mission = Make("Misson", canvas, false).AddComponent<Dev_MissionScript>();
        mission.EnableSprite = Art<Sprite>("EnableSprite");
        mission.DisableSprite = Art<Sprite>("DisableSprite");
        mission.PinkSprite = Art<Sprite>("PinkSprite");
        mission.MissionNo = Label(mission.gameObject, "MissionNo");
        mission.MissionNo.gameObject.AddComponent<Animator>();
        // The MissionTimer text sits inside its own MissionTimerPanel child.
        mission.MissionTimer = Label(Make("MissionTimerPanel", mission.gameObject), "MissionTimer");
        mission.PlayedGAmes = Label(mission.gameObject, "PlayedGAmes");
        mission.Coin = Label(mission.gameObject, "Coin");
        mission.FB = Press(mission.gameObject, "FB", mission.OnCLickFb);
        Press(mission.gameObject, "Close", mission.OnClickCLose);
        GameObject list = Make("Missions", mission.gameObject);
        GameObject[] rows = new GameObject[3];
        mission.WatchVideoStartMission = new GameObject[3];
        mission.SkipVideoBTN = new Button[3];
        mission.WatchTOUnlcok = new Button[3];
        mission.CollectCoinBtn = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // n is copied on each pass, so every lambda keeps its own 1-based row number. Row
            // index 0 calls with 1, and so on.
            int n = i + 1;
            rows[i] = Make("Mission" + n, list);
            rows[i].AddComponent<Image>();
            // The titles in row order are PLAY 10 GAMES, SCORE 60 and LIKE OUR PAGE.
            Label(rows[i], "Title", new[] { "PLAY 10 GAMES", "SCORE 60", "LIKE OUR PAGE" }[i]);
            Label(rows[i], "Number");
            Make("Icon", rows[i]).AddComponent<Image>();
            // Only the first two rows get a Progress object.
            if (i < 2) Make("Progress", rows[i]);
            // The last argument false makes all four per-row buttons start hidden.
            mission.WatchVideoStartMission[i] = Press(rows[i], "WatchVideoStartMission" + n, () => mission.WatchVideoToStartMission(n), false).gameObject;
            mission.SkipVideoBTN[i] = Press(rows[i], "SkipVideoBTN" + n, () => mission.SkipMission(n), false);
            mission.WatchTOUnlcok[i] = Press(rows[i], "WatchTOUnlcok" + n, () => mission.WatchToUnLockVideo(n), false);
            mission.CollectCoinBtn[i] = Press(rows[i], "CollectCoinBtn" + n, () => mission.OnclickCollectcoin(n), false).gameObject;
        }
        mission.Mission1 = rows[0];
        mission.Mission2 = rows[1];
        mission.Mission3 = rows[2];
        // Only the third row gets a Button on the row itself, and it starts not interactable.
        mission.Mission3.AddComponent<Button>().interactable = false;
        // Only rows 1 and 2 get a hidden completion-video button, which calls
        // WatchVideoToEndMission with the row number.
        mission.Mission1CompVideo = Press(rows[0], "Mission1CompVideo", () => mission.WatchVideoToEndMission(1), false).gameObject;
        mission.Mission2CompVideo = Press(rows[1], "Mission2CompVideo", () => mission.WatchVideoToEndMission(2), false).gameObject;
        return mission;
    }

    // A ramp: its trigger spans it; a boost and, past it, a breaker to jump; the high-score sign.
    static GameObject Ramp()
    {
        // The ramp is 9 wide, 4 high and 150 long. The boost sits at local z 55 and the breaker at
        // local z 62, raised 0.75 so its 1.5 height starts at the ramp's base.
        GameObject ramp = Solid("Ramp", null, null, Vector3.zero, new Vector3(9, 4, 150));
        RampClone clone = ramp.AddComponent<RampClone>();
        clone.go = Make("RampMesh", ramp);
        clone.go.AddComponent<Renderer>();
        GameObject boost = Solid("Boost", ramp, "Boost", new Vector3(0, 0, 55), new Vector3(9, 1, 1));
        boost.AddComponent<BallJumpCollider>();
        GameObject breaker = Solid("Breaker", ramp, "Wall", new Vector3(0, 0.75f, 62), new Vector3(9, 1.5f, 1));
        RampBrakerColor colour = ramp.AddComponent<RampBrakerColor>();
        // GO holds only the breaker, and the same boost transform goes to both RampBrakerColor and
        // arrowOnPrCircle.
        colour.GO = new[] { breaker };
        colour.boosterTransform = boost.transform;
        arrowOnPrCircle arrow = ramp.AddComponent<arrowOnPrCircle>();
        arrow.boosterTransform = boost.transform;
        arrow.arrowPrefab = Prefab(Make("Arrow"));
        arrow.arrowPrefab.AddComponent<Renderer>();
        ShowHighScore high = ramp.AddComponent<ShowHighScore>();
        // The sign is placed at local (0, 3, 62), above the breaker. Its Score is a TextMesh
        // rather than a canvas Text, because the sign belongs to the ramp object, not the canvas.
        high.HighScorePanel = Make("HighScorePanel", ramp, true, 0, 3, 62);
        high.Score = Make("Score", high.HighScorePanel).AddComponent<TextMesh>();
        return ramp;
    }

    // Nine lines across the track; five run ahead as the ball comes near.
    static GameObject SimpleLine()
    {
        GameObject root = Make("SimpleLine");
        // Nine lines are placed at x = i - 4, which runs from -4 to 4. Each is 1 wide, so together
        // they cover the ramp's 9-unit width.
        root.AddComponent<SimpleLineAnim>().GO = Enumerable.Range(0, 9)
            .Select(i => Solid("Line" + i, root, "Wall", new Vector3(i - 4, 0.5f, 0), new Vector3(1, 1, 0.5f))).ToArray();
        return root;
    }

    // Two halves that narrow to let the ball through, and a block moving across behind them.
    static GameObject OppositeLine()
    {
        GameObject root = Make("OppositeLine");
        // The halves are 4.5 wide and centred at ±2.25, so together they cover x -4.5 to 4.5 with
        // no gap between them.
        root.AddComponent<XScaling>().GO = new[]
        {
            Solid("LeftLine", root, "Wall", new Vector3(-2.25f, 0.5f, 0), new Vector3(4.5f, 1, 0.5f)),
            Solid("RightLine", root, "Wall", new Vector3(2.25f, 0.5f, 0), new Vector3(4.5f, 1, 0.5f))
        };
        MoveIngX mover = root.AddComponent<MoveIngX>();
        // The mover is 1.5 wide and sits 12 units behind the halves at local z 12.
        mover.MoveObj = Solid("Mover", root, "Wall", new Vector3(0, 0.5f, 12), new Vector3(1.5f, 1, 0.5f));
        mover.MoveObj.AddComponent<ParellelLineAnim>();
        return root;
    }

    // Blocks at random places going up and down, and a mini wall that the ball breaks.
    static GameObject UpDown()
    {
        GameObject root = Make("UpDown");
        // Two blocks are placed at height 3, one at z 0 and one at z 10, each with an UpDownAnim.
        GameObject[] blocks = Enumerable.Range(0, 2)
            .Select(i => Solid("Block" + i, root, "Wall", new Vector3(0, 3, i * 10), new Vector3(2, 1, 0.5f))).ToArray();
        foreach (GameObject block in blocks) block.AddComponent<UpDownAnim>();
        // listOfMovableObj is a private field, so it is set by reflection to a list of the two
        // blocks' transforms.
        Serialized(root.AddComponent<Dev_RedBlockRandomPosition>(), "listOfMovableObj", blocks.Select(b => b.transform).ToList());
        // MiniWall spans the 9-unit width at z 20, is 0.2 thick, and carries a BallJumpCollider.
        Solid("MiniWall", root, "MiniWall", new Vector3(0, 0.5f, 20), new Vector3(9, 1, 0.2f)).AddComponent<BallJumpCollider>();
        return root;
    }

    /// <summary>
    /// BallButton makes a Button with a fixed label, an empty Cost text, Icon and Ready images, and
    /// a hidden WhiteLine at x -410.
    /// </summary>
    static Button BallButton(GameObject parent, string name, string label)
    {
        Button button = Press(parent, name);
        Label(button.gameObject, "Label", label);
        Label(button.gameObject, "Cost");
        Make("Icon", button.gameObject).AddComponent<Image>();
        Make("Ready", button.gameObject).AddComponent<Image>();
        Make("WhiteLine", button.gameObject, false, -410);
        return button;
    }

    /// <summary>
    /// Every object goes through Make. It is parented first with worldPositionStays false, then
    /// given its local position, then its active flag. With no parent, the local position is the
    /// world position.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0, float z = 0)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent.transform, false);
        g.transform.localPosition = new Vector3(x, y, z);
        // A false flag here leaves children added later inactive in the hierarchy, even though
        // their own active flag stays true.
        g.SetActive(active);
        return g;
    }

    static GameObject Solid(string name, GameObject parent, string tag, Vector3 position, Vector3 scale, bool collider = true)
    {
        GameObject g = Make(name, parent, true, position.x, position.y, position.z);
        g.transform.localScale = scale;
        // A null tag leaves the object's existing tag in place.
        g.tag = tag ?? g.tag;
        g.AddComponent<Renderer>();
        // Every solid gets a Renderer, and it gets a Collider unless collider is false.
        if (collider) g.AddComponent<Collider>();
        return g;
    }

    static Text Label(GameObject parent, string name, string text = "")
    {
        // The text defaults to empty, for labels that scripts fill at run time.
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button Press(GameObject parent, string name, Action onClick = null, bool active = true)
    {
        // Every button also gets an Image. A null onClick adds no listener, and active false
        // builds it hidden.
        GameObject g = Make(name, parent, active);
        g.AddComponent<Image>();
        Button button = g.AddComponent<Button>();
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    static GameObject Prefab(GameObject g)
    {
        // This registers g as a prefab with Engine and hands back the same object, so the call can
        // wrap a builder inline.
        Engine.Prefab(g);
        return g;
    }

    /// <summary>
    /// Art makes a blank asset of type T with only its name set. It is used for every sprite,
    /// texture and material in the scene.
    /// </summary>
    static T Art<T>(string name) where T : Object, new() => new T { name = name };

    // A private [SerializeField] field, as the editor fills it.
    static void Serialized(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}
