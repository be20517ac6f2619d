// A stand-in for the Android plugin's Google Play Games part: no network; connect() signs in the local
// user as the player, and each leaderboard keeps the player's best score in memory.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GPConnectionState
{
    STATE_DISCONNECTED,
    STATE_CONNECTED
}

public enum GPBoardTimeSpan
{
    ALL_TIME
}

public enum GPCollectionType
{
    GLOBAL,
    FRIENDS
}

public static class SA_StatusBar
{
    public static string text;
}

public class GooglePlayConnectionResult
{
    public int code;
    public bool IsSuccess { get { return code == 0; } }
}

public class GooglePlayResult
{
    public bool isSuccess;
    public string message;
}

public class GP_LeaderboardResult : GooglePlayResult
{
    public GPLeaderBoard Leaderboard;
}

public class GPScore
{
    public long LongScore;
}

public class GPLeaderBoard
{
    public string Id;
    internal readonly GPScore playerScore = new GPScore();

    public GPScore GetCurrentPlayerScore(GPBoardTimeSpan timeSpan, GPCollectionType collection)
    {
        return playerScore;
    }
}

public class GPPlayer
{
    public string name;
}

public class GooglePlayConnection
{
    public static readonly GooglePlayConnection instance = new GooglePlayConnection();
    public static GPConnectionState state;
    public static Action ActionPlayerConnected = delegate { };
    public static Action ActionPlayerDisconnected = delegate { };
    public static Action<GooglePlayConnectionResult> ActionConnectionResultReceived = delegate { };

    public void connect()
    {
        GooglePlayManager.instance.currentAccount = Environment.UserName;
        GooglePlayManager.instance.player = new GPPlayer { name = Environment.UserName };
        state = GPConnectionState.STATE_CONNECTED;
        ActionConnectionResultReceived(new GooglePlayConnectionResult());
        ActionPlayerConnected();
    }
}

public class GooglePlayManager
{
    public static readonly GooglePlayManager instance = new GooglePlayManager();
    public static GooglePlayManager Instance { get { return instance; } }
    public static Action<GP_LeaderboardResult> ActionScoreSubmited = delegate { };
    public static Action<GooglePlayResult> ActionScoresListLoaded = delegate { };
    public GPPlayer player;
    public string currentAccount;
    readonly Dictionary<string, GPLeaderBoard> leaderboards = new Dictionary<string, GPLeaderBoard>();

    public void ShowLeaderBoardsUI()
    {
        Debug.Log("Google Play: leaderboards shown");
    }

    public void SubmitScore(string leaderboardId, long score)
    {
        GP_LeaderboardResult result = new GP_LeaderboardResult();
        if (GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED)
        {
            result.message = "no player is signed in";
        }
        else
        {
            GPLeaderBoard board = GetLeaderBoard(leaderboardId);
            bool best = board == null || score > board.playerScore.LongScore;
            if (board == null)
            {
                board = new GPLeaderBoard { Id = leaderboardId };
                leaderboards.Add(leaderboardId, board);
            }
            if (best)
                board.playerScore.LongScore = score;
            result.message = best ? "new best" : "best kept";
            result.isSuccess = true;
            result.Leaderboard = board;
        }
        ActionScoreSubmited(result);
    }

    public GPLeaderBoard GetLeaderBoard(string id)
    {
        GPLeaderBoard board;
        leaderboards.TryGetValue(id, out board);
        return board;
    }
}
