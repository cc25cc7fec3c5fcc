/*
 * Checks single rules by calling the game's components directly inside a booted scene: page flags
 * kept per language, achievement grants and their pairs, letter stepping that skips the
 * Spanish-only letter in English, trace progress, ring snapping, scratch thresholds, card dealing,
 * the parental gate, the root slide and the save round trip. Each test starts its own Play, so
 * singletons and the save folder are fresh. Several tests change save fields in place through
 * Play.Save before calling the method they test.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules the jobs rest on, through the game's own code in the start's scene.
/// </summary>
public class RuleTests
{
    /// <summary>
    /// COMPLETED is the full set of activity flags that lights a letter's badge.
    /// </summary>
    const SGamePackageSave.PageStatus COMPLETED = SGamePackageSave.PageStatus.COMPLETED;

    [Fact]
    public void PageMarksAreKeptPerLanguageAndABadgeNeedsAllFive()
    {
        // English mode with letter A at index 0, complete except for PHOTO.
        using (var play = new Play(null, s => { s.m_IsEnglishMode = true; s.m_PageStatus[0] = COMPLETED & ~SGamePackageSave.PageStatus.PHOTO; }))
        {
            play.Do("tap A");
            var page = Play.Get<LetterPage>("LetterPage");
            Assert.Equal("badge A off", Play.Badge("A"));
            // PhotoGameFinished adds PHOTO, and the repeat LetterGameFinished leaves the flags as
            // they are, giving COMPLETED; index 27, A's Spanish half, stays empty.
            page.PhotoGameFinished();
            page.LetterGameFinished();
            Assert.Equal(COMPLETED, Play.Save.m_PageStatus[0]);
            Assert.Equal((SGamePackageSave.PageStatus)0, Play.Save.m_PageStatus[27]);
            Assert.Equal("badge A on", Play.Badge("A"));
        }
    }

    [Fact]
    public void EachAchievementRuleGrantsItsSlotAndItsMirror()
    {
        using (var play = new Play())
        {
            var page = Play.Get<LetterPage>("LetterPage");
            bool[] got = Play.Save.m_AchivmentsStatus;
            // Sets FLAGS on every letter in both halves except index 14, the Spanish-only one.
            for (int i = 0; i < 27; i++)
                if (i != 14)
                    Play.Save.m_PageStatus[i] = Play.Save.m_PageStatus[27 + i] = SGamePackageSave.PageStatus.FLAGS;
            // In Spanish the missing letter 14 keeps slot 13 unset.
            page.CheckAllFlagsAchivement();
            Assert.False(got[13]);
            // Sets slots 13 to 17 by hand; CheckLanguageAchivement then grants 6 and its pair 19,
            // but not 5, which waits for 0 to 4.
            for (int i = 13; i <= 17; i++)
                got[i] = true;
            page.CheckLanguageAchivement();
            Assert.True(got[6] && got[19] && !got[5]);
            // In English letter 14 is not needed, so the same flags grant slot 0; these direct
            // calls open no popup.
            Play.Save.m_IsEnglishMode = true;
            page.CheckAllFlagsAchivement();
            Assert.True(got[0]);
            Assert.False(Play.Shown("Achievement"));

            // AchivementCompleted(i) sets i and 13 + i; slots 8, 9 and 10 alone do not give 11,
            // and adding 7 does.
            page.AchivementCompleted(8);
            page.AchivementCompleted(9);
            page.AchivementCompleted(10);
            Assert.True(got[21] && got[22] && got[23] && !got[11]);
            page.AchivementCompleted(7);
            Assert.True(got[11] && got[24]);

            // Slot 12 waits for the rest; once 1 to 4 are set, 5 and 18 follow, and then 12 and
            // 25.
            page.CheckAllAchivement();
            Assert.False(got[12]);
            got[1] = got[2] = got[3] = got[4] = true;
            page.CheckLanguageAchivement();
            Assert.True(got[5] && got[18]);
            page.CheckAllAchivement();
            Assert.True(got[12] && got[25]);
        }
    }

    [Fact]
    public void NextAndPreviousSkipÑInEnglishAndWrap()
    {
        using (var play = new Play())
        {
            var page = Play.Get<LetterPage>("LetterPage");
            // In Spanish, next from N (13) is Ñ.
            play.Do("tap N");
            page.NextLetter();
            Assert.Equal("Ñ capital", Play.Sprite("LetterImage"));
            // In English, next from 13 skips 14 to reach O, and previous from O goes back to N.
            Play.Save.m_IsEnglishMode = true;
            page.SetLetter(13);
            page.NextLetter();
            Assert.Equal("O capital", Play.Sprite("LetterImage"));
            page.PrevLetter();
            Assert.Equal("N capital", Play.Sprite("LetterImage"));
            // Both directions wrap between Z (26) and A (0).
            page.SetLetter(26);
            page.NextLetter();
            Assert.Equal("A capital", Play.Sprite("LetterImage"));
            page.PrevLetter();
            Assert.Equal("Z capital", Play.Sprite("LetterImage"));
        }
    }

    [Theory]
    [InlineData(false, 13, "Ñ", "M")]
    [InlineData(false, 14, "O", "N")]
    [InlineData(false, 15, "P", "Ñ")]
    [InlineData(true, 13, "O", "M")]
    [InlineData(true, 15, "P", "N")]
    [InlineData(true, 26, "A", "Y")]
    [InlineData(true, 0, "B", "Z")]
    public void TheNextAndPreviousLabelsFollowTheLanguage(bool english, int letter, string next, string previous)
    {
        using (var play = new Play(null, s => s.m_IsEnglishMode = english))
        {
            Play.Get<LetterPage>("LetterPage").SetLetter(letter);
            Assert.Equal(next, Play.Text("NextLetter"));
            Assert.Equal(previous, Play.Text("PrevLetter"));
        }
    }

    [Fact]
    public void TheTraceStepsOnlyForwardAndBelowTheThreshold()
    {
        using (var play = new Play())
        {
            play.Do("tap A", "tap TraceBtn");
            Vector2[] stroke = Play.Get<MyLineRenderer>("Stroke0").PointsToDraw();
            // The last ten points in reverse, then a jump from point 0 to point 4, both leave
            // stroke 0 at zero progress.
            play.Do("drag Painter " + Play.Points(stroke.Reverse().Take(10).ToArray()));
            play.Do("drag Painter " + Play.Points(stroke[0], stroke[4], stroke[5]));
            Assert.Equal(0, Play.Get<MyLineRenderer>("Stroke0").BezierSegmentsDraw);
            // Stepping through points 0, 1, 2, 3 covers three of the n - 1 segments, and the
            // return to point 1 does not lower it: with 11 points, 3 / 10 = 0.3.
            play.Do("drag Painter " + Play.Points(stroke[0], stroke[1], stroke[2], stroke[3], stroke[1]));
            Assert.Equal(3f / (stroke.Length - 1), Play.Get<MyLineRenderer>("Stroke0").BezierSegmentsDraw, 4);
        }
    }

    [Fact]
    public void ARingSnapsWithin10DegreesAndOnlyAllAtZeroSolves()
    {
        using (var play = new Play(null, s => s.m_AchivmentsStatus[13 + 9] = true))
        {
            play.Do("tap A", "tap CircleBtn");
            // A drag at radius 25 from angle 0 to angle 20 - z turns the ring by 20 - z; e.g. z =
            // 200 gives -180 degrees and the ring ends at 20.
            float z = Play.Get<Transform>("Inner").localEulerAngles.z, a = (20 - z) * Mathf.Deg2Rad;
            play.Do("drag Puzzle 25,0 " + Play.Points(new Vector2(25 * (float)System.Math.Cos(a), 25 * (float)System.Math.Sin(a))));
            Assert.Equal(20, Play.Get<Transform>("Inner").localEulerAngles.z, 1);
            // A further -15 degrees leaves 5, within 10 of zero, so the ring snaps to 0 with the
            // clack.
            a = -15 * Mathf.Deg2Rad;
            Assert.Contains("sound: magnet clack", play.Do("drag Puzzle 25,0 " + Play.Points(new Vector2(25 * (float)System.Math.Cos(a), 25 * (float)System.Math.Sin(a)))));
            Assert.Equal(0, Play.Get<Transform>("Inner").localEulerAngles.z);
            // The other rings are still off zero, so A's Spanish status stays empty.
            Assert.Equal((SGamePackageSave.PageStatus)0, Play.Save.m_PageStatus[27]);
            var rings = Play.Get<RotateImage>("Puzzle");
            // Over 1000 shuffles Outer never lands within 10 degrees of zero.
            Assert.All(Enumerable.Range(0, 1000), i => { rings.RandomizeAngles(); Assert.InRange(Play.Get<Transform>("Outer").localEulerAngles.z, 10, 350); });
        }
    }

    [Fact]
    public void ScratchingCountsNewPixelsOnlyUpTo70Percent()
    {
        using (var play = new Play(null, s => s.m_AchivmentsStatus[13 + 10] = true))
        {
            play.Do("tap A", "tap FlagBtn");
            // spots[0] and spots[1] are "drag" and "Scratch", so Take(12) keeps 10 of the 15
            // points and Take(13) keeps 11.
            string[] spots = Play.Scratch.Split(' ');
            string ten = string.Join(" ", spots.Take(12));
            // Ten points twice still hides the country, as repeats add nothing; 10 of 15 spots is
            // about 67 percent and 11 is about 73, either side of 70.
            play.Do(ten, ten);
            Assert.False(Play.Shown("FlagCountry"));
            play.Do(string.Join(" ", spots.Take(13)));
            Assert.True(Play.Shown("FlagCountry"));
        }
    }

    [Fact]
    public void TheStampCardsAreDistinctAndSpanishOnlyOnesStayOutOfEnglish()
    {
        using (var play = new Play(null, s => s.m_IsEnglishMode = true))
        {
            play.Do("tap N");
            // In English, each of ten openings of N's stamp cards deals three distinct stamps,
            // including Nose and never Ñu.
            for (int i = 0; i < 10; i++)
            {
                play.Do("tap StampBtn");
                string[] cards = { Play.Sprite("Card0"), Play.Sprite("Card1"), Play.Sprite("Card2") };
                Assert.Equal(3, cards.Distinct().Count());
                Assert.Contains("stamp Nose", cards);
                Assert.DoesNotContain("stamp Ñu", cards);
                play.Do("tap BackActivity", "tap N");
            }
        }
    }

    [Fact]
    public void TheGateActsOnceForTheSectionChosen()
    {
        using (var play = new Play())
        {
            play.Do("tap StoreBtn");
            // After StrokesBtn the gate opens a link once; a second success with no new choice
            // prints nothing.
            Assert.Contains("open url", play.Do("tap StrokesBtn", "tap GateOk"));
            Play.Get<Market>("Store").ParentalControlSuccess();
            Assert.Equal("", play.Do());
        }
    }

    [Fact]
    public void TheRootSlidesOnceAndReturnsOnlyWhenSlid()
    {
        using (var play = new Play())
        {
            var root = Play.Get<RootMover>("Root");
            // Reversing before any slide does nothing.
            root.ReverseTween(0);
            play.Do("wait 0.24");
            Assert.Equal(Vector2.zero, Play.Get<RectTransform>("Root").anchoredPosition);
            root.PlayTween(0);
            play.Do("wait 0.24");
            // A second PlayTween mid-slide does not restart it, so the slide still ends by 0.54 s.
            root.PlayTween(0);
            play.Do("wait 0.3");
            Assert.True(root.IsPlayed());
            Assert.Equal(new Vector2(0, -1024), Play.Get<RectTransform>("Root").anchoredPosition);
        }
    }

    [Fact]
    public void TheSaveComesBackAndAMissingFileLeavesAFreshOne()
    {
        using (var play = new Play())
        {
            int finished = 0;
            // Counts loadFinish calls.
            SSaveLoad.loadFinish = () => finished++;
            Play.Save.m_IsGameBought = true;
            Play.Save.m_CapsStatus[30] = true;
            Play.Save.m_PageStatus[3] = SGamePackageSave.PageStatus.AUDIO | SGamePackageSave.PageStatus.PHOTO;
            // Writes the save, drops the instance and reloads with false: the fields come back and
            // loadFinish is not called.
            SSaveLoad.save();
            SGamePackageSave.SetInstance(null);
            SSaveLoad.load(false);
            Assert.True(Play.Save.m_IsGameBought && Play.Save.m_CapsStatus[30]);
            Assert.Equal(SGamePackageSave.PageStatus.AUDIO | SGamePackageSave.PageStatus.PHOTO, Play.Save.m_PageStatus[3]);
            Assert.Equal(0, finished);
            // With save.xml deleted, load(true) leaves a fresh save and calls loadFinish once.
            File.Delete(Path.Combine(play.Folder, "save.xml"));
            SGamePackageSave.SetInstance(null);
            SSaveLoad.load(true);
            Assert.False(Play.Save.m_IsGameBought);
            Assert.Equal(1, finished);
        }
    }
}
