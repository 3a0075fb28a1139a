/*
 * Command-line entry that builds one test scene and drives it through simulated time. The first
 * argument picks the scene, and the rest are read as numbers: touch times for the two games, drag
 * positions for the trophy screen, or view count and memory size for the video row. Both games go
 * through PlayGame, which runs a minute, continues once after the first game over and logs a state
 * line each second that the caller's lambda builds. Returns 0 when a scene ran and 1 with a usage
 * line otherwise.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Climber = KindergartenClimber;
using Object = UnityEngine.Object;
using Sky = SkySwimmer;

public static class Program
{
    public static int Main(string[] args)
    {
        // Skip(1) drops the command, so "climber 1.5 3" gives {1.5, 3}; float.Parse throws
        // FormatException on anything that isn't a number.
        float[] numbers = args.Skip(1).Select(float.Parse).ToArray();
        // With no arguments this is null and falls through to the usage line.
        switch (args.FirstOrDefault())
        {
            case "sky":
                Scenes.Sky();
                PlayGame(numbers, () =>
                {
                    Sky.PlayerInput player = Sky.GameManager.instance.player;
                    Sky.PlayerScore score = player.GetComponent<Sky.PlayerScore>();
                    return $"distance {score.GetScore()}, lives {player.GetComponent<PlayerHealth>().lives}, tickets {score.GetTickets()}, "
                        + $"direction {(player.GetDirection() > 0 ? "up" : "down")}, height {player.transform.position.y:F0}";
                });
                return 0;
            case "climber":
                Scenes.Climber();
                PlayGame(numbers, () =>
                {
                    Climber.GameManager game = Climber.GameManager.instance;
                    // Highest y among the wall sections, which shows how far up the map has been
                    // built.
                    float topWall = Object.FindObjectsOfType<Climber.Entity>().Where(entity => entity.name.StartsWith("Walls")).Max(entity => entity.transform.position.y);
                    return $"runningTime {game.runningTime:F1}, stars {game.player.GetComponent<Climber.PlayerScore>().GetTotalBoost()}, "
                        + $"side {(game.player.transform.position.x < 0 ? "left" : "right")}, top wall {topWall:F0}";
                });
                return 0;
            case "trophies":
                ScrollRect scroll = Scenes.Trophies("SkySwimmer").GetComponent<ScrollRect>();
                // One second of frames runs before the trophy colours are read.
                Scenes.Run(1);
                foreach (TrophyImage trophy in Object.FindObjectsOfType<TrophyImage>())
                {
                    Debug.Log($"{trophy.game} trophy {trophy.trophyIndex + 1}: {trophy.GetComponent<Image>().color}");
                }
                foreach (float position in numbers)
                {
                    Scenes.Drag(scroll, position);
                    Debug.Log($"dragged to {position:F2}, rests at {scroll.horizontalNormalizedPosition:F2}");
                }
                return 0;
            case "video":
                // The second number, truncated to whole megabytes, replaces the reported memory
                // size; without it the value stays as it was.
                SystemInfo.systemMemorySize = numbers.Length > 1 ? (int)numbers[1] : SystemInfo.systemMemorySize;
                VideoPlayer[] players = Scenes.Video(numbers.Length > 0 ? (int)numbers[0] : 16).Select(view => view.GetComponent<VideoPlayer>()).ToArray();
                // Joins the names of the players that match, e.g. "0 1 2".
                Func<Func<VideoPlayer, bool>, string> views = which => string.Join(" ", players.Where(which).Select(player => player.name));
                Scenes.Run(30, null, () =>
                {
                    // Every view slides left 600 units per second of game time; over 30 seconds
                    // that is 18000 units, so the whole row passes across the screen.
                    Array.ForEach(players, player => player.transform.position += new Vector3(-600f / Scenes.FramesPerSecond, 0));
                    // True once every FramesPerSecond frames, giving one log a second.
                    if (Scenes.frame % Scenes.FramesPerSecond == 0)
                    {
                        Debug.Log($"{Scenes.time:F0}s: clips {views(player => player.clip != null)}; playing {views(player => player.isPlaying)}; "
                            + $"active clips {players.Count(player => player.clip != null)}");
                    }
                });
                return 0;
            default:
                Console.WriteLine("usage: sky|climber [touch times in seconds...] | trophies [drag positions 0..1...] | video [views] [memory MB]");
                return 1;
        }
    }

    // Runs a game for a minute of game time, printing its state once a second; after the first game over it presses
    // continue once, as the game-over screen does after an ad.
    private static void PlayGame(float[] touchTimes, Func<string> state)
    {
        // Captured by the frame callback, so only the first pause triggers ContinueAfterAd; a
        // second game over stays paused for the rest of the minute.
        bool continued = false;
        Scenes.Run(60, touchTimes, () =>
        {
            AbstractGameManager game = Object.FindObjectOfType<AbstractGameManager>();
            if (!continued && game.IsPaused())
            {
                continued = true;
                Debug.Log("Continue after the ad");
                game.ContinueAfterAd();
            }
            if (Scenes.frame % Scenes.FramesPerSecond == 0)
            {
                Debug.Log($"{Scenes.time:F0}s: {state()}");
            }
        });
    }
}
