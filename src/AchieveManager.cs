/*
 * Keeps one list of achievement callbacks per game event and reports through GPGManager when that
 * event fires. Awake publishes the instance through SharedInstance and OnDestroy clears it. Start
 * fills every list, so an event method called before Start runs iterates an empty list and reports
 * nothing. Each public event method runs every callback in its list in insertion order and passes
 * its argument through. Each callback then either unlocks an achievement or adds steps to an
 * incremental one.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AchieveManager : MonoBehaviour
{
	/// <summary>
	/// Run once per finished game: the first entry unlocks outright and the other three each add
	/// one step, so all four progress on every call.
	/// </summary>
	private List<Action> playNumAchievements = new List<Action>();
	private List<Action> goodAchievements = new List<Action>();
	private List<Action> excellentAchievements = new List<Action>();
	private List<Action> goodWithBackAchievements = new List<Action>();
	private List<Action> excellentWithBackAchievements = new List<Action>();
	/// <summary>
	/// Callbacks that take the event's count or score; the int is either a step amount or a value
	/// checked against a threshold.
	/// </summary>
	private List<Action<int>> scoreAchievements = new List<Action<int>>();
	private List<Action<int>> pinkWonyAchievements = new List<Action<int>>();
	private List<Action<int>> blueWonyAchievements = new List<Action<int>>();
	private List<Action<int>> yellowWonyAchievements = new List<Action<int>>();
	private List<Action<int>> comboAchievements = new List<Action<int>>();
	private List<Action<int>> comboWithBackAchievements = new List<Action<int>>();
	private List<Action<int>> excellentWithBombAchievements = new List<Action<int>>();
    private List<Action<int>> damagedAchievements = new List<Action<int>>();
	/// <summary>
	/// Set in Awake and cleared in OnDestroy; stays null until some instance has awoken.
	/// </summary>
	private static AchieveManager sharedInstance = null;
	public static AchieveManager SharedInstance
	{
		get { return sharedInstance; }
	}

	private void Awake ()
    {
		sharedInstance = this;
	}
	
	void Start ()
    {
		playNumAchievements.Add (() => {
			GPGManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_LETS_GET_STARTED");
		});
		playNumAchievements.Add (() => {
			GPGManager.IncrementAchievement("YOUR_ACHIEVEMENT_ID_PLAY_10_TIMES",1);
		});
		playNumAchievements.Add (() => {
			GPGManager.IncrementAchievement("YOUR_ACHIEVEMENT_ID_PLAY_50_TIMES",1);
		});
		playNumAchievements.Add (() => {
			GPGManager.IncrementAchievement("YOUR_ACHIEVEMENT_ID_PLAY_100_TIMES" ,1);
		});
		// Unlocks the same ID as the first play-count entry, so either event grants it.
		goodAchievements.Add (() => {
			GPGManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_LETS_GET_STARTED");
		});
		excellentAchievements.Add (() => {
			GPGManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_EXCELLENT");
		});
		excellentAchievements.Add (() => {
			GPGManager.IncrementAchievement("YOUR_ACHIEVEMENT_ID_GET_EXCELLENT_5_TIMES" ,1);
		});
		excellentAchievements.Add (() => {
			GPGManager.IncrementAchievement("YOUR_ACHIEVEMENT_ID_GET_EXCELLENT_20_TIMES" ,1);
		});
		goodWithBackAchievements.Add (() => {
			GPGManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_EXPERT");
		});
		excellentWithBackAchievements.Add (() => {
			GPGManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_SUPER_EXPERT");
		});
		// The score is divided with integer division, so a score of 23 adds 4, 2, 0 and 0 steps to
		// the four entries, and a score below 5 adds nothing to any of them.
		scoreAchievements.Add ((value) => {
			GPGManager.IncrementAchievement("YOUR_ACHIEVEMENT_ID_BEGINNER" ,value/5);
		});
		scoreAchievements.Add ((value) => {
			GPGManager.IncrementAchievement("YOUR_ACHIEVEMENT_ID_SEMIPROFESSIONAL" ,value/10 );
		});
		scoreAchievements.Add ((value) => {
			GPGManager.IncrementAchievement("YOUR_ACHIEVEMENT_ID_PROFESSIONAL" ,value/50);
		});
		scoreAchievements.Add ((value) => {
			GPGManager.IncrementAchievement("YOUR_ACHIEVEMENT_ID_WORLD_CLASS" ,value/100 );
		});
		pinkWonyAchievements.Add ((value) => {
			GPGManager.IncrementAchievement("YOUR_ACHIEVEMENT_ID_PINK_WONY_DESTROYER",value);
		});
		blueWonyAchievements.Add ((value) => {
			GPGManager.IncrementAchievement("YOUR_ACHIEVEMENT_ID_BLUE_WONY_DESTROYER",value);
		});
		yellowWonyAchievements.Add ((value) => {
			GPGManager.IncrementAchievement("YOUR_ACHIEVEMENT_ID_YELLOW_WONY_DESTROYER",value);
		});
		// Only a combo of 130 or more unlocks; lower values do nothing, and each qualifying call
		// reports the unlock again.
		comboAchievements.Add ((value) => {
			if (value>=130) {
				GPGManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_EVEN_COMBO");
			}
		});
		comboWithBackAchievements.Add ((value) => {
			if (value >= 100) {
				GPGManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_COOL_COMBO");
			}
		});
		// The three entries test for exactly 2, 1 and 0 bombs, so at most one unlock fires per
		// call and any other count unlocks none.
		excellentWithBombAchievements.Add ((value) => {
			if(value == 2){
				GPGManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_A_CLEAN_SWEEP");
			}
		});
		excellentWithBombAchievements.Add ((value) => {
			if (value == 1) {
				GPGManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_ULTRA_EXCELLENT");
			}
		});
		excellentWithBombAchievements.Add ((value) => {
			if (value == 0) {
				GPGManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_ZEUS_CURSE");
			}
		});
		damagedAchievements.Add ((value) => {
			GPGManager.IncrementAchievement("YOUR_ACHIEVEMENT_ID_WONY_ATTACK",value);
		});
	}

	public void OnPlayedGame()
	{
		foreach(Action achieve in playNumAchievements)
        {
			achieve();
		}
	}

	public void OnGood()
	{
		foreach (Action achieve in goodAchievements)
        {
			achieve ();
		}
	}

	public void OnExcellent()
	{
		foreach(Action achieve in excellentAchievements)
        {
			achieve();
		}
	}

	public void OnGoodWithBack()
	{
		foreach (Action achieve in goodWithBackAchievements)
        {
			achieve ();
		}
	}

	public void OnExcellentWithBack()
	{
		foreach(Action achieve in excellentWithBackAchievements)
        {
			achieve();
		}
	}

	/// <summary>
	/// Passes the raw score to every score entry; each entry divides it by its own step size before
	/// incrementing.
	/// </summary>
	public void IncrementScore(int score)
	{
		foreach(Action<int> achieve in scoreAchievements)
        {
			achieve(score);
		}
	}

	public void IncrementPink(int num)
	{
		foreach(Action<int> achieve in pinkWonyAchievements)
        {
			achieve(num);
		}
	}

	public void IncrementBlue(int num)
	{
		foreach(Action<int> achieve in blueWonyAchievements)
        {
			achieve(num);
		}
	}

	public void IncrementYellow(int num)
	{
		foreach(Action<int> achieve in yellowWonyAchievements)
        {
			achieve(num);
		}
	}

	public void ReportComboNum(int num)
	{
		foreach(Action<int> achieve in comboAchievements)
        {
			achieve(num);
		}
	}

	public void ReportComboNumWithBack(int num)
	{
		foreach(Action<int> achieve in comboWithBackAchievements)
        {
			achieve(num);
		}
	}

	/// <summary>
	/// Runs the bomb-count checks set up in Start; usedBombNum must be 0, 1 or 2 for any of them to
	/// unlock.
	/// </summary>
	public void OnExcellentWithBomb(int usedBombNum)
	{
		foreach(Action<int> achieve in excellentWithBombAchievements)
        {
			achieve(usedBombNum);
		}
	}

    public void IncrementDamagedNum(int num)
    {
        foreach(Action<int> achieve in damagedAchievements)
        {
            achieve(num);
        }
    }

	/// <summary>
	/// Clears the shared reference so SharedInstance returns null instead of a destroyed component.
	/// </summary>
	void OnDestroy ()
    {
		sharedInstance = null;
	}
}
