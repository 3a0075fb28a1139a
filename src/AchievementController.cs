/*
 * Achievement ids and thresholds for the two games, and progress reporting toward each threshold.
 */
using System;
using UnityEngine;

public static class AchievementController
{
    public const string KINDER_ACHIEV_ID = "kindergarten_climber_stars";
    public static readonly int[] KINDER_VALUES = { 10, 50, 100 };

    public const string SKY_ACHIEV_ID = "sky_swimmer_close_calls";
    public static readonly int[] SKY_VALUES = { 5, 25, 50 };

    // One achievement a threshold, its progress in percent.
    public static void CalculateProgressAndReport(string achievementId, int value, int[] values)
    {
        foreach (int threshold in values)
        {
            // One id per threshold, with the percent capped at 100: 20 stars against {10, 50, 100}
            // reports 100, 40 and 20.
            Social.ReportProgress(achievementId + "_" + threshold, Math.Min(100.0, 100.0 * value / threshold), null);
        }
    }
}
