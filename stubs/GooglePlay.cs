// Stand-in for the mobile plug-in's Google Play games services part (sign-in and leaderboards) and its result
// types (SA.Common.Models): no Google server. Connecting signs in at once; the leaderboards live in memory and
// keep each board's best submitted score; dialogs and the leaderboard screen print.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SA.Common.Models
{
    public class Result
    {
        public Result(bool isSucceeded) { IsSucceeded = isSucceeded; }

        public bool IsSucceeded { get; }
    }
}

public class GooglePlayResult : SA.Common.Models.Result
{
    public GooglePlayResult(bool isSucceeded, string message) : base(isSucceeded) { Message = message; }

    public string Message { get; }
}

public class GP_LeaderboardResult : GooglePlayResult
{
    public GP_LeaderboardResult(bool isSucceeded, string message) : base(isSucceeded, message) { }
}

public enum GPBoardTimeSpan { ALL_TIME }

public enum GPCollectionType { GLOBAL }

public class GPScore
{
    public long LongScore { get; internal set; }
}

public class GPLeaderBoard
{
    internal long best;

    /// <summary>
    /// In this stub both arguments are ignored, and the board's best submitted score comes back for
    /// any span or collection. The real plug-in returns the player's score for the requested time
    /// span and collection.
    /// </summary>
    public GPScore GetCurrentPlayerScore(GPBoardTimeSpan timeSpan, GPCollectionType collection) => new GPScore { LongScore = best };
}

public class GooglePlayConnection : SA.Common.Pattern.Singleton<GooglePlayConnection>
{
    public bool IsConnected { get; private set; }

    public void Connect()
    {
        IsConnected = true;
        Debug.Log("[google play] signed in");
    }
}

public class GooglePlayManager : SA.Common.Pattern.Singleton<GooglePlayManager>
{
    readonly Dictionary<string, long> submitted = new Dictionary<string, long>();
    readonly Dictionary<string, GPLeaderBoard> loaded = new Dictionary<string, GPLeaderBoard>();

    public static event Action<GP_LeaderboardResult> ActionScoreSubmited = delegate { };
    public static event Action<GooglePlayResult> ActionLeaderboardsLoaded = delegate { };

    public void SubmitScoreById(string leaderboardId, long score)
    {
        submitted[leaderboardId] = Math.Max(score, submitted.TryGetValue(leaderboardId, out long best) ? best : 0);
        Debug.Log("[google play] score " + score + " submitted to " + leaderboardId);
        ActionScoreSubmited(new GP_LeaderboardResult(true, leaderboardId));
    }

    public void LoadLeaderBoards()
    {
        bool connected = GooglePlayConnection.Instance.IsConnected;
        if (connected)
            foreach (KeyValuePair<string, long> board in submitted)
                loaded[board.Key] = new GPLeaderBoard { best = board.Value };
        ActionLeaderboardsLoaded(new GooglePlayResult(connected, connected ? "loaded" : "not signed in"));
    }

    public void ShowLeaderBoardsUI()
    {
        foreach (KeyValuePair<string, GPLeaderBoard> board in loaded)
            Debug.Log("[google play] leaderboard " + board.Key + ": " + board.Value.best);
    }

    public GPLeaderBoard GetLeaderBoard(string leaderboardId) =>
        loaded.TryGetValue(leaderboardId, out GPLeaderBoard board) ? board : null;
}

public class AndroidMessage
{
    public static AndroidMessage Create(string title, string message)
    {
        Debug.Log("[dialog] " + title + " " + message);
        return new AndroidMessage();
    }
}
