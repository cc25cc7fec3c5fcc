/*
 * Builds scene 1's object tree in code and wires the game's components to each other through
 * fields and event listeners. Register reads the data file once and installs two scene factories;
 * each load of scene 1 makes a new Scenes and runs Build. Build lays out the map, the four pages,
 * the store's gate and the achievement popup, calling Opens and one builder per activity. The
 * static helpers create rect objects, images, buttons, labels and sound components so the builders
 * stay short. Fields such as main and page hold parts that lambdas wired earlier in Build only
 * reach when those lambdas run.
 */
using System.Linq;
using Nortavex;
using SoundManager;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// What the scenes hold, built the way the code implies, since the engine's scene files are not
/// here. Scene 0 holds the Intro; scene 1 the game: the map above four pages (store, badges at
/// the start, letter page, activities), the achievement popup, and the store's popups.
/// </summary>
public class Scenes
{
    readonly GameData data;
    Main main;
    PageSnapRect pages;
    LetterPage page;
    Market market;
    Animator animator;

    Scenes(GameData data)
    {
        this.data = data;
    }

    public static void Register(string dataPath)
    {
        var data = new GameData(dataPath);
        Engine.Scenes[0] = () => new GameObject("Intro").AddComponent<Intro>();
        // The GameData is read once here and shared by every later build of scene 1, while each
        // build gets a fresh Scenes holding its own references.
        Engine.Scenes[1] = () => new Scenes(data).Build();
    }

    /// <summary>
    /// Every object made here has a RectTransform. The position given is its anchored position
    /// relative to the parent, and a null parent puts the object at the top level.
    /// </summary>
    static GameObject Make(string name, Transform parent, float x, float y, float w, float h)
    {
        var go = new GameObject(name, typeof(RectTransform));
        var rect = (RectTransform)go.transform;
        rect.SetParent(parent);
        rect.anchoredPosition = new Vector2(x, y);
        rect.sizeDelta = new Vector2(w, h);
        return go;
    }

    /// <summary>
    /// Returns its argument, so creating and hiding can be chained in one expression. Children made
    /// under a hidden object stay in the tree but are inactive through it.
    /// </summary>
    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    static Image Picture(string name, Transform parent, float x, float y, float size)
    {
        var image = Make(name, parent, x, y, size, size).AddComponent<Image>();
        image.sprite = GameData.Art(name);
        return image;
    }

    /// <summary>
    /// The listeners are added in the order given, and onClick invokes them in that order, so each
    /// call list below reads as a sequence of steps.
    /// </summary>
    static Button Press(string name, Transform parent, float x, float y, params UnityAction[] calls)
    {
        var button = Picture(name, parent, x, y, 80).gameObject.AddComponent<Button>();
        foreach (var call in calls)
            button.onClick.AddListener(call);
        return button;
    }

    static Text Label(string name, Transform parent, float x, float y)
    {
        return Make(name, parent, x, y, 300, 40).AddComponent<Text>();
    }

    static UISound Sounds(GameObject go, params string[] clips)
    {
        go.AddComponent<AudioSource>();
        var sound = go.AddComponent<UISound>();
        sound.Clips = clips.Select(GameData.Clip).ToArray();
        return sound;
    }

    static UITrSound Voice(GameObject go, string clip)
    {
        go.AddComponent<AudioSource>();
        var sound = go.AddComponent<UITrSound>();
        sound.Spanish = GameData.Clip(clip + " (es)");
        sound.English = GameData.Clip(clip + " (en)");
        return sound;
    }

    /// <summary>
    /// The data file must hold at least one text line for key, or the dictionary lookup throws.
    /// text may be null, as it is for the achievement titles.
    /// </summary>
    TrString Strings(GameObject go, string key, Text text)
    {
        var strings = go.AddComponent<TrString>();
        strings.Spanish = data.Texts[key][0];
        strings.English = data.Texts[key][1];
        strings.text = text;
        return strings;
    }

    /// <summary>
    /// Indices 0 to 13 give A to N and 14 gives Ñ. Later indices shift back by one, so 15 gives
    /// character 65 + 14, which is O.
    /// </summary>
    static string LetterName(int index)
    {
        return index == 14 ? "Ñ" : ((char)(65 + (index > 14 ? index - 1 : index))).ToString();
    }

    void Build()
    {
        float W = Screen.width, H = Screen.height;
        var canvas = Make("Canvas", null, W / 2, H / 2, W, H);
        canvas.AddComponent<Canvas>();
        // The gate popup goes under this top-level object, which is a sibling of the canvas rather
        // than its child.
        var popups = Make("IAPPopups", null, W / 2, H / 2, W, H);
        var root = Make("Root", canvas.transform, 0, 0, W, H).AddComponent<RootMover>();
        root.Duration = 0.5f;

        // The map lies above the pages: the root's upward slide shows it.
        var mapScroll = Make("MapScroll", root.transform, 0, H, W, H);
        mapScroll.AddComponent<ScrollRect>();
        var map = Make("Map", mapScroll.transform, 0, 0, W, H).AddComponent<Map>();
        map.SpanishLetterOnly = Make("SpanishOnly", map.transform, 0, 0, W, H);
        // Flags are laid out seven per row: i = 9 lands at x = -100, y = 150 in map section 1.
        // Spanish-only letters are parented under SpanishLetterOnly instead of the map itself.
        for (int i = 0; i < data.Letters.Data.Count; i++)
        {
            string n = LetterName(i);
            var parent = data.Letters.Data[i].OnlySpanish ? map.SpanishLetterOnly.transform : map.transform;
            var flag = Picture("Flag" + n, parent, -300 + 100 * (i % 7), 300 - 150 * (i / 7), 80).gameObject.AddComponent<FlagCtrl>();
            flag.LetterIndex = i;
            flag.MapSection = i / 7;
            flag.PinnedFlag = Make("Pin" + n, flag.transform, 0, 40, 30, 30);
            flag.Check = Make("Check" + n, flag.transform, 30, -30, 20, 20);
            flag.gameObject.AddComponent<Button>().onClick.AddListener(flag.PointerClicked);
        }
        // main is only assigned at the end of Build. The lambda reads the field when clicked, so
        // it sees that late assignment.
        Press("MapBack", map.transform, 0, -450, () => root.ReverseTween(0), () => main.ToggleMapMode());
        map.RootVertical = root;

        pages = Make("Pages", root.transform, 0, 0, W, H).AddComponent<PageSnapRect>();
        // Content children sit at x = 0, W, 2W and 3W, giving page indices 0 store, 1 badges, 2
        // letter page and 3 activities; the SetPage calls below use these numbers. startingPage 1
        // opens on the badges.
        pages.startingPage = 1;
        var content = Make("Content", pages.transform, 0, 0, W, H);
        pages.content = (RectTransform)content.transform;
        map.RootHorizontal = pages;
        var store = Make("Store", content.transform, 0, 0, W, H);
        var badgePage = Make("BadgePage", content.transform, W, 0, W, H).transform;
        var lp = Make("LetterPage", content.transform, 2 * W, 0, W, H);
        var ap = Make("Activities", content.transform, 3 * W, 0, W, H).transform;

        // Store: each section goes through the parental gate, in the store's popups.
        market = store.AddComponent<Market>();
        var control = store.AddComponent<IAPControler>();
        store.AddComponent<IAPControl>();
        control.PriceText = Label("Price", store.transform, 0, 200);
        var gate = Make("Gate", popups.transform, 0, 0, 400, 300);
        Strings(gate, "Gate", Label("GateText", gate.transform, 0, 80));
        Press("GateOk", gate.transform, -80, -60, () => market.ParentalControlSuccess(), () => gate.SetActive(false));
        Press("GateCancel", gate.transform, 80, -60, () => gate.SetActive(false));
        Hidden(gate);
        string[] sections = { "BuyBtn", "AlphabetBtn", "NumbersBtn", "StrokesBtn" };
        for (int i = 0; i < sections.Length; i++)
        {
            // section is a fresh copy on each pass. Capturing i itself would leave every button
            // with the loop's final value, 4. A section button records its section first and then
            // shows the gate, whose OK button calls ParentalControlSuccess.
            int section = i;
            var button = Press(sections[i], store.transform, -300 + 200 * i, -100, () => market.SetMarketSection(section), () => gate.SetActive(true));
            if (i == 0)
                market.BuyButton = button;
        }

        // Badges: the grid with its template under an inactive holder, and the page's controls.
        var badges = Make("Badges", Make("BadgeScroll", badgePage, 0, 0, W, H - 200).AddComponent<ScrollRect>().transform, 0, 0, W, H - 200).AddComponent<BadgetControl>();
        badges.letters = data.Letters;
        badges.chips = data.Chips;
        // The badge template lives under a zero-size holder that is hidden, so the template is
        // inactive while its own active flag stays set.
        var holder = Make("BadgeHolder", badgePage, 0, 0, 0, 0);
        badges.BadgePrefab = Picture("Badge", holder.transform, 0, 0, 90).gameObject;
        badges.BadgePrefab.AddComponent<Button>();
        Picture("BadgeIcon", badges.BadgePrefab.transform, 0, 0, 80);
        Hidden(holder);
        badges.Particles = Make("UnlockParticles", badgePage, 0, 0, 100, 100);
        badges.Tooltip = Make("Tooltip", badgePage, 0, -350, 500, 100);
        badges.Tooltip.AddComponent<Button>().onClick.AddListener(() => badges.Tooltip.SetActive(false));
        badges.TooltipString = Strings(badges.Tooltip, "Tips", Label("TooltipText", badges.Tooltip.transform, 0, 0));
        Hidden(badges.Tooltip);
        badges.BackButton = Press("BadgesBack", badgePage, 300, 450, () => pages.NextScreen()).gameObject;
        badges.NewCapDiscover = Voice(Make("NewCapSound", badgePage, 0, 0, 0, 0), "new cap");
        // Clicking a badge first moves to the letter page and then starts the beetle on it. page
        // is read at click time, since it is assigned further down.
        badges.OnBadgetClicked.AddListener(() => pages.SetPage(2));
        badges.OnBadgetClicked.AddListener(() => page.StartBeattle());
        var language = Make("LangBtn", badgePage, -300, 450, 80, 80);
        language.AddComponent<Image>();
        var toggle = language.AddComponent<ZToggle>();
        toggle.OnSprite = GameData.Art("spanish button");
        toggle.OffSprite = GameData.Art("english button");
        toggle.PressedSprite = GameData.Art("language button pressed");
        // The five listeners run in this order on each toggle change. The letter page is set again
        // last, for the letter index kept in SPermanetVariables.
        toggle.OnValueChanged.AddListener(spanish => page.ChangeLanguage(spanish));
        toggle.OnValueChanged.AddListener(spanish => main.ChangeLanguage());
        toggle.OnValueChanged.AddListener(spanish => map.LanguageChanged());
        toggle.OnValueChanged.AddListener(spanish => badges.LanguageChanged());
        toggle.OnValueChanged.AddListener(spanish => page.SetLetter(SPermanetVariables.LetterIndex));
        Press("MapBtn", badgePage, -150, 450, () => root.PlayTween(0), () => main.ToggleMapMode());
        var storeButton = Press("StoreBtn", badgePage, 150, 450, () => pages.SetPage(0), () => market.ResetMarket()).gameObject.AddComponent<MarketBtnSetup>();
        storeButton.Lock = GameData.Art("store locked");
        storeButton.Unlock = GameData.Art("store unlocked");

        // Letter page.
        page = lp.AddComponent<LetterPage>();
        animator = lp.AddComponent<Animator>();
        lp.AddComponent<AudioSource>();
        var statics = lp.AddComponent<StaticPageObjects>();
        page.staticObjects = statics;
        page.map = map;
        page.badges = badges;
        // The letter page and its static objects share one LettersData, and the map and the badge
        // grid both hold this same LetterPage.
        page.data = statics.data = data.Letters;
        map.Letter = badges.page = page;
        // Unlocking the current cap moves to the badges page before telling the grid to unlock it.
        page.UnlockCurrentCap.AddListener(() => pages.SetPage(1));
        page.UnlockCurrentCap.AddListener(badges.UnlockCap);
        // The order of the names fixes each clip's place in the Clips array. The achievement popup
        // later reuses this same UISound.
        page.MainSound = Sounds(Make("LetterSounds", lp.transform, 0, 0, 0, 0), "tap", "swipe", "win", "wrong", "magnet", "scratch", "shutter", "beetle achievement", "achievement");
        // Next goes through Main's interstitial, and Main's OnIntertitialClosed, wired at the end
        // of Build, calls NextLetter. Prev calls PrevLetter directly.
        statics.NextButtonLetter = Label("NextLetter", Press("NextBtn", lp.transform, 300, 0, () => main.ShowInterstitial()).transform, 0, 0);
        statics.PrevButtonLetter = Label("PrevLetter", Press("PrevBtn", lp.transform, -300, 0, () => page.PrevLetter()).transform, 0, 0);
        statics.LetterImage = Picture("LetterImage", lp.transform, 0, 250, 200);
        statics.CircularImage = Picture("CircularImage", lp.transform, -200, -100, 150);
        statics.FlagImage = Picture("FlagImage", lp.transform, 0, -100, 150);
        statics.PhotoObject = Make("PhotoObject", lp.transform, 200, -100, 150, 150);
        statics.PhotoImage = Picture("PhotoImage", statics.PhotoObject.transform, 0, 0, 150);
        statics.PhotoName = Label("PhotoName", statics.PhotoObject.transform, 0, -90);
        statics.CountryNameObj = Make("CountryNameObj", lp.transform, 0, -200, 300, 40);
        statics.CountryName = Label("CountryName", statics.CountryNameObj.transform, 0, 0);
        statics.RecorderCheck = Make("RecorderCheck", lp.transform, 0, -250, 40, 40);
        statics.GrayFlag = GameData.Art("gray flag");
        statics.HideCircular = GameData.Art("hidden puzzle");
        var beetle = Picture("Beetle", lp.transform, 0, 0, 60).gameObject.AddComponent<BeattleWander>();
        beetle.Speed = 100;
        // Clicking the wandering beetle reports achievement 7 and then hides it. The beetle starts
        // hidden and is kept as the page's beattleObject.
        beetle.OnClicked.AddListener(() => page.AchivementCompleted(7));
        beetle.OnClicked.AddListener(() => beetle.gameObject.SetActive(false));
        page.beattleObject = Hidden(beetle.gameObject);
        var help = Make("Help", lp.transform, 0, 100, 400, 100);
        Strings(help, "Help", Label("HelpText", help.transform, 0, 0));
        Hidden(help);
        var helpToggle = Picture("HelpToggle", lp.transform, 300, 450, 80).gameObject.AddComponent<TreeToggle>();
        helpToggle.OnSprite = Make("HelpOn", helpToggle.transform, 0, 0, 80, 80);
        helpToggle.OffSprite = Make("HelpOff", helpToggle.transform, 0, 0, 80, 80);
        helpToggle.OnValueChanged.AddListener(on => help.SetActive(on));

        // Activities: each opens on the page to the right and closes through BackActivity.
        var back = Press("BackActivity", ap, -300, 450, () => pages.PreviousScreen(), () => page.BackFromActivity());
        page.BackActivityBtn = back.gameObject;
        page.LetterPS = Hidden(Make("LetterPS", ap, 0, 0, 0, 0));
        page.CircularPS = Hidden(Make("CircularPS", ap, 0, 0, 0, 0));
        page.FlagPS = Hidden(Make("FlagPS", ap, 0, 0, 0, 0));
        // Each builder runs as an argument before its Opens call and relies on page and animator
        // being set above. Trace also sets page.LetterCursor, and Photo sets page.PhotoAnimator.
        // The ids 0 to 4 match the ActivityCompleted numbers each builder wires.
        Opens("TraceBtn", 0, Trace(ap), "Trace", -300);
        Opens("CircleBtn", 1, Circle(ap), "Circular", -150);
        Opens("StampBtn", 2, Stamps(ap), "Audio", 0);
        Opens("FlagBtn", 3, Flag(ap), "Flag", 150);
        Opens("PhotoBtn", 4, Photo(ap), "Photo", 300);

        // The achievement popup, its chip placed by the chips' frame sheet.
        var pop = Hidden(Make("Achievement", canvas.transform, 0, 0, 500, 500)).AddComponent<AchievementPop>();
        pop.chips = data.Chips;
        pop.strings = Strings(pop.gameObject, "Titles", null);
        pop.TitleText = Label("AchievementTitle", pop.transform, 0, 200);
        var chip = Make("AchievementChip", pop.transform, 0, 0, 200, 200).AddComponent<PacketImage>();
        chip.frameData = ScriptableObject.CreateInstance<TexturePackerFrame>();
        // There is one frame per chip, named after its active sprite, each 180 square inside a 200
        // source, with the y offset stepping by 4. For example, chip 2 gets Rect(10, 8, 180, 180).
        for (int i = 0; i < data.Chips.data.Count; i++)
            chip.frameData.frames.Add(new TexturePackerFrame.Frame { name = data.Chips.data[i].Active.name, spriteSourceSize = new Rect(10, 4 * i, 180, 180), sourceSize = new Vector2(200, 200) });
        pop.CapImage = chip;
        pop.CapParticles = Make("AchievementParticles", pop.transform, 0, 0, 0, 0);
        pop.MainSound = page.MainSound;
        pop.BeeatleDiscover = Voice(Make("BeetleSound", pop.transform, 0, 0, 0, 0), "beetle found");
        // Closing runs pop.Close before page.ShowAchievementPopup. The page's UnlockBeattle event
        // calls pop.Setup.
        Press("AchievementClose", pop.transform, 0, -200, pop.Close, page.ShowAchievementPopup);
        page.UnlockBeattle.AddListener(pop.Setup);

        // Main is made last, so every object its fields and listeners point at already exists.
        // OnGameBought resets the store and calls the store button's Setup.
        main = canvas.AddComponent<Main>();
        main.Root = root;
        main.HorizontalRoot = pages;
        main.BackActivity = back;
        main.LangugeBtn = toggle;
        main.OnIntertitialClosed.AddListener(page.NextLetter);
        main.OnGameBought.AddListener(market.ResetMarket);
        main.OnGameBought.AddListener(storeButton.Setup);
    }

    /// <summary>
    /// The activity's button on the letter page opens its panel; its closing animation hides it.
    /// </summary>
    void Opens(string button, int id, GameObject panel, string state, float x)
    {
        // The five steps run in order: report the activity started, show the panel, show the back
        // button, slide to the activities page, then play the animator state named by state.
        Press(button, page.transform, x, -400, () => page.ActivityStarted(id), () => panel.SetActive(true),
            () => page.BackActivityBtn.SetActive(true), () => pages.NextScreen(), () => animator.Play(state));
        // The panel is hidden by an event at time 0 of the state named state plus " Inv", so it
        // stays visible until that state runs.
        animator.AddEvent(state + " Inv", 0, () => panel.SetActive(false));
        // Every activity panel starts hidden; in this code only its button shows it.
        Hidden(panel);
    }

    GameObject Trace(Transform ap)
    {
        var game = Make("Trace", ap, 0, 0, Screen.width, Screen.height).AddComponent<LetterGame>();
        game.data = data.Letters;
        game.Letter = Picture("TraceLetter", game.transform, 0, 0, 240);
        game.LetterFilled = Picture("TraceFilled", game.transform, 0, 0, 240);
        var painter = Make("Painter", game.transform, 0, 0, 240, 240).AddComponent<LetterTracePainter>();
        // MyLineRenderer finds its stroke by its index in this array, so the three renderers carry
        // a letter's first three strokes. With a letter of fewer strokes, the remaining renderers
        // get no points.
        painter.TracesRenderer = new MyLineRenderer[3];
        for (int i = 0; i < 3; i++)
            painter.TracesRenderer[i] = Make("Stroke" + i, painter.transform, 0, 0, 240, 240).AddComponent<MyLineRenderer>();
        var cursor = Picture("Cursor", painter.transform, 0, 0, 30).gameObject;
        cursor.AddComponent<LetterCursor>();
        painter.LetterCursor = (RectTransform)cursor.transform;
        // A single cursor object serves the painter, the game and the letter page.
        game.LetterPoint = page.LetterCursor = cursor;
        var pencil = Sounds(Make("TraceSound", game.transform, 0, 0, 0, 0), "pencil");
        // Each painter step plays the pencil sound, and a completed letter goes to the game's
        // LetterCompletedAction. The game's events report the cap to the page, complete activity 0
        // and show the filled letter.
        painter.LetterCompleted.AddListener(game.LetterCompletedAction);
        painter.LetterStep.AddListener(pencil.Play);
        game.CapCompleted.AddListener(page.CapLetterEnded);
        game.ActivityCompleted.AddListener(() => page.ActivityCompleted(0));
        game.ActivityCompleted.AddListener(() => game.LetterFilled.gameObject.SetActive(true));
        // The editor works on the game and on the first stroke renderer.
        var editor = game.gameObject.AddComponent<LettersEditor>();
        editor.letterGame = game;
        editor.letterTraceRenderer = painter.TracesRenderer[0];
        return game.gameObject;
    }

    GameObject Circle(Transform ap)
    {
        var puzzle = Make("Circle", ap, 0, 0, Screen.width, Screen.height).AddComponent<CiclePuzzle>();
        puzzle.data = data.Letters;
        puzzle.Beattle = GameData.Art("ruby beetle");
        var rings = Picture("Puzzle", puzzle.transform, 0, 0, 300).gameObject.AddComponent<RotateImage>();
        // The three rings are listed inner to outer, at sizes 100, 200 and 300, and RotateImage
        // gets the same objects by role.
        puzzle.PuzzleImages = new[] { Picture("Inner", rings.transform, 0, 0, 100), Picture("Mid", rings.transform, 0, 0, 200), Picture("Outer", rings.transform, 0, 0, 300) };
        rings.InnerCircle = (RectTransform)puzzle.PuzzleImages[0].transform;
        rings.MidCircle = (RectTransform)puzzle.PuzzleImages[1].transform;
        rings.OuterCircle = (RectTransform)puzzle.PuzzleImages[2].transform;
        puzzle.MagnetClack.AddListener(Sounds(Make("CircleSound", puzzle.transform, 0, 0, 0, 0), "magnet clack").Play);
        puzzle.Finished.AddListener(() => page.ActivityCompleted(1));
        // The circle puzzle's achievement is 9; the flag's is 10, the photo's 8, and the wandering
        // beetle's 7.
        puzzle.Achieved.AddListener(() => page.AchivementCompleted(9));
        return puzzle.gameObject;
    }

    GameObject Stamps(Transform ap)
    {
        var recorder = Make("Stamps", ap, 0, 0, Screen.width, Screen.height).AddComponent<Recorder>();
        recorder.data = data.Letters;
        recorder.cards = new Image[3];
        recorder.cardButtons = new Button[3];
        recorder.cardsPS = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // card keeps each button's own index, just as section does in the store.
            int card = i;
            recorder.cards[i] = Picture("Card" + i, recorder.transform, -200 + 200 * i, -200, 150);
            recorder.cardButtons[i] = recorder.cards[i].gameObject.AddComponent<Button>();
            recorder.cardButtons[i].onClick.AddListener(() => recorder.Clicked(card));
            recorder.cardsPS[i] = Make("CardPS" + i, recorder.cards[i].transform, 0, 0, 0, 0);
        }
        recorder.Error.AddListener(Sounds(Make("ErrorSound", recorder.transform, 0, 0, 0, 0), "wrong card").Play);
        recorder.Answered.AddListener(() => page.ActivityCompleted(2));

        var player = Make("Walkman", recorder.transform, 0, 150, 300, 200);
        Sounds(player, "walkman button");
        Voice(player, "press play");
        var walkman = player.AddComponent<Walkman>();
        walkman.LCircle = Make("ReelL", player.transform, -60, 0, 50, 50).AddComponent<UIRotationTween>();
        walkman.RCircle = Make("ReelR", player.transform, 60, 0, 50, 50).AddComponent<UIRotationTween>();
        walkman.StopBtn = Picture("StopBtn", player.transform, -50, -80, 40).gameObject.AddComponent<TreeButton>();
        walkman.StopBtn.Normal = Make("StopNormal", walkman.StopBtn.transform, 0, 0, 40, 40);
        walkman.StopBtn.Pressed = Make("StopPressed", walkman.StopBtn.transform, 0, 0, 40, 40);
        walkman.PlayBtn = Picture("PlayBtn", player.transform, 50, -80, 40).gameObject.AddComponent<TreePush>();
        walkman.PlayBtn.OnSprite = Make("PlayOn", walkman.PlayBtn.transform, 0, 0, 40, 40);
        walkman.PlayBtn.OffSprite = Make("PlayOff", walkman.PlayBtn.transform, 0, 0, 40, 40);
        walkman.Pilot = Make("Pilot", player.transform, 0, 60, 20, 20).AddComponent<FlashImage>();
        walkman.Pilot.SecondsOn = walkman.Pilot.SecondsOff = 0.5f;
        walkman.Pilot.OnImage = Make("PilotOn", walkman.Pilot.transform, 0, 0, 20, 20);
        // The walkman and the recorder share one AudioSource on the Tape object.
        walkman.Source = recorder.audioSource = Make("Tape", player.transform, 0, 0, 0, 0).AddComponent<AudioSource>();
        return recorder.gameObject;
    }

    GameObject Flag(Transform ap)
    {
        var panel = Make("Flag", ap, 0, 0, Screen.width, Screen.height);
        var card = Make("Scratch", panel.transform, 0, 0, 200, 120);
        var mask = card.AddComponent<Image>();
        card.AddComponent<Mask>();
        // The card's Image is both the Scratcher's image and the game's MaskImage, with a Mask on
        // the same object clipping the flag card beneath it.
        card.AddComponent<Scratcher>().image = mask;
        Sounds(card, "scratch");
        var scratch = card.AddComponent<ScratchGame>();
        scratch.data = data.Letters;
        scratch.image = Picture("FlagCard", card.transform, 0, 0, 200);
        scratch.MaskImage = mask;
        // The cursor is a 40 by 40 texture, and the 1600 white pixels are one for each of its
        // pixels.
        scratch.cursor = new Texture2D(40, 40, TextureFormat.ARGB32, false);
        scratch.cursor.SetPixels(0, 0, 40, 40, Enumerable.Repeat(Color.white, 1600).ToArray());
        scratch.CountryNameObject = Make("FlagCountry", panel.transform, 0, -120, 300, 40);
        scratch.CountryName = scratch.CountryNameObject.AddComponent<Text>();
        scratch.Beattle = GameData.Art("sapphire beetle");
        // The Beetle strings are written into the country label.
        Strings(card, "Beetle", scratch.CountryName);
        scratch.OnScratched.AddListener(() => page.ActivityCompleted(3));
        scratch.OnAchieved.AddListener(() => page.AchivementCompleted(10));
        return panel;
    }

    GameObject Photo(Transform ap)
    {
        var panel = Make("Photo", ap, 0, 0, Screen.width, Screen.height);
        page.PhotoAnimator = panel.AddComponent<Animator>();
        Sounds(panel, "camera shutter");
        var camera = panel.AddComponent<CameraCtrl>();
        camera.data = data.Letters;
        camera.Photo = Picture("PhotoShot", panel.transform, 0, 50, 300);
        camera.Name = Label("PhotoCaption", panel.transform, 0, -150);
        camera.Black = Picture("PhotoBlack", panel.transform, 0, 50, 300);
        camera.Beattle = GameData.Art("emerald beetle");
        Strings(panel, "Beetle", camera.Name);
        Press("ShootBtn", panel.transform, 0, -350, () => page.StartPhotoAnimation());
        // SendMessage calls the named method on each component of the panel that has one, 0.3 s
        // and 1 s into PhotoClicked.
        page.PhotoAnimator.AddEvent("PhotoClicked", 0.3f, () => panel.SendMessage("PlayPhotoShot"));
        page.PhotoAnimator.AddEvent("PhotoClicked", 1f, () => panel.SendMessage("AnimationEnded"));
        camera.OnPhotoShowed.AddListener(() => page.ActivityCompleted(4));
        camera.OnAchieved.AddListener(() => page.AchivementCompleted(8));
        return panel;
    }
}
