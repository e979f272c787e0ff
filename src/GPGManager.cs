/*
 * Wraps Unity's Social API and the Play Games platform in static calls for sign-in, the
 * achievement and leaderboard UI, and score or achievement reporting. mWaitingForAuth is the only
 * shared state: SignIn raises it while an Authenticate request is pending, and the request's
 * callback lowers it. The report methods log each result and pass it on to an optional callback.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public static class GPGManager
{
	private static bool mWaitingForAuth = false;

	/// <summary>
	/// Resets the wait flag before activating the Play Games platform, and returns the platform
	/// instance that activation yields.
	/// </summary>
	public static PlayGamesPlatform Activate()
    {
		mWaitingForAuth = false;
		return PlayGamesPlatform.Activate();
	}
	
	public static bool Authenticated
    {
		get { return Social.localUser.authenticated; }
	}

	public static bool WaitingForAuth
    {
		get { return mWaitingForAuth; }
	}
	
	public static void SignIn(System.Action<bool> callback)
    {
		SignIn (callback, false);
	}

	/// <summary>
	/// When the user is already authenticated, only the flag is cleared and callback is not
	/// invoked. Otherwise silent is handed to Authenticate, and callback, if given, receives its
	/// success value.
	/// </summary>
	public static void SignIn(System.Action<bool> callback, bool silent)
    {
		if (!Authenticated) {
			mWaitingForAuth = true;
			(Social.localUser as PlayGamesLocalUser).Authenticate ((bool success) => {
				mWaitingForAuth = false;
				if(callback != null){
					callback(success);
				}
			}, silent);
		}else{
			mWaitingForAuth = false;
		}
	}
	
	public static void SignOut()
    {
		((PlayGamesPlatform)Social.Active).SignOut ();
	}
	
	public static void ShowAchievementsUI()
    {
		Social.ShowAchievementsUI ();
	}
	
	public static void ShowLeaderboardUI()
    {
		Social.ShowLeaderboardUI ();
	}

	public static void ReportScore(string id, long score, System.Action<bool> callback)
    {
		PlayGamesPlatform gpgActive = Social.Active as PlayGamesPlatform;
		gpgActive.ReportScore(score, id, (bool success) => {
			Debug.Log ("ReportScore > " + success + " (" + id + ", " + score + ")");
			if(callback != null){
				callback(success);
			}
		});
	}

	public static void ReportProgress(string id, double progress, System.Action<bool> callback)
    {
		PlayGamesPlatform gpgActive = Social.Active as PlayGamesPlatform;
		gpgActive.ReportProgress(id, progress, (bool success) => {
			Debug.Log ("ReportProgress > " + success + " (" + id + ", " + progress + ")");
			if(callback != null){
				callback(success);
			}
		});
	}

	public static void ReportProgress(string id, double progress)
    {
		ReportProgress(id, progress, null);
	}

	/// <summary>
	/// Unlocks by reporting 100 percent progress through Social.ReportProgress instead of calling
	/// the Play Games instance directly.
	/// </summary>
	public static void UnlockAchievement(string id, System.Action<bool> callback)
    {
		Social.ReportProgress (id, 100.0f, (bool success) => {
			Debug.Log ("UnlockAchievement > " + success + " (" + id + ")");
			if(callback != null){
				callback(success);
			}
		});
	}

	public static void UnlockAchievement(string id)
    {
		UnlockAchievement(id, null);
	}
	
	/// <summary>
	/// step is added to the achievement's current progress. AchieveManager passes values such as 1
	/// or a divided score, and a step of 0 is still sent.
	/// </summary>
	public static void IncrementAchievement(string id, int step, System.Action<bool> callback)
    {
		PlayGamesPlatform gpgActive = Social.Active as PlayGamesPlatform;
		gpgActive.IncrementAchievement(id, step ,(bool success) => {
			Debug.Log ("IncrementAchievement > " + success + " (" + id + ", " + step + ")");
			if(callback != null){
				callback(success);
			}
		});
	}

	public static void IncrementAchievement(string id, int step)
    {
		IncrementAchievement(id, step, null);
	}
}
