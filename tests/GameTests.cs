/*
 * Plays the game through the Player helpers and checks its state by reading the lines that "show"
 * prints for named objects and by counting text in the console log. Boot and Start each take a
 * fresh save folder and a fresh log. Restart keeps both, so saved progress, settings and earlier
 * log lines carry over into the next launch. Each test depends on the order of its commands and
 * waits, since the clock only moves on "wait".
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Player;

public class GameTests
{
    /// <summary>
    /// A save one tap short of the end: 79999 total taps and 19999 on piece 6, so the next mainBtn
    /// click reaches 80000 and clears the game.
    /// </summary>
    static readonly (string, int)[] OneTapBeforeTheEnd =
    {
        (Constants.SAVE_TOTAL_TAP_NUM, 79999), (Constants.SAVE_PART_TAP_NUM, 19999), (Constants.SAVE_PART_NUM, 6), (Constants.FIRST_START_FLAG, 1),
    };

    /// <summary>
    /// Counts the literal text in the whole log since the last Boot, which includes lines logged
    /// before any Restart; Escape keeps dots and brackets from acting as regex signs.
    /// </summary>
    static int Count(string text) { return Regex.Matches(Log.ToString(), Regex.Escape(text)).Count; }

    [Fact]
    public void LaunchFadesTheLogoAndStartsTheGame()
    {
        Boot();
        Do("wait 1");
        var background = GameObject.Find("logoBg").GetComponent<Image>().color;
        // Either background may come up, so the next assert picks the expected logo from the red
        // channel, 1 for white.
        Assert.True(background.Equals(Color.white) || background.Equals(Color.black));
        Assert.StartsWith(background.r == 1 ? "logo [logoOnWhite] alpha" : "logo [logoOnBlack] alpha", Line("logo"));
        Do("wait 2");
        Assert.DoesNotContain("alpha", Line("logo"));
        // Three more seconds reach the 6 seconds that Player.Start waits.
        Do("wait 3");

        Assert.Null(Line("LogoController"));
        Assert.NotNull(Line("Canvas"));
        Assert.Equal("SoundManager audio MainBGM playing", Line("SoundManager"));
        Assert.Contains("GoogleAnalytics screen: Game", Log.ToString());
        Assert.Contains("Adfurikun banner 0 shown", Log.ToString());
        Assert.Contains("AdMob banner", Log.ToString());

        // The opening story plays on the very first start only.
        Assert.Equal("story [story0]", Line("story"));
        Do("wait 10");
        Assert.Null(Line("StoryBase"));
        // Restart keeps the save folder, so the saved first-start state keeps the story from
        // playing again.
        Restart();
        Assert.Null(Line("StoryBase"));
    }

    [Fact]
    public void TapsCountBreakThePiecesAndAreSaved()
    {
        Start();
        Do("click mainBtn 3");
        Assert.Equal("totalTapCount \"000003\"", Line("totalTapCount"));
        Assert.Equal("partTapCount \"000003\"", Line("partTapCount"));
        Assert.NotNull(Line("iceEffect(Clone)"));
        // While tapped, mainObj is off its resting place at (0, 100, 0), and it is back there a
        // second later.
        Assert.NotEqual("mainObj at (0.0, 100.0, 0.0)", Line("mainObj"));
        Do("wait 1");
        Assert.Null(Line("iceEffect(Clone)"));
        Assert.Equal("mainObj at (0.0, 100.0, 0.0)", Line("mainObj"));

        // 3 + 3997 = 4000 taps ends the first piece: ice1 is gone, the part count starts again at
        // zero against a new target of 6000, and story1 plays.
        Do("click mainBtn 3997");
        Assert.Null(Line("ice1"));
        Assert.Equal("partTap \"006000 /\"", Line("partTap"));
        Assert.Equal("partTapCount \"000000\"", Line("partTapCount"));
        Assert.Equal("story [story1]", Line("story"));

        Restart();
        Assert.Equal("totalTapCount \"004000\"", Line("totalTapCount"));
        Assert.Equal("partTap \"006000 /\"", Line("partTap"));
        Assert.Null(Line("ice1"));
        Assert.NotNull(Line("ice2"));
    }

    [Fact]
    public void EveryThreeHundredFirstTapShowsALineOfTheCurrentPiece()
    {
        Start();
        // After 300 taps nothing shows; the 301st shows one line.
        Do("click mainBtn 300");
        Assert.Null(Line("messagePref(Clone)"));
        Do("click mainBtn");
        var shown = Line("messageText");
        // "show" prints newlines as \n, so each of the first five messages is escaped the same way
        // before comparing.
        Assert.Contains(Constants.MESSAGE.Take(5), message => shown == "messageText \"" + message.Replace("\n", "\\n") + "\"");
        Do("wait 4");
        Assert.Contains("alpha", Line("messagePref(Clone)"));
        Do("wait 2");
        Assert.Null(Line("messagePref(Clone)"));
    }

    [Fact]
    public void AFinishedMovieDoublesTheTapsFor15Seconds()
    {
        Start();
        Do("click mainBtn 500", "wait 2");
        Assert.Equal("adBtn [adBtn] at (-180.0, 0.0, 0.0)", Line("adBtn"));
        Do("click adBtn", "click rewordCloseBtn", "wait 2");
        Assert.Null(Line("rewordWindow(Clone)"));
        Assert.Equal("adBtn [adBtn] at (-300.0, 0.0, 0.0)", Line("adBtn"));
        Assert.Equal(0, Count("Play_Start"));

        // A second 500 taps makes 1000, and this time the movie is played to its end.
        Do("click mainBtn 500", "wait 2", "click adBtn", "click rewordBtn", "wait 3.5");
        Assert.Equal(1, Count("Play_Finish"));
        Assert.Matches("tapPowTimeText \"14\\.\\d\\d\"", Line("tapPowTimeText"));
        Do("click mainBtn");
        // 1000 + 2: one tap counts twice while the 15-second timer runs.
        Assert.Equal("totalTapCount \"001002\"", Line("totalTapCount"));
        // Once the timer is out a tap adds 1 again, giving 1003.
        Do("wait 15", "click mainBtn");
        Assert.Equal("totalTapCount \"001003\"", Line("totalTapCount"));
        Assert.Null(Line("tapPowObj"));

        // tapPowUpBtn doubles without a movie: 1003 + 2 = 1005.
        Do("click tapPowUpBtn", "click mainBtn");
        Assert.Equal("totalTapCount \"001005\"", Line("totalTapCount"));
    }

    [Fact]
    public void TheMenuTurnsTheSoundTweetsAndReplaysTheStories()
    {
        Start();
        Do("wait 10", "click Button", "click soundBtn");
        Assert.Equal("SoundManager audio MainBGM stopped", Line("SoundManager"));
        Restart();
        // Sound off is kept across a restart.
        Assert.DoesNotContain("playing", Line("SoundManager"));
        Do("click Button");
        Assert.Equal("soundBtn [soundOff]", Line("soundBtn"));
        Do("click soundBtn");
        Assert.Equal("SoundManager audio MainBGM playing", Line("SoundManager"));

        Do("click tweetBtn");
        Assert.Contains("#アイスガール #アプリ url:  image: ", Log.ToString());
        Assert.Equal(1, Count("GoogleAnalytics screen: TweetPost"));
        // The trailing newline stops "Tweet" from also matching the TweetPost line.
        Assert.Equal(1, Count("GoogleAnalytics screen: Tweet\n"));

        Do("click storyBtn");
        Assert.Null(Line("StoryBase"));
        Do("click downloadBtn");
        Assert.Contains("downloadBtn is disabled", Log.ToString());
        Do("click menuCloseBtn");
        Assert.Null(Line("menu"));

        // With piece 1 saved, the replay shows story0 and then story1, one click each, and the
        // next click closes it.
        Restart((Constants.SAVE_PART_NUM, 1));
        Do("click Button", "click storyBtn");
        Assert.Equal("story [story0]", Line("story"));
        Do("click StoryBase");
        Assert.Equal("story [story1]", Line("story"));
        Do("click StoryBase");
        Assert.Null(Line("StoryBase"));
    }

    [Fact]
    public void ClearingTheGameUnlocksTheDownloadAndStartsAgain()
    {
        Start();
        // Start made the save folder; Restart seeds it with the near-end values.
        Restart(OneTapBeforeTheEnd);
        Do("click mainBtn");
        Assert.NotNull(Line("gameClear(Clone)"));
        Assert.Equal("mainBtn [mainBtn] disabled", Line("mainBtn"));
        Assert.Null(Line("text"));
        Assert.Null(Line("Button"));
        Assert.Equal("story [story7]", Line("story"));

        // The ending's last line comes in full and fades again before the ending is over.
        var lastLine = new List<string>();
        // Polls every half second until message22 disappears, gathering each of its lines.
        for (string line; (line = Line("message22")) != null; Do("wait 0.5")) lastLine.Add(line);
        Assert.Contains("message22 [message22]", lastLine);
        Assert.Equal("message22 [message22] alpha 0.00", lastLine.Last());

        Do("click clearBtn");
        Assert.NotNull(Line("gameClearPopup(Clone)"));
        Do("click waitBtn");
        Assert.Null(Line("gameClearPopup(Clone)"));
        // waitBtn only closes the popup; returnBtn starts the game over at ice1 with zero taps.
        Do("click clearBtn", "click returnBtn");
        Assert.Null(Line("gameClear(Clone)"));
        Assert.Equal("totalTapCount \"000000\"", Line("totalTapCount"));
        Assert.Equal("partTap \"004000 /\"", Line("partTap"));
        Assert.NotNull(Line("ice1"));

        Do("click Button", "click downloadBtn");
        Assert.NotNull(Line("downloadPopup(Clone)"));
        Assert.Null(Line("menu"));
        Do("click saveBtn");
        // saveBtn writes exactly one capture image into this test's save folder.
        Assert.Single(Directory.GetFiles(SaveFolder, "capture_*.png"));
        Do("click popupCloseBtn");
        Assert.Null(Line("downloadPopup(Clone)"));
        Assert.NotNull(Line("menu"));
        Assert.Equal("downloadBtn [download]", Line("downloadBtn"));

        Restart(OneTapBeforeTheEnd);
        Do("click mainBtn", "click clearBtn");
        // A second clear shows the other popup.
        Assert.NotNull(Line("gameClearPopup_2(Clone)"));
    }

    [Fact]
    public void InterstitialsShowOnEverySecondResumeAndAfterAStory()
    {
        Start();
        Do("wait 10");
        Assert.Equal(0, Count("Adfurikun interstitial"));
        // The first resume shows no AdMob interstitial and the second shows one, while both
        // resumes load one.
        Do("pause", "resume");
        Assert.Equal(0, Count("AdMob interstitial ca-app-pub-0000000000000000/1111111111 shown"));
        Do("pause", "resume");
        Assert.Equal(1, Count("AdMob interstitial ca-app-pub-0000000000000000/1111111111 shown"));
        Assert.Equal(2, Count("AdMob interstitial ca-app-pub-0000000000000000/1111111111 loaded"));

        // 3999 taps on the first piece, so one tap ends it and plays a story, after which one
        // Adfurikun interstitial shows.
        Restart((Constants.SAVE_TOTAL_TAP_NUM, 3999), (Constants.SAVE_PART_TAP_NUM, 3999));
        Do("click mainBtn", "wait 10");
        Assert.Equal(1, Count("Adfurikun interstitial 0 shown"));
    }
}
