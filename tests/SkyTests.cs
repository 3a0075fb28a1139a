using System;
using System.Linq;
using SkySwimmer;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class SkyTests
{
    private static PlayerInput player;
    private static PlayerHealth health;

    // A run once the swimmer has swum in; on a first run the tutorial holds the spawning.
    private static void Start(bool firstRun = true)
    {
        // Cleared prefs make this a first run, so the tutorial appears; Start(false) keeps prefs
        // set beforehand.
        if (firstRun)
        {
            PlayerPrefs.DeleteAll();
        }
        Scenes.Sky();
        // Six seconds cover the swim-in.
        Scenes.Run(6);
        player = GameManager.instance.player;
        health = player.GetComponent<PlayerHealth>();
    }

    // An entity of the scene's patterns, or a power-up a RandomCollectible offers, just ahead of the player.
    private static GameObject Spawn(string name, float x = 30, float y = 0, int power = 0)
    {
        GameObject template = PoolTests.Template<Spawner>(name);
        // A nonzero power takes that entry of the template's RandomSpawn spawns instead of the
        // template; x and y are offsets from the player.
        return ObjectPool.SpawnGameObject(power > 0 ? template.GetComponent<RandomSpawn>().spawns[power] : template, player.transform.position + new Vector3(x, y));
    }

    [Fact]
    public void SwimmerSwimsInAndEachTouchOutsideTheHudFlipsItsDirection()
    {
        Start();
        Assert.InRange(player.transform.position.x, -560, -550);
        Assert.InRange(player.GetComponent<PlayerScore>().GetScore(), 55, 65);
        float height = player.transform.position.y;
        Scenes.Run(1.5f, new[] { Scenes.time });
        Assert.True(player.GetDirection() < 0 && player.transform.position.y < height);
        // This touch lands on the HUD, so the direction stays -1.
        Scenes.Run(0.5f, new[] { Scenes.time }, null, new Vector2(1800, 1000));
        Assert.Equal(-1, player.GetDirection());
    }

    [Fact]
    public void HeartAddsALifeUpToMaxLivesAndATicketCountsOnceItsFlightEnds()
    {
        Start();
        health.lives = 2;
        Spawn("Heart");
        Scenes.Run(0.1f);
        Spawn("Heart");
        Scenes.Run(0.1f);
        // Two hearts from 2 lives give 3, the maximum.
        Assert.Equal(3, health.lives);
        GameObject ticket = Spawn("Ticket");
        // The ticket is gone after 0.8 s, but the count rises only when its flight ends.
        Scenes.Run(0.8f);
        Assert.False(ticket.activeSelf);
        Assert.Equal(0, player.GetComponent<PlayerScore>().GetTickets());
        Scenes.Run(0.2f);
        Assert.Equal("10", player.GetComponent<PlayerScore>().ticketContainer.GetComponent<TMP_Text>().text);
    }

    [Fact]
    public void HitsCostALifeWithABlinkAndTheLastEndsTheGameAfterTheAnimation()
    {
        Start();
        Material material = player.GetComponent<PlayerCostume>().GetCostumeData().material;
        Spawn("Enemy");
        Scenes.Run(0.1f);
        Assert.Equal(1, material.GetFloat("_FlashAmount"));
        Spawn("Enemy");
        // These enemies arrive during the blink after the first hit, so together they cost one
        // life: 3 to 2.
        Spawn("Enemy", 50, 145);
        Scenes.Run(1.1f);
        Assert.Equal(2, health.lives);
        Assert.Equal(0, material.GetFloat("_FlashAmount"));

        // At y 400 the player loses a life and is turned downward.
        player.transform.position = new Vector3(player.transform.position.x, 400);
        Scenes.Run(1.1f);
        Assert.Equal(1, health.lives);
        Assert.Equal(-1, player.GetDirection());
        Spawn("Enemy");
        // Game over is printed only after the death animation, between 0.7 and 0.9 s.
        Assert.DoesNotContain("Game over", PoolTests.Output(0.7f));
        string output = PoolTests.Output(0.2f);
        Assert.Contains("Achievement sky_swimmer_close_calls_5: 20%", output);
        Assert.Contains("Game over. Score: ", output);
        Assert.True(GameManager.instance.IsPaused());
    }

    [Fact]
    public void ContinueAfterTheAdRefillsHealthAndResumesAfterTheCountdown()
    {
        Start();
        health.lives = 1;
        Spawn("Enemy");
        Scenes.Run(1);
        GameManager.instance.ContinueAfterAd();
        Spawn("Enemy");
        // After the ad the game stays paused for a countdown of about 3 s, so the enemy spawned
        // meanwhile takes no life.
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
        Array.ForEach(TrophyController.GetAllTrophiesInGame("SkySwimmer"), trophy => PlayerPrefs.SetInt(trophy.id, 1));
        Start(false);
        // One bought trophy raises the lives from 3 to 4.
        Assert.Equal(4, health.lives);
        Assert.True(Object.FindObjectsOfType<Image>().Single(image => image.name == "Extra heart").enabled);
        Assert.Equal("sky_waterdup", player.GetComponent<PlayerCostume>().GetCostumeData().name);

        GameObject[] enemies = { Spawn("Enemy", 900, 300), Spawn("Enemy", 600, -300) };
        Spawn("Random", power: 1);
        Scenes.Run(0.1f);
        Assert.All(enemies, enemy => Assert.False(enemy.activeSelf));
        enemies = new[] { Spawn("Enemy", 900), Spawn("Enemy", -200, 300) };
        Spawn("Random", power: 2);
        Scenes.Run(0.5f);
        // Power 2 removes the enemy ahead but leaves the one behind the player.
        Assert.Equal(new[] { false, true }, enemies.Select(enemy => enemy.activeSelf));
    }

    [Fact]
    public void TutorialHoldsTheSpawningUntilTheFirstTouchAndRunsOnlyOnce()
    {
        Start();
        Scenes.Run(2);
        Assert.Empty(Object.FindObjectsOfType<Enemy>());
        Scenes.Run(6.5f, new[] { Scenes.time });
        Assert.Null(Object.FindObjectOfType<Tutorial>());
        // The reload keeps prefs, so the tutorial does not return and spawning starts.
        Scenes.Sky();
        Scenes.Run(3.2f);
        Assert.Contains(Object.FindObjectsOfType<Entity>(), entity => !(entity is MapBoundsEntity));
    }

    [Fact]
    public void RandomCollectibleOffersPowerUpsOnlyForActiveTrophiesPastTheirCooldown()
    {
        Start();
        RandomCollectible random = Spawn("Random").GetComponent<RandomCollectible>();
        TrophyActivator trophies = GameManager.instance.GetComponent<TrophyActivator>();
        // 500 draws, deduplicated and sorted, show every value GetSpawn can return.
        Func<int[]> draws = () => Enumerable.Range(0, 500).Select(_ => random.GetSpawn()).Distinct().OrderBy(spawn => spawn).ToArray();
        Assert.Equal(new[] { -1, 0 }, draws());
        trophies.trophy2Active = trophies.trophy3Active = true;
        trophies.timeSinceUseTrophy2 = trophies.timeSinceUseTrophy3 = 0;
        Assert.Equal(new[] { -1, 0 }, draws());
        // A cooldown between 0 and 21 s keeps power-ups 1 and 2 out of the draws.
        trophies.timeSinceUseTrophy2 = trophies.timeSinceUseTrophy3 = 21;
        Assert.Equal(new[] { -1, 0, 1, 2 }, draws());
    }

    [Fact]
    public void SpawnerPlacesPatternsPastTheRightEdgeAndDropsEarlyPatternsAfterTheirTime()
    {
        Start();
        // Invulnerability stops collisions from ending the run during the 20 s wait.
        health.SetInvurnability(100);
        Scenes.Run(1.2f, new[] { Scenes.time });
        Assert.All(Object.FindObjectsOfType<Enemy>(), enemy => Assert.InRange(enemy.transform.position.x, 960, 2100));
        Spawner spawner = Object.FindObjectOfType<Spawner>();
        Assert.Contains("Start", spawner.spawnPatternsNames);
        Scenes.Run(20);
        // The "Start" pattern is dropped once its time has passed.
        Assert.Equal(new[] { "Enemies", "Heart", "Collectibles" }, spawner.spawnPatternsNames);
    }
}
