/*
 * Builds a small scene by hand and runs sixty frames of a sixtieth of a second each, so every
 * component gets its Start, its due Invokes and its Update. It then logs the results, sets two
 * cells of the static map and checks a win from each, writes three values through PlayerPrefsX and
 * reads them back, drives the ads through a banner and two interstitial requests, and signs in to
 * submit a score. The fields set right after AddComponent come after Awake, which AddComponent
 * calls, but before Start, which the first frame calls.
 */
using PRIDALIN;
using UnityEngine;

// The host's part, as a Unity scene does it: game objects with their components, the fields a scene sets, and frames.
public class Program
{
    static void Main()
    {
        Audio_Controller audio = new GameObject("Audio_Controller").AddComponent<Audio_Controller>();
        audio.Button_Audio_Source = new AudioSource();
        button slider = new GameObject("Button").AddComponent<button>();
        slider.X = 3f;
        brScale bar = new GameObject("Bar").AddComponent<brScale>();
        bar.X = 5f;
        GameObject label = new GameObject("Label");
        label.transform.localPosition = new Vector3(2f, 0f, 0f);
        label.AddComponent<RepositionX>().Reposition = true;
        Win board = new GameObject("Board").AddComponent<Win>();
        // Sixty steps of 1/60 s move the stub clock on by about one second in all.
        for (int frame = 0; frame < 60; frame++)
            MonoBehaviour.RunFrame(1f / 60f);

        // Instance is used only after the frames, because the tests expect it to be unset until
        // Start has run.
        Audio_Controller.Instance.PlayButtonClick();
        Debug.Log("Button click playing: " + audio.Button_Audio_Source.isPlaying);
        Debug.Log("button x: " + slider.transform.localPosition.x + ", X: " + slider.X);
        Debug.Log("brScale scale x: " + bar.transform.localScale.x + ", X: " + bar.X);
        Debug.Log("RepositionX x: " + label.transform.localPosition.x + " on a " + Screen.width + "x" + Screen.height + " screen");

        // map is static, so these cells keep their values for the rest of the run.
        CellScript.map[4, 6] = 1;
        CellScript.map[4, 7] = 2;
        board.checkWin(4, 7);
        Debug.Log("Win on row 7 of column 4: " + Win.win);
        board.checkWin(4, 6);
        Debug.Log("Win on row 6 of column 4: " + Win.win);

        PlayerPrefsX.SetInt("level", 12);
        PlayerPrefsX.SetFloat("volume", 0.75f);
        PlayerPrefsX.SetString("player", "Ann");
        PlayerPrefsX.Save();
        int level;
        float volume;
        string player;
        // The single & runs all three reads. With && a failed read would skip the rest and leave
        // their out variables unassigned, which the compiler rejects.
        bool read = PlayerPrefsX.GetInt("level", out level) & PlayerPrefsX.GetFloat("volume", out volume) & PlayerPrefsX.GetString("player", out player);
        Debug.Log("PlayerPrefsX read back (" + read + "): level " + level + ", volume " + volume + ", player " + player);

        AdsController.Instance.Init("banner-id", "interstitial-id", AdsController.AdPosition.BOTTOM);
        AdsController.Instance.ShowAds(true);
        AdsController.Instance.ShowAds(false);
        // The tests expect the first interstitial request to open nothing and the second one to
        // open an ad.
        AdsController.Instance.ShowIntertitialAd();
        AdsController.Instance.ShowIntertitialAd();

        PlayController.Instance.Init();
        PlayController.Instance.LoginToGoogle();
        PlayController.Instance.SubmitScore("leaderboard-id", 120);
        // The tests read the outcome of the score submit from this static text.
        Debug.Log(SA_StatusBar.text);
        PlayController.Instance.ShowLeaderboardUI();
    }
}
