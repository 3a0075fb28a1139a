using System;
using System.IO;
using System.Linq;
using SkySwimmer;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class SkyTests
{
    // A first run: the tutorial holds the spawning, so only the entities a test spawns come.
    private static PlayerInput Start()
    {
        PlayerPrefs.DeleteAll();
        Scenes.Sky();
        Scenes.Run(6);
        return GameManager.instance.player;
    }

    // Spawns an entity of the scene's patterns (or a power-up a RandomCollectible offers) just ahead of the player.
    private static GameObject Spawn(string name, Component player, float x = 30, float y = 0, int power = 0)
    {
        GameObject template = Object.FindObjectOfType<Spawner>().patterns.SelectMany(pattern => pattern.transform.Cast<Transform>()).First(child => child.name == name).gameObject;
        return ObjectPool.SpawnGameObject(power > 0 ? template.GetComponent<RandomSpawn>().spawns[power] : template, player.transform.position + new Vector3(x, y));
    }

    public static string Output(float seconds)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Scenes.Run(seconds);
        Console.SetOut(console);
        return output.ToString();
    }

    [Fact]
    public void SwimmerSwimsInAndEachTouchOutsideTheHudFlipsItsDirection()
    {
        PlayerInput player = Start();
        Assert.InRange(player.transform.position.x, -560, -550);
        Assert.Equal(GameManager.instance.mapSpeed, GameManager.instance.GetSpeed());
        Assert.InRange(player.GetComponent<PlayerScore>().GetScore(), 55, 65);
        float height = player.transform.position.y;
        Scenes.Run(1.5f, new[] { Scenes.time });
        Assert.Equal(-1, player.GetDirection());
        Assert.True(player.transform.position.y < height);
        Scenes.Run(0.5f, new[] { Scenes.time }, null, new Vector2(1800, 1000));
        Assert.Equal(-1, player.GetDirection());
    }

    [Fact]
    public void HeartAddsALifeUpToMaxLivesAndATicketCountsOnceItsFlightEnds()
    {
        PlayerInput player = Start();
        PlayerHealth health = player.GetComponent<PlayerHealth>();
        health.lives = 2;
        Spawn("Heart", player);
        Scenes.Run(0.1f);
        Spawn("Heart", player);
        Scenes.Run(0.1f);
        Assert.Equal(3, health.lives);
        PlayerScore score = player.GetComponent<PlayerScore>();
        GameObject ticket = Spawn("Ticket", player);
        Scenes.Run(0.8f);
        Assert.Equal(0, score.GetTickets());
        Assert.False(ticket.activeSelf);
        Scenes.Run(0.2f);
        Assert.Equal(10, score.GetTickets());
        Assert.Equal("10", score.ticketContainer.GetComponent<TMP_Text>().text);
    }

    [Fact]
    public void HitsCostALifeWithABlinkAndTheLastEndsTheGameAfterTheAnimation()
    {
        PlayerInput player = Start();
        PlayerHealth health = player.GetComponent<PlayerHealth>();
        Material material = player.GetComponent<PlayerCostume>().GetCostumeData().material;
        Spawn("Enemy", player);
        Scenes.Run(0.1f);
        Assert.Equal(1, material.GetFloat("_FlashAmount"));
        Spawn("Enemy", player);
        Spawn("Enemy", player, 50, 145);
        Scenes.Run(1.1f);
        Assert.Equal(2, health.lives);
        Assert.Equal(0, material.GetFloat("_FlashAmount"));
        Assert.Equal(1, player.GetComponent<PlayerScore>().GetCloseCalls());

        player.transform.position = new Vector3(player.transform.position.x, 400);
        int direction = player.GetDirection();
        Scenes.Run(0.1f);
        Assert.Equal(1, health.lives);
        Assert.Equal(-1, player.GetDirection());
        Scenes.Run(1);
        Spawn("Enemy", player);
        Assert.DoesNotContain("Game over", Output(0.7f));
        string output = Output(0.2f);
        Assert.True(GameManager.instance.IsPaused());
        Assert.Contains("Achievement sky_swimmer_close_calls_5: 20%", output);
        Assert.Contains("Game over. Score: ", output);
    }

    [Fact]
    public void ContinueAfterTheAdRefillsHealthAndResumesAfterTheCountdown()
    {
        PlayerInput player = Start();
        PlayerHealth health = player.GetComponent<PlayerHealth>();
        health.lives = 1;
        Spawn("Enemy", player);
        Scenes.Run(1);
        GameManager.instance.ContinueAfterAd();
        Spawn("Enemy", player);
        Scenes.Run(2.9f);
        Assert.Equal(3, health.lives);
        Assert.True(GameManager.instance.IsPaused());
        Scenes.Run(0.2f);
        Assert.False(GameManager.instance.IsPaused());
    }

    [Fact]
    public void BoughtTrophiesAddALifeChangeTheCostumeAndBringPowerUpsThatKillEnemies()
    {
        PlayerPrefs.DeleteAll();
        foreach (Trophy trophy in TrophyController.GetAllTrophiesInGame("SkySwimmer"))
        {
            PlayerPrefs.SetInt(trophy.id, 1);
        }
        Scenes.Sky();
        Scenes.Run(6);
        PlayerInput player = GameManager.instance.player;
        Assert.Equal(4, player.GetComponent<PlayerHealth>().lives);
        Assert.True(Object.FindObjectsOfType<Image>().Single(image => image.name == "Extra heart").enabled);
        Assert.Equal("sky_waterdup", player.GetComponent<PlayerCostume>().GetCostumeData().name);

        GameObject[] enemies = { Spawn("Enemy", player, 900, 300), Spawn("Enemy", player, 600, -300) };
        Spawn("Random", player, power: 1);
        Scenes.Run(0.1f);
        Assert.All(enemies, enemy => Assert.False(enemy.activeSelf));

        enemies = new[] { Spawn("Enemy", player, 900), Spawn("Enemy", player, -200, 300) };
        Spawn("Random", player, power: 2);
        Scenes.Run(0.5f);
        Assert.False(enemies[0].activeSelf);
        Assert.True(enemies[1].activeSelf);
    }

    [Fact]
    public void TutorialHoldsTheSpawningUntilTheFirstTouchAndRunsOnlyOnce()
    {
        PlayerInput player = Start();
        Scenes.Run(2);
        Assert.Empty(Object.FindObjectsOfType<Enemy>());
        Scenes.Run(1.2f, new[] { Scenes.time });
        Assert.Contains(Object.FindObjectsOfType<Entity>(), entity => !(entity is MapBoundsEntity));
        Scenes.Run(5);
        Assert.Null(Object.FindObjectOfType<Tutorial>());

        Scenes.Sky();
        Scenes.Run(3.2f);
        Assert.Contains(Object.FindObjectsOfType<Entity>(), entity => !(entity is MapBoundsEntity));
    }

    [Fact]
    public void RandomCollectibleOffersPowerUpsOnlyForActiveTrophiesPastTheirCooldown()
    {
        PlayerInput player = Start();
        RandomCollectible random = Spawn("Random", player).GetComponent<RandomCollectible>();
        TrophyActivator trophies = GameManager.instance.GetComponent<TrophyActivator>();
        Func<int[]> draws = () => Enumerable.Range(0, 500).Select(_ => random.GetSpawn()).Distinct().OrderBy(spawn => spawn).ToArray();
        Assert.Equal(new[] { -1, 0 }, draws());
        trophies.trophy2Active = trophies.trophy3Active = true;
        trophies.timeSinceUseTrophy2 = trophies.timeSinceUseTrophy3 = 0;
        Assert.Equal(new[] { -1, 0 }, draws());
        trophies.timeSinceUseTrophy2 = trophies.timeSinceUseTrophy3 = 21;
        Assert.Equal(new[] { -1, 0, 1, 2 }, draws());
    }

    [Fact]
    public void SpawnerPlacesPatternsPastTheRightEdgeAndDropsEarlyPatternsAfterTheirTime()
    {
        PlayerInput player = Start();
        player.GetComponent<PlayerHealth>().SetInvurnability(100);
        Spawner spawner = Object.FindObjectOfType<Spawner>();
        Scenes.Run(0.1f, new[] { Scenes.time });
        Scenes.Run(1.1f);
        Assert.All(Object.FindObjectsOfType<Enemy>(), enemy => Assert.InRange(enemy.transform.position.x, 960, 2100));
        Assert.Contains("Start", spawner.spawnPatternsNames);
        Scenes.Run(20);
        Assert.Equal(new[] { "Enemies", "Heart", "Collectibles" }, spawner.spawnPatternsNames);
    }
}
