/*
 * Lazily creates a persistent singleton that links Google Play Games sign-in and leaderboard
 * events to the status bar and a logged-in flag. Init subscribes to connection and leaderboard
 * events and, if already connected, runs the connected handler at once. LoginToGoogle either opens
 * the leaderboards or starts a connection whose outcome arrives through the event handlers.
 */
using UnityEngine;

public class PlayController : MonoBehaviour {

    static PlayController instance;
    public static PlayController Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject obj = new GameObject("PlayController");
                instance = obj.AddComponent<PlayController>();
                GameHandler.MakeChildOfGameParent(obj.transform);
                DontDestroyOnLoad(obj);
            }
            return instance;
        }
    }
    /// <summary>
    /// Gates the leaderboard UI; set by a successful connection result, by LoginToGoogle when
    /// already connected, or by the first player-connected event.
    /// </summary>
    public bool isLoggedIn;

    public void Init()
    {
        GooglePlayConnection.ActionPlayerConnected += OnPlayerConnected;
        GooglePlayConnection.ActionPlayerDisconnected += OnPlayerDisconnected;
        GooglePlayManager.ActionScoreSubmited += OnScoreSubmited;
        GooglePlayManager.ActionScoresListLoaded += OnScoreUpdated;
        GooglePlayConnection.ActionConnectionResultReceived += OnConnectionResultReceived;
        if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED)
        {

            OnPlayerConnected();


        }

    }
    public void LoginToGoogle()
    {

        if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED)
        {

            Debug.Log("Disconnecting to Play Service...");
            SA_StatusBar.text = "DisConnecting to Play Service...";
            isLoggedIn = true;
            GooglePlayManager.instance.ShowLeaderBoardsUI();
        }
        else
        {

            Debug.Log("Connecting to Play Service...");
            SA_StatusBar.text = "Connecting to Play Service...";
            // Asynchronous: the outcome comes back through OnConnectionResultReceived and
            // OnPlayerConnected, not from this call.
            GooglePlayConnection.instance.connect();
        }


    }
    void OnConnectionResultReceived(GooglePlayConnectionResult result)
    {
        if (result.IsSuccess)
        {
            isLoggedIn = true;
            Debug.Log("Connected!");
        }
        else {
            Debug.Log("Connection failed with code: " + result.code.ToString());
        }   
    }

    void OnPlayerConnected()
    {
        Debug.Log("Player Connected");
        // Opens the leaderboards only if no earlier path set isLoggedIn; when the successful
        // connection result arrives first, the flag is already true and the UI stays closed.
        if (!isLoggedIn)
        {
            isLoggedIn = true;
            GooglePlayManager.instance.ShowLeaderBoardsUI();
        }

        Debug.Log(GooglePlayManager.instance.player.name + "(" + GooglePlayManager.instance.currentAccount + ")");

    }

    void OnPlayerDisconnected()
    {
        Debug.Log("Player Disconnected");
    }
    void OnScoreSubmited(GP_LeaderboardResult result)
    {
        if (result.isSuccess)
        {
            // Reports the current player's all-time global score from the returned leaderboard.
            SA_StatusBar.text = "Score Submited:  " + result.message + " LeaderboardId: " + result.Leaderboard.Id + " LongScore: " + result.Leaderboard.GetCurrentPlayerScore(GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL).LongScore;

        }
        else {
            SA_StatusBar.text = "Score Submit Fail:  " + result.message;
        }

        
      
    }
    void OnScoreUpdated(GooglePlayResult res)
    {



        UpdateBoardInfo();


    }
    public void SubmitScore(string LeaderboardName, int score)
    {   
        GooglePlayManager.Instance.SubmitScore(LeaderboardName, score);
    }
    void UpdateBoardInfo()
    {

    
        GPLeaderBoard board = GooglePlayManager.Instance.GetLeaderBoard("YOUR_LEADERBOARD_ID");
        // The null check skips a board that the manager has not returned.
        if (board != null)
        {
            GPScore score = board.GetCurrentPlayerScore(GPBoardTimeSpan.ALL_TIME, GPCollectionType.FRIENDS);


        }
        
      
        
            
         


    }
    public void ShowLeaderboardUI()
    {
        // Does nothing until some path has set isLoggedIn.
        if (isLoggedIn)
            GooglePlayManager.instance.ShowLeaderBoardsUI();
    }
}
