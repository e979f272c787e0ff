/*
 * Drives the title screen. Start activates Play Games, begins sign-in and shows the character. The
 * first Update in the process logs a launch event and opens the how-to board. After that, each
 * frame shows the tap prompt only while a face is detected and the board is closed, and hides the
 * buttons while the board is open. GameStart moves to the next level under that same
 * face-and-closed-board condition. The other public methods connect buttons to sign-in, sign-out,
 * achievements and leaderboards.
 */
using UnityEngine;

public class StartLevel : MonoBehaviour
{
    public GameObject tapToStart;
    public GameObject buttons;

    /// <summary>
    /// Static, so the launch log and the automatic how-to run once per process, not on every return
    /// to this level.
    /// </summary>
    private static bool yetOpen = true;

    public ScoreBoard scoreBoard;

    private GameManager manager;

    void Start()
    {
        GPGManager.Activate(); // Don't omit this!
        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true; // if you need debug log
        GPGManager.SignIn(null, true);

        FaceController.ShowUnitychan();
    }

    // Update is called once per frame
    void Update()
    {
        if (yetOpen)
        {
            yetOpen = false;
            GAUtil.LogEvent(
                GAUtil.GACategory.LifeCycle,
                GAUtil.GAAction.Launch
            );
            ShowHowTo();
        }

        // Needs OnAttach to have set manager before the first Update.
        bool isDetected = manager.client.RecognitionResult.FaceCount > 0;
        tapToStart.SetActive(isDetected && !scoreBoard.Opened);
        buttons.SetActive(!scoreBoard.Opened);

        // タッチとクリックを検出後、スコアボードが開いているか
        if (
            manager.isGameAvaliable()
            && Input.GetMouseButtonDown(0)
            && TouchTest.CheckTouchDown()
            && scoreBoard.Opened
        )
        {
            // Reached only when the game is available, a mouse-button-0 press and a touch-down
            // both register this frame, and the board is fully open.
            HideHowTo();
        }
    }

    /// <summary>
    /// GameManagerがアタッチされる際に呼ばれる
    /// </summary>
    /// <param name="manager"></param>
    public void OnAttach(GameManager manager)
    {
        this.manager = manager;
    }

    /// <summary>
    /// クリックによるスタートは例外
    /// </summary>
    void OnMouseDown()
    {
        // Clicking this object's collider opens the how-to board rather than starting the game.
        ShowHowTo();
    }

    /// <summary>
    /// ゲーム開始
    /// </summary>
    public void GameStart()
    {
        bool isDetected = manager.client.RecognitionResult.FaceCount > 0;

        if (isDetected && !scoreBoard.Opened)
        {
            // Moves to the level after the current one; nothing happens while no face is found or
            // while the board is open.
            manager.ChangeLevel(manager.GetLevel() + 1, null);
            AudioSource.PlayClipAtPoint(Globals.sharedInstance.clickSe, transform.position);
        }
    }
    
    public void SignIn()
    {
        // The sign-in event is logged only when the callback reports success.
        GPGManager.SignIn((sucess) =>
        {
            if (sucess)
            {
                GAUtil.LogEvent(GAUtil.GACategory.GoogleDeveloperConsole, GAUtil.GAAction.SignIn);
            }
        });
    }

    public void SignOut()
    {
        GPGManager.SignOut();
    }

    public void ShowAchievement()
    {
        GAUtil.LogEvent(GAUtil.GACategory.GoogleDeveloperConsole, GAUtil.GAAction.TapButton, GAUtil.GALabel.Achievement);
        GPGManager.ShowAchievementsUI();
    }

    public void ShowLeaderboard()
    {
        GAUtil.LogEvent(GAUtil.GACategory.GoogleDeveloperConsole, GAUtil.GAAction.TapButton, GAUtil.GALabel.Leaderboard);
        GPGManager.ShowLeaderboardUI();
    }

    public void ShowHowTo()
    {
        // Checking Opened avoids re-firing the Animator trigger, but Opened changes only when an
        // animation finishes.
        if (!scoreBoard.Opened)
        {
            scoreBoard.Open();
        }
    }

    public void HideHowTo()
    {
        if (scoreBoard.Opened)
        {
            scoreBoard.Close();
        }
    }
}
