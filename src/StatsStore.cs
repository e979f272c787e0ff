/*
 * Keeps a fixed set of integer play statistics, each keyed by a string constant and mirrored in
 * PlayerPrefs under that key. The lazily created shared instance needs Init called first, which
 * builds the stat objects and loads each stored value or falls back to its default. Callers fetch
 * a stat by key through GetStats and change it with Increment or SetMaxWithCheck, whose writes go
 * straight into PlayerPrefs. SaveStats then flushes PlayerPrefs to disk.
 */
using System;
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

[Serializable]
public class StatsStore {
    public const string STATS_GOOD_WITH_FRONTCAMERA = "stats_good";
    public const string STATS_EXCELLENT_WITH_FRONTCAMERA = "stats_excellent";
    public const string STATS_SCORE = "stats_score";
    public const string STATS_KILL_PINK = "stats_kill_pink";
    public const string STATS_KILL_BLUE = "stats_kill_blue";
    public const string STATS_KILL_YELLOW = "stats_kill_yellow";
    public const string STATS_KILL_BOSS = "stats_kill_boss";
    public const string STATS_PLAY = "stats_play";
    public const string STATS_DAMAGED = "stats_damaged";
    public const string STATS_MAXCOMBO = "stats_maxcombo";
    public const string STATS_THE_REMAINING_NUM_OF_BOMBS_WHEN_EXCELLENT = "stats_the_remaining_number_of_bombs_when_excellent";
    public const string STATS_GOOD_WITH_BACKCAMERA = "stats_good_with_back-camera";
    public const string STATS_EXCELLENT_WITH_BACKCAMERA = "stats_excellent_with_back-camera";

    /// <summary>
    /// Filled only by Init, and searched by name in GetStats.
    /// </summary>
    [SerializeField]
    Stats[] stats;//to show in inspecter

    /// <summary>
    /// Private, so instances come from SharedInstance; registering here makes the getter return
    /// this object from then on.
    /// </summary>
    private StatsStore () {
        sharedInstance = this;
    }

    ~StatsStore () {
        sharedInstance = null;
    }

    [Serializable]
    public class Stats {
        [SerializeField]
        protected string name;

        [SerializeField]
        int currentValue;

        public Stats (string name) {
            this.name = name;
        }

        public int CurrentValue {
            get {
                return this.currentValue;
            }

            // Every assignment also writes the key to PlayerPrefs, so Increment and
            // SetMaxWithCheck persist at once, though the disk write waits for SaveStats.
            set {
                this.currentValue = value;

                PlayerPrefs.SetInt(name, value);
            }
        }

        // initialize stats
        // reinitialize if it is not exist in PlayerPrefs
        public void Init () {
            if (PlayerPrefs.HasKey(name)) {
                currentValue = PlayerPrefs.GetInt(name, DefaultValue);
            } else {
                // Reset only sets the field, so the key stays absent from PlayerPrefs until the
                // first assignment through CurrentValue.
                Reset();
            }
        }

        public string Name {
            get {
                return this.name;
            }
        }

        public void Reset () {
            currentValue = DefaultValue;
        }

        public virtual int DefaultValue {
            get {
                return 0;
            }
        }
    }

    public class FlagStats : Stats {
        public FlagStats (string name) : base(name) {
        }

        public override int DefaultValue {
            get {
                return 0;
            }
        }

        public void Achieve () {
            this.CurrentValue = 1;
        }
    }

    public class IncrementStats : Stats {
        public IncrementStats (string name) : base(name) {
        }

        public override int DefaultValue {
            get {
                return 0;
            }
        }

        public void Increment (int increment) {
            // Goes through the property, so the sum is stored too: a value of 3 followed by
            // Increment(2) stores 5.
            this.CurrentValue += increment;
        }
    }

    public class MaxStats : Stats {
        public MaxStats (string name) : base(name) {
        }

        public override int DefaultValue {
            get {
                // Starting at the smallest int means the first SetMaxWithCheck call stores any
                // score.
                return int.MinValue;
            }
        }

        public void SetMaxWithCheck (int score) {
            // Only a strictly higher score writes: from 5, a score of 3 or 5 leaves it unchanged,
            // while 7 replaces it.
            if (this.CurrentValue < score) {
                this.CurrentValue = score;
            }
        }
    }

    private static StatsStore sharedInstance = null;

    public static StatsStore SharedInstance {
        get {
            // Creates the store on first access; the constructor itself assigns sharedInstance.
            return sharedInstance ?? (sharedInstance = new StatsStore());
        }
    }

    public void Init () {
        var stats = new List<Stats>{
            new IncrementStats(STATS_GOOD_WITH_FRONTCAMERA),
            new IncrementStats(STATS_EXCELLENT_WITH_FRONTCAMERA),
            new IncrementStats(STATS_SCORE),
            new IncrementStats(STATS_KILL_PINK),
            new IncrementStats(STATS_KILL_BLUE),
            new IncrementStats(STATS_KILL_YELLOW),
            new IncrementStats(STATS_KILL_BOSS),
            new IncrementStats(STATS_PLAY),
            new IncrementStats(STATS_DAMAGED),
            new MaxStats(STATS_MAXCOMBO),
            new MaxStats(STATS_THE_REMAINING_NUM_OF_BOMBS_WHEN_EXCELLENT),
            new IncrementStats(STATS_GOOD_WITH_BACKCAMERA),
            new IncrementStats(STATS_EXCELLENT_WITH_BACKCAMERA)
        };

        // Replaces any earlier array, so calling Init again reloads every value from PlayerPrefs.
        this.stats = stats.ToArray();
        foreach (var item in this.stats) {
            item.Init();
        }
    }

    public Stats GetStats (string name) {
        // First throws InvalidOperationException when no stat has the name; the names are compared
        // with ordinal string equality.
        return this.stats.Where(item => item.Name.Equals(name)).First();
    }

    public static void SaveStats () {
        PlayerPrefs.Save();
    }
}
