/*
 * Runs one play session as a node manager. Start publishes a static instance, resets the bomb
 * count, the HUDs and the per-game stats, and enters the Play node. Each frame it switches the
 * overlay and the face-in HUD by pause state, then steps nodes. Enemies and bombs call back into
 * it to change the score, and Finish chooses the next level from the score's rank.
 */
using UnityEngine;

public class GameLevel : NodeManager 
{
	/// <summary>
	/// Set in Start and cleared in OnDestroy, so sharedGameLevel returns null outside a running
	/// game.
	/// </summary>
	private static GameLevel sharedInstance;
	public static GameLevel sharedGameLevel()
	{
		return sharedInstance;
	}
	public Transform childGameObject;
	public ComboManager comboManager;
	public ScoreHUD scoreHUD;
	public RemainTimeHUD remainTimeHUD;
	public BombHUD bombHUD;
	public FaceInHUD faceInHUD;
	public ScreenOverlayQuad screenOverlayQuad;
	public GameObject bombPrefab;
    private GameManager manager;
	private float score = 0;
	public int startBombNum = 3;
	public int bombNum;
	void Start()
	{
		sharedInstance = this;
		bombNum = startBombNum;
		// Tells the face controllers the starting bomb count before any bomb is thrown.
		FaceController.SetBombNumToControllers(bombNum);
		scoreHUD.Reset();
		bombHUD.Reset(startBombNum);
		remainTimeHUD.Reset();
		TempGameStats.SharedInstance.Reset();
		GAUtil.LogEvent(GAUtil.GACategory.LifeCycle, GAUtil.GAAction.GameStart);
		ChangeNode(NodeType.Play);
	}

	void Update()
    {
        // The face-in HUD is visible only while paused.
        if (!Pauser.pausing())
        {
            screenOverlayQuad.FadeIn();
            faceInHUD.gameObject.SetActive(false);
        }
        else
        {
            screenOverlayQuad.FadeOut();
            faceInHUD.gameObject.SetActive(true);
        }
        // Called every frame, paused or not; PlayNode.DoNode does its own pause check.
        DoNode();
    }

	void OnAttach(GameManager manager)
	{
		this.manager = manager;
		// Gameplay objects are parented under childGameObject, which is destroyed together with
		// this level.
		manager.AttachGameObject(childGameObject);
	}

	void OnDestroy()
	{
		if (childGameObject != null)
		{
			Destroy(childGameObject.gameObject);
		}
		sharedInstance = null;
	}

	public void DefeatEnemy(Vector3 enemyPos, float score)
	{
		// ComboManager returns the score to add for this kill. The running total stays a float and
		// is shown truncated.
		this.score += comboManager.Combo (enemyPos, score);
		scoreHUD.SetScore((int)this.score);
	}

	public void Damege(float rate)
	{
		TempGameStats.SharedInstance.IncrementDamaged();
		if (rate != 0f)
		{
			// The rate takes away a fraction of the current score. Example: rate 0.1 on 1000
			// leaves 900. A rate of 0 skips the score update but still counts the damage and cuts
			// the combo.
			score *= 1f - rate;
			scoreHUD.SetScore((int)score);
		}
		AudioSource.PlayClipAtPoint(Globals.sharedInstance.playerDamagedSe, transform.position);
		FaceController.Damage();
		comboManager.CutCombo();
	}

	public void Bomb()
	{
		// With no bombs left, a tap does nothing: no sound, no stat change.
		if (bombNum > 0)
		{
			--bombNum;
			TempGameStats.SharedInstance.IncrementBombNum();
			bombHUD.SetNum(bombNum);
			AudioSource.PlayClipAtPoint(Globals.sharedInstance.bombThrowSe, transform.position);
			FaceController.SetBombNumToControllers(bombNum);
			// The bomb spawns at the first position in the array that GetUnitychanPos returns.
			var pos = FaceController.GetUnitychanPos()[0];

			var obj = Instantiate(bombPrefab) as GameObject;
			obj.transform.position = pos;
			manager.AttachGameObject(obj.transform);
		}
	}

	public int GetScore()
	{
		return (int)score;
	}

	public void Finish()
	{
		// The next level is an offset from the current one: Good +4, Normal +3, Almost +2, Bad +1.
		// The integer score goes with it.
		switch (ScoreToRank.GetRank((int)score))
		{
			case ScoreToRank.Rank.Good:
				manager.ChangeLevel(manager.GetLevel() + 4, (int)score);
				break;
			case ScoreToRank.Rank.Normal:
				manager.ChangeLevel(manager.GetLevel() + 3, (int)score);
				break;
			case ScoreToRank.Rank.Almost:
				manager.ChangeLevel(manager.GetLevel() + 2, (int)score);
				break;
			case ScoreToRank.Rank.Bad:
				manager.ChangeLevel(manager.GetLevel() + 1, (int)score);
				break;
		}
	}
}
