// Stand-in for the phone and web platform's services: app store, ads, Game Center leaderboards, web view,
// vibration and accelerometer. The store answers unpaid; nothing here adds chips or sets HD or Full.
using UnityEngine;

public class PlatformDependent
{
    public static bool kongregate = false;
    public static bool noKongregateKreds = false;
    public static bool storeListed = false;

    // What the leaderboards were given.
    public static int score, chips, allTimeChips, gamesPlayed, sessionTime, time;

    public static bool isInAppAvailable()
    {
        return true;
    }

    // The store's channel: the request goes into sb_command, the answer comes back in sb_result.
    static void Request(string command)
    {
        Debug.Log("store: " + command);
        PlayerPrefs.SetString("sb_command", command);
    }

    static void Buy(string product)
    {
        Request("buy|" + product);
        PlayerPrefs.SetString("sb_result", "purchaseFailed");
    }

    public static void BuyCredits()
    {
        Buy("100creds");
    }

    public static void BuyFull()
    {
        Buy("FreeToFull");
    }

    public static void BuyHD()
    {
        Buy("HD");
    }

    public static void InitStore()
    {
        Request("initStore");
    }

    public static void ListStore()
    {
        Request("listStore");
    }

    public static bool isLeaderboardsAvailable()
    {
        return true;
    }

    public static void SubmitScore(int inScore)
    {
        score = inScore;
    }

    public static void SubmitChips(int inChips)
    {
        chips = inChips;
    }

    public static void SubmitAllTimeChips(int inChips)
    {
        allTimeChips = inChips;
    }

    public static void SubmitGamesPlayed(int inGames)
    {
        gamesPlayed = inGames;
    }

    public static void SubmitSessionTime(int inTime)
    {
        sessionTime = inTime;
    }

    public static void SubmitTime(int inTime)
    {
        time = inTime;
    }

    public static void ShowLeaderBoards()
    {
        Debug.Log("leaderboards: score " + score + ", chips " + chips + ", all time chips " + allTimeChips + ", games " + gamesPlayed + ", session " + sessionTime + "s, total " + time + "s");
    }

    public static void Challange(int inScore)
    {
        Debug.Log("challenge a friend to beat " + inScore);
    }

    public static void CheckChallange(int inScore)
    {
        Debug.Log("check the challenges against " + inScore);
    }

    public static void ShareScore(int inScore, string rank)
    {
        Debug.Log("share: " + inScore + ", " + rank);
    }

    // Nobody is signed in.
    public static string GetPlayerName()
    {
        return string.Empty;
    }

    public static void OpenWebsite()
    {
        Debug.Log("web view: the game's website");
    }

    public static void OpenWebsiteMoreGames()
    {
        Debug.Log("web view: more games");
    }

    public static bool WaitForWebsite()
    {
        return false;
    }

    public static void ShowAdmob()
    {
    }

    public static void ShowAdmob(int x, int y, int height, int width)
    {
    }

    public static void HideAdmob()
    {
    }

    public static void ShowAd()
    {
    }

    public static void HideAd()
    {
    }

    public static void AskForReview()
    {
        Debug.Log("ask for a review");
    }

    public static void AskForReviewForced()
    {
        Debug.Log("ask for a review");
    }

    public static void Vibrate()
    {
    }

    public static Vector3 GetAcceleration()
    {
        return new Vector3(0, 0, 0);
    }

    public static void fixFlippedOrientation()
    {
    }
}
