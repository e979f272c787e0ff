/*
 * Holds the counters for one game in a lazily created static instance. GameLevel.Start resets
 * them, enemies and GameLevel add to them during play, and ScoreViewNode.Report reads them at the
 * result.
 */
using UnityEngine;

public class TempGameStats
{
    private int combo = 0;
    private int remainBombNum = 0;
    private int bustPink = 0;
    private int bustBlue = 0;
    private int bustYellow = 0;
    private int damaged = 0;

    private static TempGameStats sharedInstance;
    public static TempGameStats SharedInstance
    {
        get
        {
            // Created on first use, so callers never see null.
            if (sharedInstance == null)
            {
                sharedInstance = new TempGameStats();
            }
            return sharedInstance;
        }
    }

    /// <summary>
    /// Zeroes every counter for a new game.
    /// </summary>
    public void Reset()
    {
        combo = 0;
        remainBombNum = 0;
        bustPink = 0;
        bustBlue = 0;
        bustYellow = 0;
        damaged = 0;
    }

    public void SetComboWithCheck(int combo)
    {
        // Keeps the highest combo seen this game; lower values are ignored.
        if (combo > this.combo)
        {
            this.combo = combo;
        }
    }

    public int GetCombo()
    {
        return combo;
    }

    /// <summary>
    /// Increments once for each bomb thrown.
    /// </summary>
    public void IncrementBombNum()
    {
        remainBombNum++;
    }

    public int GetRemainBombNum()
    {
        return remainBombNum;
    }

    public void IncrementBustPink()
    {
        bustPink++;
    }

    public int GetbustPink()
    {
        return bustPink;
    }

    public void IncrementBustBlue()
    {
        bustBlue++;
    }

    public int GetbustBlue()
    {
        return bustBlue;
    }

    public void IncrementBustYellow()
    {
        bustYellow++;
    }

    public int GetbustYellow()
    {
        return bustYellow;
    }

    public void IncrementDamaged()
    {
        damaged++;
    }

    public int GetDamaged()
    {
        return damaged;
    }
}
