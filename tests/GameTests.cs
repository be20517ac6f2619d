/*
 * Tests the scripts under the stub engine. Each test builds components on new GameObjects, moves
 * the stub clock on with Frames, and checks transforms, static flags, stored preferences or logged
 * text. MonoBehaviour.behaviours, PlayerPrefs, Win.win and the singletons are static, so
 * components made by earlier tests keep receiving frames in later ones. For the same reason,
 * parallel test runs are turned off. Logged sends Console.Out to a StringWriter so that the lines
 * the stubs write through Debug.Log can be checked.
 */
using System;
using System.IO;
using PRIDALIN;
using UnityEngine;
using Xunit;

// PlayerPrefs, Win.win and the singletons are static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Each frame is 0.02 s, so Frames(3) moves the clock on by 0.06 s. An Invoke due at time t
    /// fires in the first frame whose clock reaches t.
    /// </summary>
    static void Frames(int count)
    {
        for (int frame = 0; frame < count; frame++)
            MonoBehaviour.RunFrame(0.02f);
    }

    static string Logged(Action run)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            run();
        }
        finally
        {
            // The saved writer is restored in finally, so a failing assertion inside run cannot
            // leave later tests writing into this log.
            Console.SetOut(console);
        }
        return log.ToString();
    }

    [Fact]
    public void ButtonClickPlaysOnceStartHasRun()
    {
        Audio_Controller audio = new GameObject("Audio_Controller").AddComponent<Audio_Controller>();
        audio.Button_Audio_Source = new AudioSource();
        // Awake has already run inside AddComponent, but Start has not, and the test expects
        // Instance to stay unset until the first frame.
        Assert.Null(Audio_Controller.Instance);
        Frames(1);
        Audio_Controller.Instance.PlayButtonClick();
        Assert.True(audio.Button_Audio_Source.isPlaying);
    }

    [Fact]
    public void ButtonMovesToXAndBrScaleScalesToX()
    {
        button slider = new GameObject("Button").AddComponent<button>();
        slider.X = 2f;
        brScale bar = new GameObject("Bar").AddComponent<brScale>();
        bar.X = 4f;
        Frames(2);
        // After two frames (0.04 s), the button must be partway between 0 and its target of 2, not
        // yet on it.
        Assert.InRange(slider.transform.localPosition.x, 0.1f, 1.9f);
        Frames(20);
        // By frame 22 the button must sit exactly on 2, and X is expected back at -1 once the
        // target is reached.
        Assert.Equal(2f, slider.transform.localPosition.x);
        Assert.Equal(-1f, slider.X);
        Assert.Equal(4f, bar.transform.localScale.x);
        Assert.Equal(-1f, bar.X);
        // The test expects a new target of 4.5 to be reached within four frames of 1/30 s each,
        // about 0.13 s, and then X to be reset to -1 again.
        bar.X = 4.5f;
        for (int frame = 0; frame < 4; frame++)
            MonoBehaviour.RunFrame(1f / 30f);
        Assert.Equal(4.5f, bar.transform.localScale.x);
        Assert.Equal(-1f, bar.X);
    }

    [Fact]
    public void RepositionXMovesByTheScreenAspectOnceItsInvokeIsDue()
    {
        GameObject moved = new GameObject("Moved");
        moved.transform.localPosition = new Vector3(2f, 1f, 0f);
        RepositionX reposition = moved.AddComponent<RepositionX>();
        reposition.Reposition = true;
        GameObject kept = new GameObject("Kept");
        kept.transform.localPosition = new Vector3(2f, 1f, 0f);
        kept.AddComponent<RepositionX>();
        // After three frames (0.06 s) x must still be 2. The test expects the Invoke to fall due
        // by the fourth frame (0.08 s).
        Frames(3);
        Assert.Equal(2f, moved.transform.localPosition.x);
        Frames(1);
        float aspect = (float)Screen.width / Screen.height;
        // With the stub's 1920 by 1080 screen the aspect is about 1.778, so the expected x is
        // 1.778 × 2 / Reference_Aspect, compared to four decimal places.
        Assert.Equal(aspect * 2f / reposition.Reference_Aspect, moved.transform.localPosition.x, 4);
        // The component whose Reposition was left false must not move.
        Assert.Equal(2f, kept.transform.localPosition.x);
    }

    [Fact]
    public void WinOnlyOnTheFirstFilledRowOfTheColumn()
    {
        Win board = new GameObject("Board").AddComponent<Win>();
        // Column 2 gets a 1 on row 5 and a 2 on row 6. The test expects no win from checkWin on
        // row 6, and a win from row 5.
        CellScript.map[2, 5] = 1;
        CellScript.map[2, 6] = 2;
        board.checkWin(2, 6);
        Assert.False(Win.win);
        board.checkWin(2, 5);
        Assert.True(Win.win);
    }

    [Fact]
    public void PlayerPrefsXGivesBackWhatWasSet()
    {
        PlayerPrefsX.SetInt("coins", 120);
        PlayerPrefsX.SetFloat("volume", 0.75f);
        PlayerPrefsX.SetString("name", "Ann");
        int coins;
        float volume;
        string name;
        Assert.True(PlayerPrefsX.GetInt("coins", out coins));
        Assert.True(PlayerPrefsX.GetFloat("volume", out volume));
        Assert.True(PlayerPrefsX.GetString("name", out name));
        Assert.Equal(120, coins);
        Assert.Equal(0.75f, volume);
        Assert.Equal("Ann", name);
    }

    [Fact]
    public void PlayerPrefsXRefusesAChangedValueAndDefaultsAMissingKey()
    {
        PlayerPrefsX.SetInt("score", 100);
        // The raw stored string is decoded with PlayerPrefsX's own helper so that the test can
        // alter what was saved.
        string stored = PlayerPrefsX.DecodeFrom64(PlayerPrefs.GetString("score"));
        // XOR with 1 flips the lowest bit of the last character. The string is then encoded again,
        // so it is readable but differs from what SetInt wrote.
        PlayerPrefs.SetString("score", PlayerPrefsX.EncodeTo64(stored.Remove(stored.Length - 1) + (char)(stored[stored.Length - 1] ^ 1)));
        int score;
        Assert.False(PlayerPrefsX.GetInt("score", out score));
        // A changed value is expected to give false, with -1 in the out argument.
        Assert.Equal(-1, score);
        PlayerPrefs.SetString("score", "not a saved value");
        // A string that was never encoded by PlayerPrefsX must also give false.
        Assert.False(PlayerPrefsX.GetInt("score", out score));
        // A key that was never set gives true and 0, unlike a damaged one.
        Assert.True(PlayerPrefsX.GetInt("lives", out score));
        Assert.Equal(0, score);
    }

    [Fact]
    public void AdsShowTheBannerAtTheBottomAndOpenTheSecondInterstitial()
    {
        int opened = 0;
        string log = Logged(() =>
        {
            AdsController.Instance.Init("banner", "interstitial", AdsController.AdPosition.BOTTOM);
            // The handler is added to a static singleton, so it stays attached after this test
            // ends.
            AndroidAdMobController.Instance.OnInterstitialOpened += () => opened++;
            AdsController.Instance.ShowAds(true);
            AdsController.Instance.ShowAds(false);
            AdsController.Instance.ShowIntertitialAd();
            // Nothing has opened yet. The stub's ShowInterstitialAd returns early until
            // LoadInterstitialAd has marked an interstitial as ready.
            Assert.Equal(0, opened);
            AdsController.Instance.ShowIntertitialAd();
        });
        // Init is expected to put the ad controller's transform under GameHandler.GameParent.
        Assert.Same(GameHandler.GameParent, AdsController.Instance.transform.parent);
        // The stub banner logs its anchor, so these lines show that BOTTOM became
        // TextAnchor.LowerCenter and that the banner was shown and then hidden.
        Assert.Contains("banner at LowerCenter shown: True", log);
        Assert.Contains("banner at LowerCenter shown: False", log);
        Assert.Equal(1, opened);
    }

    [Fact]
    public void ScoresNeedLoginAndTheBoardKeepsTheBest()
    {
        PlayController.Instance.Init();
        string log = Logged(() =>
        {
            PlayController.Instance.SubmitScore("board", 10);
            PlayController.Instance.ShowLeaderboardUI();
        });
        // Before login, the submit is expected to report a failure, and the leaderboard UI must
        // not open.
        Assert.StartsWith("Score Submit Fail:", SA_StatusBar.text);
        Assert.DoesNotContain("leaderboards shown", log);
        PlayController.Instance.LoginToGoogle();
        Assert.True(PlayController.Instance.isLoggedIn);
        PlayController.Instance.SubmitScore("board", 40);
        PlayController.Instance.SubmitScore("board", 25);
        // A later 25 does not replace 40, because the stub board keeps only a higher score, so the
        // status text still names 40.
        Assert.EndsWith("LeaderboardId: board LongScore: 40", SA_StatusBar.text);
    }
}
