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
            default:
                Console.WriteLine("usage: dotnet run --project example -- sky|climber [touch times in seconds...]");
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
