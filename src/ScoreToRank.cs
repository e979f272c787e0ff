/*
 * Turns a final score into one of four ranks by fixed thresholds.
 */
using UnityEngine;

public class ScoreToRank
{
    public enum Rank
    {
        Bad,
        Almost,
        Normal,
        Good//Excelent
    }

    public static Rank GetRank(int score)
    {
        // Each check includes its threshold. Example: 7500 is Normal, 7499 is Almost, and anything
        // under 5000, including negatives, is Bad.
        if (score >= 10000)
        {
            return Rank.Good;
        }
        else if (score >= 7500)
        {
            return Rank.Normal;
        }
        else if (score >= 5000)
        {
            return Rank.Almost;
        }
        return Rank.Bad;
    }
}
