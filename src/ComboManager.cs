/*
 * Counts consecutive Combo calls and resets to zero after chainDeferTime seconds without one, or
 * on CutCombo. Each Combo spawns a floating score text and returns the score times the combo
 * count. Every change goes to the HUD and to game stats through SetCombo.
 */
using UnityEngine;

public class ComboManager : MonoBehaviour
{
    public EffectManager effectPrefab;
    public ComboHUD comboHUD;

    private int combo = 0;
    private float nowDuration = 0f;
	public float chainDeferTime = 3f;

    void Start()
    {
        comboHUD.Reset();
    }

    void Update()
    {
        nowDuration += Time.deltaTime;
        if (nowDuration > chainDeferTime)
        {
            nowDuration = 0f;
            SetCombo(0);
        }
    }

    /// <summary>
    /// Called after the increment, so the first hit scores ×1; combos above 20 stay at ×20, e.g.
    /// combo 25 turns a score of 10 into 200.
    /// </summary>
    static float rateWithComboNum(int combo)
    {
        if (combo > 20)
        {
            combo = 20;
        }
        return combo;
    }

    public float Combo(Vector3 pos, float score)
    {
        SetCombo(combo + 1);
        EffectManager com = Instantiate(effectPrefab) as EffectManager;
        com.transform.parent = transform;
        com.transform.position = new Vector3(pos.x, pos.y, Constants.EffectZ);
        float rate = rateWithComboNum(combo);
        com.SetText("+" + score*rate, false);

        nowDuration = 0f;

        return score * rate;
    }

	public void CutCombo()
	{
		SetCombo(0);
		nowDuration = 0f;
	}

    private void SetCombo(int combo)
    {
        this.combo = combo;
        comboHUD.SetCombo(combo);
        TempGameStats.SharedInstance.SetComboWithCheck(combo);
    }
}
