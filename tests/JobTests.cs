/*
 * Drives the game through Play from a fresh start, as a player would. Each test may seed a save,
 * which Play writes before boot. It then issues typed commands (taps, drags, key presses, waits)
 * and checks the scene by object name and the printed lines that Do returns. Shown means
 * GameObject.Find found the object, and Sprite reads an Image's overrideSprite name, so many
 * checks compare sprite names. Per-letter save arrays hold one half per language, English from 0
 * and Spanish from 27, and achievement slot i is paired with slot 13 + i.
 */
using PathEditor;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of the game, driven from the start as a person drives it.
/// </summary>
public class JobTests
{
    /// <summary>
    /// A, B and C are letter indexes and Spanish is where the Spanish half starts, so Spanish + B
    /// (28) is letter B's Spanish status while B alone is its English one.
    /// </summary>
    const int A = 0, B = 1, C = 2, Spanish = 27;

    [Fact]
    public void StartUpLoadsTheSaveThenTheGameAt25Frames()
    {
        // Seeds letter B as complete in Spanish before boot, so the lit B badge below shows that
        // the returning save reached the loaded scene.
        using (var play = new Play(null, s => s.m_PageStatus[Spanish + B] = SGamePackageSave.PageStatus.COMPLETED))
        {
            Assert.Equal(25, Application.targetFrameRate);
            Assert.Equal(0, QualitySettings.vSyncCount);
            Assert.False(Input.multiTouchEnabled);
            Assert.Equal(1, Engine.LoadedScene);
            Assert.Equal("badge B on", Play.Badge("B"));
        }
    }

    [Fact]
    public void ProgressAndLanguageAreSavedAndComeBack()
    {
        // Not in a using block, because its Folder is reopened below; slot 13 + 8 is preset in the
        // save written before boot.
        var first = new Play(null, s => s.m_AchivmentsStatus[13 + 8] = true);
        // Taking A's photo while still in Spanish is what prints the save, and its status is
        // checked after reload under Spanish + A.
        Assert.Contains("game saved", first.Do("tap A", "tap PhotoBtn", "tap ShootBtn", "wait 1.2"));
        // Switches to English and closes the activity; the first escape leaves the letter page and
        // the second quits from page 1, as TheBackKeyFollowsTheScreenShown shows.
        Assert.Contains("application quits", first.Do("tap LangBtn", "tap BackActivity", "key escape", "key escape"));
        // Restores the console first: the next Play keeps whatever Console.Out is as the writer to
        // restore, which would otherwise be this run's StringWriter.
        first.Dispose();
        // No seed this time, so everything checked comes from the file the first run saved.
        using (new Play(first.Folder))
        {
            Assert.Equal(SGamePackageSave.PageStatus.PHOTO, Play.Save.m_PageStatus[Spanish + A]);
            Assert.True(Play.Save.m_IsEnglishMode);
            Assert.Equal("english button", Play.Sprite("LangBtn"));
        }
    }

    [Fact]
    public void TheToggleSwitchesLanguageEverywhere()
    {
        // B has FLAGS only in the English half, so CheckB appears only while English is selected.
        using (var play = new Play(null, s => s.m_PageStatus[B] = SGamePackageSave.PageStatus.FLAGS))
        {
            // Badges are named 'A' plus the letter index, so "O" is the badge of index 14, the
            // letter marked OnlySpanish; it and FlagÑ show only in Spanish.
            Assert.True(Play.Shown("O") && Play.Shown("FlagÑ"));
            play.Do("tap LangBtn", "tap B", "tap Chip3");
            // One toggle from Spanish sets Translation's SelectedLanguage to 2.
            Assert.Equal(2, Translation.GetInstance().SelectedLanguage);
            Assert.False(Play.Shown("O") || Play.Shown("FlagÑ"));
            Assert.Equal("Trace every letter", Play.Text("TooltipText"));
            Assert.Equal("Brazil", Play.Text("CountryName"));
            Assert.True(Play.Shown("CheckB"));
            // Toggling back brings the Spanish tooltip and hides CheckB, since B's Spanish half
            // has no FLAGS.
            play.Do("tap LangBtn");
            Assert.Equal("Traza todas las letras", Play.Text("TooltipText"));
            Assert.False(Play.Shown("CheckB"));
        }
    }

    [Fact]
    public void TheBackKeyFollowsTheScreenShown()
    {
        using (var play = new Play())
        {
            // Escape from the map slides Root back to zero within the following second.
            play.Do("tap MapBtn", "wait 1", "key escape", "wait 1");
            Assert.Equal(Vector2.zero, Play.Get<RectTransform>("Root").anchoredPosition);
            // Escape from the store returns to page 1.
            play.Do("tap StoreBtn", "key escape");
            Assert.Equal(1, Play.Get<PageSnapRect>("Pages").GetPage());
            // Escape with an activity open only closes that activity and its back button; the
            // letter page, page 2, stays.
            play.Do("tap A", "tap TraceBtn", "key escape", "wait 0.1");
            Assert.False(Play.Shown("Trace") || Play.Shown("BackActivity"));
            Assert.Equal(2, Play.Get<PageSnapRect>("Pages").GetPage());
            play.Do("key escape");
            Assert.Equal(1, Play.Get<PageSnapRect>("Pages").GetPage());
            // Escape on page 1 both saves and quits, and Do reports both as printed lines.
            string quit = play.Do("key escape");
            Assert.Contains("game saved", quit);
            Assert.Contains("application quits", quit);
        }
    }

    [Fact]
    public void TheRootSlidesAndThePagesMove()
    {
        using (var play = new Play())
        {
            // At 0.24 s Root is part way to -1024; the range only checks that it is mid-slide.
            play.Do("tap MapBtn", "wait 0.24");
            Assert.InRange(Play.Get<RectTransform>("Root").anchoredPosition.y, -600, -400);
            // By 0.54 s in total the slide has ended exactly at (0, -1024).
            play.Do("wait 0.3");
            Assert.Equal(new Vector2(0, -1024), Play.Get<RectTransform>("Root").anchoredPosition);
            // Back from the map, tapping badge C recenters Root and moves Content to the letter
            // page.
            play.Do("tap MapBack", "wait 0.6", "tap C");
            Assert.Equal(Vector2.zero, Play.Get<RectTransform>("Root").anchoredPosition);
            Assert.Equal(new Vector2(-1536, 0), Play.Get<RectTransform>("Content").anchoredPosition);
        }
    }

    [Fact]
    public void AdsShowOnPage3AndBeforeTheNextLetterUntilBought()
    {
        using (var play = new Play())
        {
            // The banner comes with an activity and goes with it; NextBtn shows an interstitial
            // whose close still moves on to B.
            Assert.Contains("ad: banner shown", play.Do("tap A", "tap TraceBtn"));
            Assert.Contains("ad: banner hidden", play.Do("tap BackActivity"));
            Assert.Contains("ad: interstitial closed", play.Do("tap NextBtn"));
            Assert.Equal("B capital", Play.Sprite("LetterImage"));
            // Main.Start listens for the banner after asking for it: the load still reaches it.
            play.Do("tap TraceBtn");
            // With m_BannerReady emptied, only what the re-sent Start attaches can produce the
            // banner line.
            SAdsManager.GetInstance().m_BannerReady = null;
            GameObject.Find("Canvas").SendMessage("Start");
            Assert.Contains("ad: banner shown", play.Do("wait 0.1"));
        }
        // A bought game prints no ad line at all, while NextBtn still reaches B.
        using (var play = new Play(null, s => s.m_IsGameBought = true))
        {
            Assert.DoesNotContain("ad:", play.Do("tap A", "tap TraceBtn", "tap BackActivity", "tap NextBtn"));
            Assert.Equal("B capital", Play.Sprite("LetterImage"));
        }
    }

    [Fact]
    public void TheGridOpensLettersShowsTipsAndUnlocksCaps()
    {
        using (var play = new Play(null, s =>
        {
            // C's Spanish status lacks only PHOTO, so one photo completes the page.
            s.m_PageStatus[Spanish + C] = SGamePackageSave.PageStatus.COMPLETED & ~SGamePackageSave.PageStatus.PHOTO;
            s.m_AchivmentsStatus[13 + 8] = true;
        }))
        {
            Assert.Equal(40, Play.Get<Transform>("Badges").childCount);
            // Chip3 shows the trace tooltip, here in Spanish.
            play.Do("tap Chip3");
            Assert.Equal("Traza todas las letras", Play.Text("TooltipText"));
            // Finishing C's last activity sends the view to page 1, with the cap unlocked and
            // particles playing where BadgesBack was.
            play.Do("tap C", "tap PhotoBtn", "tap ShootBtn", "wait 1.2", "tap BackActivity");
            Assert.Equal(1, Play.Get<PageSnapRect>("Pages").GetPage());
            Assert.True(Play.Save.m_CapsStatus[Spanish + C]);
            Assert.True(Play.Shown("UnlockParticles") && !Play.Shown("BadgesBack"));
            Assert.Equal("badge C on", Play.Badge("C"));
            // After 4.6 s the unlock is over: the particles are gone, BadgesBack is back and the
            // view is on page 2.
            play.Do("wait 4.6");
            Assert.True(Play.Shown("BadgesBack") && !Play.Shown("UnlockParticles"));
            Assert.Equal(2, Play.Get<PageSnapRect>("Pages").GetPage());
        }
    }

    [Fact]
    public void TheLetterPageShowsItsMarksAndOpensActivitiesOnce()
    {
        // B carries FLAGS and CIRCULAR in Spanish, so their images show as done while the photo
        // and recorder marks stay hidden.
        using (var play = new Play(null, s => s.m_PageStatus[Spanish + B] = SGamePackageSave.PageStatus.FLAGS | SGamePackageSave.PageStatus.CIRCULAR))
        {
            play.Do("tap B");
            Assert.Equal("flag Brasil", Play.Sprite("FlagImage"));
            Assert.Equal("puzzle Barco", Play.Sprite("CircularImage"));
            Assert.Equal("B capital", Play.Sprite("LetterImage"));
            Assert.False(Play.Shown("PhotoObject") || Play.Shown("RecorderCheck"));
            Assert.Equal("C", Play.Text("NextLetter"));
            Assert.Equal("A", Play.Text("PrevLetter"));
            play.Do("tap TraceBtn");
            Vector2[] stroke = Play.Get<MyLineRenderer>("Stroke0").PointsToDraw();
            // Traces the first three points of stroke 0, then taps TraceBtn again, which stays on
            // the trace (page 3) without resetting it.
            play.Do("drag Painter " + Play.Points(stroke[0], stroke[1], stroke[2]), "tap TraceBtn");
            Assert.Equal(3, Play.Get<PageSnapRect>("Pages").GetPage());
            // Three points cover two of the stroke's n - 1 segments: with 11 points the drawn
            // share is 2 / 10 = 0.2.
            Assert.Equal(2f / (stroke.Length - 1), Play.Get<MyLineRenderer>("Stroke0").BezierSegmentsDraw, 3);
            play.Do("tap BackActivity", "wait 0.1");
            // Closing the activity removes the trace after a short wait.
            Assert.False(Play.Shown("Trace"));
        }
    }

    [Fact]
    public void TracingTheCapitalThenTheLowercaseCompletesTheTrace()
    {
        using (var play = new Play())
        {
            play.Do("tap A", "tap TraceBtn");
            // TraceLetter drags every stroke of the capital, then of the lowercase, reading
            // MaxTraces afresh for each round.
            play.TraceLetter();
            // After both rounds the lowercase shows filled, the cursor is gone and A's Spanish
            // status is TRACE alone.
            Assert.Equal("A lowercase", Play.Sprite("TraceLetter"));
            Assert.False(Play.Shown("Cursor"));
            Assert.True(Play.Shown("TraceFilled"));
            Assert.Equal(SGamePackageSave.PageStatus.TRACE, Play.Save.m_PageStatus[Spanish + A]);
            // The win sound comes 1.1 s later, not during the last drag.
            Assert.Contains("sound: win", play.Do("wait 1.1"));
        }
    }

    [Fact]
    public void TurningTheRingsToZeroSolvesThePuzzle()
    {
        // Slot 13 + 9 is preset; D's puzzle starts with Outer off zero, as RandomizeAngles keeps
        // it between 10 and 350 degrees.
        using (var play = new Play(null, s => s.m_AchivmentsStatus[13 + 9] = true))
        {
            play.Do("tap D", "tap CircleBtn");
            Assert.Equal("puzzle Dado", Play.Sprite("Inner"));
            Assert.NotEqual(0, Play.Get<Transform>("Outer").localEulerAngles.z);
            // SolvePuzzle turns each ring back by its own angle; with all three at zero, D gets
            // CIRCULAR and the RotateImage turns off.
            play.SolvePuzzle();
            Assert.Equal(SGamePackageSave.PageStatus.CIRCULAR, Play.Save.m_PageStatus[Spanish + 3]);
            Assert.False(Play.Get<RotateImage>("Puzzle").enabled);
        }
    }

    [Fact]
    public void TheWalkmanPlaysTheWordAndTheRightStampIsFound()
    {
        using (var play = new Play())
        {
            play.Do("tap A", "tap StampBtn");
            // PlayBtn gives its button sound at once; the word follows after 1.2 s while the reels
            // turn.
            Assert.Contains("sound: walkman button", play.Do("tap PlayBtn"));
            Assert.Contains("sound: word Abeja", play.Do("wait 1.2"));
            Assert.NotEqual(0, Play.Get<Transform>("ReelL").localEulerAngles.z);
            Assert.True(Play.Shown("PlayOn"));
            // Looks up which card holds the right stamp instead of assuming its place.
            int right = System.Array.FindIndex(new[] { "Card0", "Card1", "Card2" }, c => Play.Sprite(c) == "stamp Abeja");
            // (right + 1) % 3 is always another card, e.g. right 2 taps Card0; a wrong card only
            // sounds and leaves the status at 0.
            Assert.Contains("sound: wrong card", play.Do("tap Card" + (right + 1) % 3));
            Assert.Equal((SGamePackageSave.PageStatus)0, Play.Save.m_PageStatus[Spanish + A]);
            // The right card sets AUDIO, locks that card and starts its particles.
            play.Do("tap Card" + right);
            Assert.Equal(SGamePackageSave.PageStatus.AUDIO, Play.Save.m_PageStatus[Spanish + A]);
            Assert.False(Play.Get<Button>("Card" + right).interactable);
            Assert.True(Play.Shown("CardPS" + right));
        }
    }

    [Fact]
    public void ScratchingTheCardShowsTheCountry()
    {
        // Slot 13 + 10 is preset; the country name stays hidden until the card is scratched.
        using (var play = new Play(null, s => s.m_AchivmentsStatus[13 + 10] = true))
        {
            play.Do("tap B", "tap FlagBtn");
            Assert.False(Play.Shown("FlagCountry"));
            // Play.Scratch sweeps three rows of five points across the card; the 2 s wait lets the
            // reveal and the spoken name finish.
            string heard = play.Do(Play.Scratch, "wait 2");
            Assert.Equal("Brasil", Play.Text("FlagCountry"));
            Assert.False(Play.Get<Image>("Scratch").enabled);
            Assert.Contains("sound: say Brasil", heard);
            Assert.Equal(SGamePackageSave.PageStatus.FLAGS, Play.Save.m_PageStatus[Spanish + B]);
        }
    }

    [Fact]
    public void TheShotShowsThePhoto()
    {
        using (var play = new Play(null, s => s.m_AchivmentsStatus[13 + 8] = true))
        {
            // Opening B's photo shows the picture and caption before any shot.
            play.Do("tap B", "tap PhotoBtn");
            Assert.Equal("photo Barco", Play.Sprite("PhotoShot"));
            Assert.Equal("Barco", Play.Text("PhotoCaption"));
            // The shot plays the PhotoClicked animation and the shutter sound, then records PHOTO
            // in B's Spanish half.
            string heard = play.Do("tap ShootBtn", "wait 1.2");
            Assert.Contains("animation: PhotoClicked", heard);
            Assert.Contains("sound: camera shutter", heard);
            Assert.Equal(SGamePackageSave.PageStatus.PHOTO, Play.Save.m_PageStatus[Spanish + B]);
        }
    }

    [Fact]
    public void AchievementsPopUpOneAtATime()
    {
        // Slots 8, 9 and 10 are earned beforehand, so the golden beetle (7) completes the set and
        // a second popup, for slot 11, waits behind the first.
        using (var play = new Play(null, s => s.m_AchivmentsStatus[8] = s.m_AchivmentsStatus[9] = s.m_AchivmentsStatus[10] = true))
        {
            // FindBeetle taps badges from A onward until the beetle shows.
            Assert.True(play.FindBeetle());
            Assert.Contains("sound: beetle achievement", play.Do("tap Beetle"));
            Assert.Equal("Escarabajo dorado", Play.Text("AchievementTitle"));
            Assert.Equal("chip GOLDEN on", Play.Sprite("AchievementChip"));
            Assert.Equal(new Vector2(10, 28), Play.Get<RectTransform>("AchievementChip").anchoredPosition);
            // The particles and the found sound come only after 2.1 s.
            Assert.False(Play.Shown("AchievementParticles"));
            Assert.Contains("sound: beetle found (es)", play.Do("wait 2.1"));
            Assert.True(Play.Shown("AchievementParticles"));
            // Closing the first popup shows the waiting all-beetles one, already saved along with
            // its pair 24.
            play.Do("tap AchievementClose");
            Assert.Equal("Todos los escarabajos", Play.Text("AchievementTitle"));
            Assert.True(Play.Save.m_AchivmentsStatus[11] && Play.Save.m_AchivmentsStatus[24]);
            play.Do("tap AchievementClose");
            Assert.False(Play.Shown("Achievement"));
        }
    }

    [Fact]
    public void TheBeetleWandersAndATapEarnsTheGoldenAchievement()
    {
        using (var play = new Play())
        {
            Assert.True(play.FindBeetle());
            // Badges are named 'A' plus the letter index, so LetterIndex gives the name of the
            // badge hiding the beetle.
            char hides = (char)('A' + SPermanetVariables.LetterIndex);
            // Any other letter hides the beetle; tapping the hiding letter again shows it.
            play.Do("tap " + (hides == 'A' ? 'B' : 'A'));
            Assert.False(Play.Shown("Beetle"));
            play.Do("tap " + hides);
            Vector3 from = Play.Get<Transform>("Beetle").position;
            float heading = Play.Get<Transform>("Beetle").eulerAngles.z;
            // Over 5.5 s the beetle both moves and turns.
            play.Do("wait 5.5");
            Assert.NotEqual(from, Play.Get<Transform>("Beetle").position);
            Assert.NotEqual(heading, Play.Get<Transform>("Beetle").eulerAngles.z);
            // Tapping it hides it and earns slot 7 with its pair 20.
            play.Do("tap Beetle");
            Assert.False(Play.Shown("Beetle"));
            Assert.True(Play.Save.m_AchivmentsStatus[7] && Play.Save.m_AchivmentsStatus[20]);
        }
        // With slot 20 already earned, no badge shows the beetle.
        using (var play = new Play(null, s => s.m_AchivmentsStatus[13 + 7] = true))
        {
            Assert.False(play.FindBeetle());
        }
    }

    [Fact]
    public void AMapFlagIsCheckedAndOpensItsLetter()
    {
        // C has FLAGS in Spanish, so only its check shows on the grid.
        using (var play = new Play(null, s => s.m_PageStatus[Spanish + C] = SGamePackageSave.PageStatus.FLAGS))
        {
            Assert.True(Play.Shown("CheckC") && !Play.Shown("CheckD"));
            // Tapping flag H on the map shows its pin and scrolls the map to x 0.2.
            play.Do("tap MapBtn", "wait 1", "tap FlagH");
            Assert.True(Play.Shown("PinH"));
            Assert.Equal(new Vector2(0.2f, 0), Play.Get<ScrollRect>("MapScroll").normalizedPosition);
            // After 2.6 s the pin is gone, H's letter page is open on page 2 and Root has slid
            // back.
            play.Do("wait 2.6");
            Assert.False(Play.Shown("PinH"));
            Assert.Equal("H capital", Play.Sprite("LetterImage"));
            Assert.Equal(2, Play.Get<PageSnapRect>("Pages").GetPage());
            Assert.Equal(Vector2.zero, Play.Get<RectTransform>("Root").anchoredPosition);
        }
    }

    [Fact]
    public void TheStoreIsGatedUnpaidAndABoughtGameHidesAds()
    {
        using (var play = new Play())
        {
            play.Do("tap StoreBtn");
            Assert.Equal("No disponible", Play.Text("Price"));
            // Buying goes through the parental gate; GateOk then reports a failed purchase and
            // nothing is bought.
            Assert.Contains("purchase failed", play.Do("tap BuyBtn", "tap GateOk"));
            Assert.False(Play.Save.m_IsGameBought);
            // The same gate, reached from NumbersBtn, opens a store link instead.
            Assert.Contains("open url: https://play.google.com/store/apps/details?id=com.example.kids.numbers.free", play.Do("tap NumbersBtn", "tap GateOk"));
            // Opening a trace first shows the banner, so the purchase can be seen to hide it.
            play.Do("tap A", "tap TraceBtn");
            Play.Get<Nortavex.IAPControler>("Store").ProcessPurchase(new PurchaseEventArgs(new Product { id = "full_game" }));
            // Do with no commands only collects what ProcessPurchase printed: a save and the
            // banner hidden.
            string bought = play.Do();
            Assert.Contains("game saved", bought);
            Assert.Contains("ad: banner hidden", bought);
            Assert.True(Play.Save.m_IsGameBought);
            Assert.Equal("Comprado", Play.Text("Price"));
            Assert.False(Play.Get<Button>("BuyBtn").interactable);
            Assert.Equal("store unlocked", Play.Sprite("StoreBtn"));
        }
    }

    [Fact]
    public void TheControlsAnswerTheirTouches()
    {
        using (var play = new Play())
        {
            // The help toggle shows its panel and swaps to its on sprite.
            play.Do("tap HelpToggle");
            Assert.True(Play.Shown("Help") && Play.Shown("HelpOn") && !Play.Shown("HelpOff"));
            Assert.Equal("Toca una actividad para jugar", Play.Text("HelpText"));
            // After two PlayBtn taps playback is on; the pilot light is lit at 0.2 s and off by
            // 0.6 s.
            play.Do("tap A", "tap StampBtn", "tap PlayBtn", "tap PlayBtn", "wait 0.2");
            Assert.True(Play.Shown("PlayOn") && Play.Shown("PilotOn"));
            play.Do("wait 0.4");
            Assert.False(Play.Shown("PilotOn"));
            // Keeps the right reel's angle to show that Stop freezes it.
            float reel = Play.Get<Transform>("ReelR").localEulerAngles.z;
            play.Do("tap StopBtn", "wait 1");
            Assert.True(Play.Shown("StopNormal") && !Play.Shown("StopPressed") && Play.Shown("PlayOff"));
            Assert.Equal(reel, Play.Get<Transform>("ReelR").localEulerAngles.z, 0);
            // OnPointerDown with null event data swaps the language toggle to its pressed sprite.
            Play.Get<ZToggle>("LangBtn").OnPointerDown(null);
            Assert.Equal("language button pressed", Play.Sprite("LangBtn"));
            // Pressed, then dragged off before release: no click, the toggle's sprite comes back.
            play.Do("drag LangBtn 0,0 300,0");
            Assert.Equal("spanish button", Play.Sprite("LangBtn"));
        }
        using (var play = new Play(null, s => s.m_AchivmentsStatus[8] = s.m_AchivmentsStatus[9] = s.m_AchivmentsStatus[10] = true))
        {
            play.FindBeetle();
            play.Do("tap Beetle", "tap AchievementClose");
            // Here one close shows the all-beetles popup, whose chip sits at (10, 44) and is 180
            // by 180.
            Assert.Equal(new Vector2(10, 44), Play.Get<RectTransform>("AchievementChip").anchoredPosition);
            Assert.Equal(new Vector2(180, 180), Play.Get<RectTransform>("AchievementChip").sizeDelta);
            Assert.Null(Record.Exception(() => Play.Get<PacketImage>("AchievementChip").overrideSprite = null));
            // Exactly one beetle-found line in the next 2.5 s: the second popup's sound plays
            // once.
            Assert.Single(play.Do("wait 2.5").Split('\n'), line => line.Contains("beetle found"));
        }
    }

    [Fact]
    public void TheNearestPointAndItsFractionStayOnTheSegment()
    {
        // A point is projected onto the segment and clamped to its ends: (4, 3) lands on (4, 0),
        // which is 0.4 of the way along the 10-long segment.
        Vector2 start = new Vector2(0, 0), end = new Vector2(10, 0);
        Assert.Equal(new Vector2(4, 0), Math2DUtils.NearestPointOnFiniteLine(start, end, new Vector2(4, 3)));
        // Points past either end give that end, and a fraction of 1 past the far end.
        Assert.Equal(end, Math2DUtils.NearestPointOnFiniteLine(start, end, new Vector2(15, -2)));
        Assert.Equal(start, Math2DUtils.NearestPointOnFiniteLine(start, end, new Vector2(-5, 1)));
        Assert.Equal(0.4f, Math2DUtils.LerpPointOnFiniteLine(start, end, new Vector2(4, 3)), 4);
        Assert.Equal(1f, Math2DUtils.LerpPointOnFiniteLine(start, end, new Vector2(15, -2)));
    }

    [Fact]
    public void TheDataAssetsHoldWhatTheyDeclare()
    {
        using (var play = new Play())
        {
            var letters = Play.Get<LetterPage>("LetterPage").data;
            // There are 27 letters, and exactly one, index 14, is Spanish-only; each has at least
            // two points in its first capital and lowercase stroke, and a two-entry page.
            Assert.Equal(27, letters.Data.Count);
            Assert.True(letters.Data[14].OnlySpanish);
            Assert.Single(letters.Data, l => l.OnlySpanish);
            Assert.All(letters.Data, l => Assert.True(l.LetterCapTrace[0].points.Count >= 2 && l.LetterLowerTrace[0].points.Count >= 2 && l.page.Length == 2));
            Assert.Equal(13, Play.Get<BadgetControl>("Badges").chips.data.Count);
            play.Do("tap A", "tap TraceBtn");
            // With the trace open, the editor's references are the same LetterGame and first
            // stroke renderer.
            var editor = Play.Get<LettersEditor>("Trace");
            Assert.Same(Play.Get<LetterGame>("Trace"), editor.letterGame);
            Assert.Same(Play.Get<MyLineRenderer>("Stroke0"), editor.letterTraceRenderer);
            // A new PathsData starts with an empty pathList.
            Assert.Empty(ScriptableObject.CreateInstance<PathsData>().pathList);
        }
    }
}
