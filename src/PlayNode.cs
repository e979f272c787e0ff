/*
 * The timed play phase. Each frame it pauses when no face is recognized or the menu is open,
 * counts play time, and updates the remaining-time HUD. It advances to the next node once gameTime
 * has passed. It also drives the mouth and tap hint balloons, makes the boss appear and disappear
 * at set remaining times, and throws a bomb on each tap.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class PlayNode : Node
{
    private float spendTime = 0f;
    public float gameTime = 30f;

    private float prevSpendTime = 0f;
    public float bossTime = 20f;
    public Transform bossAnchor;
    public BossUni bossUni;
    public float bossAppearDuration = 4f;

    private float closingMouthTime = 0f;

    private void Start()
    {
        // Viewport x 1.3 is off the right edge, so the boss starts outside the view.
        bossAnchor.position = Globals.sharedInstance.faceCamera.ViewportToWorldPoint(new Vector3(1.3f, 0.5f));
    }

    private void OnDestroy()
    {
        // Resumes and closes both balloons so no pause or hint outlives this node.
        Pauser.Resume();
        Balloon.Close("open!");
        Balloon.Close("tap?");
    }

    public override void DoNode()
    {
        if(GameManager.sharedInstance.client.RecognitionResult.FaceCount == 0 || MenuUI.IsMenuVisible)
        {
            Pauser.Pause();
        }
        else
        {
            Pauser.Resume();
        }

        if(Pauser.pausing()){
            return;
        }

        // The timer advances only while not paused.
        spendTime += Time.deltaTime;

        var gameLevel = GameLevel.sharedGameLevel();

        var remainTime = gameTime - spendTime;
        gameLevel.remainTimeHUD.SetRemainTime(remainTime, gameTime);

        if (spendTime >= gameTime)
        {
            // Removing the gameplay objects ends the play; the rest of this call still runs.
            Destroy(gameLevel.childGameObject.gameObject);
            nodeManager.NextNode();
        }

        closingMouthTime += Time.deltaTime;
        if (RegionPointController.openedMouth)
        {
            // Counts time since the mouth was last open. After 3 seconds closed, the open! hint
            // shows.
            closingMouthTime = 0;
        }

        if (closingMouthTime >= 3f)
        {
            Balloon.Open("open!", "open!");
        }
        else
        {
            Balloon.Close("open!");
        }

        // Fires only on the frame the remaining time crosses bossTime, using the previous frame's
        // remaining time. With gameTime 30 and bossTime 20, that is when spendTime passes 10.
        if (remainTime <= bossTime && ((gameTime - prevSpendTime) > bossTime))
        {
            bossUni.Appear();
            if (GameLevel.sharedGameLevel().bombNum == GameLevel.sharedGameLevel().startBombNum)
            {
                // The tap hint shows only if no bomb has been thrown yet.
                Balloon.Open("tap?", "tap?");
            }
        }

        // Hides the tap hint as soon as any bomb has been used.
        if (GameLevel.sharedGameLevel().bombNum < GameLevel.sharedGameLevel().startBombNum)
        {
            Balloon.Close("tap?");
        }

        // The same crossing check as above: with bossAppearDuration 4, the boss leaves when 4
        // seconds remain.
        if (remainTime <= bossAppearDuration && ((gameTime - prevSpendTime) > bossAppearDuration))
        {
            bossUni.Disappear();
        }

        if (TouchTest.CheckTouchDown())
        {
            gameLevel.Bomb();
        }

        prevSpendTime = spendTime;
    }
}
