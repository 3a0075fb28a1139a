using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        float[] numbers = args.Skip(1).Select(float.Parse).ToArray();
        switch (args.FirstOrDefault())
        {
            case "sky":
                Scenes.Sky();
                PlayGame(numbers, () =>
                {
                    SkySwimmer.PlayerInput player = SkySwimmer.GameManager.instance.player;
                    SkySwimmer.PlayerScore score = player.GetComponent<SkySwimmer.PlayerScore>();
                    return $"distance {score.GetScore()}, lives {player.GetComponent<PlayerHealth>().lives}, tickets {score.GetTickets()}, "
                        + $"direction {(player.GetDirection() > 0 ? "up" : "down")}, height {player.transform.position.y:F0}";
                });
                return 0;
            case "climber":
                Scenes.Climber();
                PlayGame(numbers, () =>
                {
                    KindergartenClimber.GameManager game = KindergartenClimber.GameManager.instance;
                    float topWall = UnityEngine.Object.FindObjectsOfType<KindergartenClimber.Entity>().Where(entity => entity.name.StartsWith("Walls")).Max(entity => entity.transform.position.y);
                    return $"runningTime {game.runningTime:F1}, stars {game.player.GetComponent<KindergartenClimber.PlayerScore>().GetTotalBoost()}, "
                        + $"side {(game.player.transform.position.x < 0 ? "left" : "right")}, top wall {topWall:F0}";
                });
                return 0;
            case "trophies":
                TrophyScroll scroll = Scenes.Trophies("SkySwimmer");
                Scenes.Run(1);
                foreach (TrophyImage trophy in UnityEngine.Object.FindObjectsOfType<TrophyImage>())
                {
                    Debug.Log($"{trophy.game} trophy {trophy.trophyIndex + 1}: {trophy.GetComponent<UnityEngine.UI.Image>().color}");
                }
                foreach (float position in numbers)
                {
                    scroll.OnBeginDrag(null);
                    scroll.GetComponent<UnityEngine.UI.ScrollRect>().horizontalNormalizedPosition = position;
                    scroll.OnEndDrag(null);
                    Scenes.Run(2);
                    Debug.Log($"dragged to {position:F2}, rests at {scroll.GetComponent<UnityEngine.UI.ScrollRect>().horizontalNormalizedPosition:F2}");
                }
                return 0;
            case "video":
                SystemInfo.systemMemorySize = numbers.Length > 1 ? (int)numbers[1] : SystemInfo.systemMemorySize;
                VideoScript[] views = Scenes.Video(numbers.Length > 0 ? (int)numbers[0] : 16);
                Scenes.Run(30, null, () =>
                {
                    Array.ForEach(views, view => view.transform.position += new Vector3(-600f / Scenes.FramesPerSecond, 0));
                    if (Scenes.frame % Scenes.FramesPerSecond == 0)
                    {
                        UnityEngine.Video.VideoPlayer[] players = views.Select(view => view.GetComponent<UnityEngine.Video.VideoPlayer>()).ToArray();
                        Debug.Log($"{Scenes.time:F0}s: clips {string.Join(" ", Enumerable.Range(0, views.Length).Where(i => players[i].clip != null))}; "
                            + $"playing {string.Join(" ", Enumerable.Range(0, views.Length).Where(i => players[i].isPlaying))}; "
                            + $"active clips {players.Count(player => player.clip != null)}");
                    }
                });
                return 0;
            default:
                Console.WriteLine("usage: dotnet run --project example -- sky|climber [touch times in seconds...] | trophies [drag positions 0..1...] | video [views] [memory MB]");
                return 1;
        }
    }

    // Runs a game for a minute of game time, printing its state once a second; after the first game over it presses
    // continue once, as the game-over screen does after an ad.
    private static void PlayGame(float[] touchTimes, Func<string> state)
    {
        bool continued = false;
        Scenes.Run(60, touchTimes, () =>
        {
            AbstractGameManager game = UnityEngine.Object.FindObjectOfType<AbstractGameManager>();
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
