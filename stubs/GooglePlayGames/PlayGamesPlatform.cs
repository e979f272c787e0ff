// Stand-in for the games service's plugin (a sign-in and achievements service). While signed in it keeps
// each achievement's progress or steps and each leaderboard's best score and answers true; signed out it
// keeps nothing and answers false.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static bool DebugLogEnabled;
        static PlayGamesPlatform instance;
        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
        public readonly Dictionary<string, double> progress = new Dictionary<string, double>();
        public readonly Dictionary<string, int> steps = new Dictionary<string, int>();
        public readonly Dictionary<string, long> scores = new Dictionary<string, long>();

        public static PlayGamesPlatform Activate()
        {
            if (instance == null) instance = new PlayGamesPlatform();
            Social.Active = instance;
            return instance;
        }

        public ILocalUser localUser { get { return user; } }

        public void SignOut()
        {
            user.authenticated = false;
            progress.Clear();
            steps.Clear();
            scores.Clear();
        }

        public void ReportProgress(string achievementID, double value, Action<bool> callback)
        {
            if (user.authenticated) progress[achievementID] = Math.Max(value, progress.ContainsKey(achievementID) ? progress[achievementID] : 0);
            // The callback runs before the call returns, whereas the plugin answers later, once
            // the service replies.
            callback(user.authenticated);
        }

        public void IncrementAchievement(string achievementID, int stepsToIncrement, Action<bool> callback)
        {
            if (user.authenticated) steps[achievementID] = stepsToIncrement + (steps.ContainsKey(achievementID) ? steps[achievementID] : 0);
            callback(user.authenticated);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated) scores[board] = Math.Max(score, scores.ContainsKey(board) ? scores[board] : long.MinValue);
            callback(user.authenticated);
        }

        public void ShowAchievementsUI()
        {
            Console.WriteLine("[games] achievements: " + string.Join(", ", progress.Select(p => p.Key + " " + p.Value + "%").Concat(steps.Select(s => s.Key + " " + s.Value + " steps"))));
        }

        public void ShowLeaderboardUI()
        {
            Console.WriteLine("[games] leaderboards: " + string.Join(", ", scores.Select(s => s.Key + " " + s.Value)));
        }
    }

    public class PlayGamesLocalUser : ILocalUser
    {
        public bool authenticated { get; internal set; }

        /// <summary>
        /// Sign-in always succeeds at once and ignores silent, whereas the plugin may show an
        /// account picker and can fail or be cancelled.
        /// </summary>
        public void Authenticate(Action<bool> callback, bool silent)
        {
            authenticated = true;
            Console.WriteLine("[games] signed in");
            callback(true);
        }
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }
}
