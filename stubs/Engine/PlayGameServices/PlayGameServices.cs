// Stand-in for the Google Play Game Services sign-in and leaderboards: always signed out; the
// calls only log.
using UnityEngine;

public static class PlayGameServices
{
	public static bool isSignedIn() { return false; }
	public static void authenticate() { Debug.Log("[play games] authenticate"); }
	public static void getAllLeaderboardMetadata() { Debug.Log("[play games] leaderboard metadata"); }
	public static void showLeaderboard(string leaderboardId) { Debug.Log("[play games] show leaderboard " + leaderboardId); }
	public static void submitScore(string leaderboardId, long score) { Debug.Log("[play games] submit score " + score + " to " + leaderboardId); }
}
