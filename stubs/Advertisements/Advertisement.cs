// Stand-in for the Unity Ads SDK: ready once initialized with a game id; a shown ad plays to the end.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static string gameId;
        public static readonly List<string> shown = new List<string>();

        public static void Initialize(string gameId)
        {
            Advertisement.gameId = gameId;
        }

        public static bool IsReady(string placementId = "video")
        {
            return !string.IsNullOrEmpty(gameId);
        }

        public static void Show(string placementId = "video", ShowOptions showOptions = null)
        {
            if (IsReady(placementId))
            {
                shown.Add(placementId);
                showOptions?.resultCallback?.Invoke(ShowResult.Finished);
            }
        }
    }
}
