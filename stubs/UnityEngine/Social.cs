// Stand-in for the platform sign-in service behind Unity's Social API: sign-in succeeds while the
// device's network is reachable; reported scores and achievements are kept (the latest value per
// board or achievement), printed, and shown by the two UI calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class LocalUser
    {
        public void Authenticate(Action<bool> callback)
        {
            bool success = Application.internetReachability != NetworkReachability.NotReachable;
            Console.WriteLine(success ? "Signed in" : "Sign-in failed: no network");
            callback(success);
        }
    }

    public static class Social
    {
        public static readonly LocalUser localUser = new LocalUser();
        static readonly SortedDictionary<string, string> scores = new SortedDictionary<string, string>();
        static readonly SortedDictionary<string, string> achievements = new SortedDictionary<string, string>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            scores[board] = score.ToString();
            Console.WriteLine("Score " + board + ": " + score);
            callback(true);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            achievements[achievementID] = progress + "%";
            Console.WriteLine("Achievement " + achievementID + ": " + progress + "%");
            callback(true);
        }

        public static void ShowLeaderboardUI() { Show("Leaderboards", scores); }
        public static void ShowAchievementsUI() { Show("Achievements", achievements); }

        static void Show(string title, SortedDictionary<string, string> kept)
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in kept) lines.Add(pair.Key + " " + pair.Value);
            Console.WriteLine(title + ": " + (lines.Count == 0 ? "none" : string.Join(", ", lines)));
        }
    }
}
