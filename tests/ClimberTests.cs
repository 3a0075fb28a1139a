using System.Linq;
using KindergartenClimber;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

public class ClimberTests
{
    private static PlayerController player;

    // A climb under way: the first touch started the countdown.
    private static void Start()
    {
        Scenes.Climber();
        Scenes.Run(3.5f, new[] { 0.1f });
        player = GameManager.instance.player;
    }

    private static GameObject Spawn(string name)
    {
        return ObjectPool.SpawnGameObject(PoolTests.Template<MapManager>(name), player.transform.position + new Vector3(0, 100));
    }

    [Fact]
    public void FirstTouchStartsTheClimbAndTheMapComesDownStartPatternFirstOnlyOnAFreshScene()
    {
        SceneManager.LoadScene("menu");
        Random.InitState(3);
        Scenes.Climber();
        Scenes.Run(3);
        Assert.False(GameManager.instance.player.enabled);
        Assert.Equal(new[] { -480f, -480, 480 }, Object.FindObjectsOfType<Boost>().Select(boost => boost.transform.position.x));
        Scenes.Run(3.5f, new[] { Scenes.time });
        Assert.InRange(GameManager.instance.runningTime, 0.3f, 0.5f);
        Transform boost = Object.FindObjectOfType<Boost>().transform;
        float height = boost.position.y;
        Material background = Object.FindObjectOfType<Background>().mat;
        float offset = background.mainTextureOffset.y;
        Scenes.Run(1);
        Assert.Equal(height - 600, boost.position.y, 0.1f);
        Assert.NotEqual(offset, background.mainTextureOffset.y);
        Scenes.Run(10);
        Assert.Contains(Object.FindObjectsOfType<Entity>(), entity => entity.name.StartsWith("Walls") && entity.transform.position.y > 1900);
        Enemy[] enemies = Object.FindObjectsOfType<Enemy>();
        Assert.Contains(enemies, enemy => enemy.transform.localScale.x < 0);
        Assert.All(enemies, enemy => Assert.Equal(400, enemy.transform.position.x * enemy.transform.localScale.x));
        Scenes.Climber();
        Scenes.Run(0.1f);
        Assert.NotEqual(3, Object.FindObjectsOfType<Boost>().Length);
    }

    [Fact]
    public void EachTouchJumpsThePlayerToTheOtherWall()
    {
        Start();
        Scenes.Run(0.5f, new[] { Scenes.time });
        Assert.Equal(480, player.transform.position.x);
        Scenes.Run(0.5f, new[] { Scenes.time });
        Assert.Equal(-480, player.transform.position.x);
    }

    [Fact]
    public void BoostAddsAStarOnceItsFlightEndsAndTheTotalIsReportedAtGameOver()
    {
        Start();
        GameObject boost = Spawn("Boost");
        Scenes.Run(0.5f);
        Assert.False(boost.activeSelf);
        Assert.Equal(0, player.GetComponent<PlayerScore>().GetTotalBoost());
        Scenes.Run(0.5f);
        Spawn("Enemy");
        Assert.Contains("Achievement kindergarten_climber_stars_10: 10%", PoolTests.Output(0.1f));
    }

    [Fact]
    public void EnemyEndsTheGameUnlessASecondChanceOrTheAdPutsThePlayerBackOnItsWall()
    {
        Start();
        GameObject enemy = Spawn("Enemy");
        Assert.Contains("Sound: game over", PoolTests.Output(0.1f));
        Assert.True(GameManager.instance.IsPaused());

        float enemyHeight = enemy.transform.position.y;
        GameManager.instance.ContinueAfterAd();
        Assert.Equal(-480, player.transform.position.x);
        Assert.Null(Physics2D.OverlapBox(player.transform.position, new Vector2(10, 200), 0, 1 << LayerMask.NameToLayer("KinderWalls")));
        Scenes.Run(2);
        Assert.False(player.enabled || GameManager.instance.IsPaused());
        Assert.True(enemy.transform.position.y > enemyHeight + 1900);
        Scenes.Run(0.2f);
        Assert.True(player.enabled);

        GameManager.instance.ActivateSecondChance();
        Spawn("Enemy");
        Assert.DoesNotContain("Game over", PoolTests.Output(0.1f));
        Assert.False(player.enabled);
    }

    [Fact]
    public void BoostParticlesPauseWithTheGameAndSwitchOffOnceStoppedAndEmpty()
    {
        Start();
        Spawn("Boost");
        Scenes.Run(0.1f);
        ParticleSystem particles = Object.FindObjectOfType<ParticleSystem>();
        GameManager.instance.Lost();
        Scenes.Run(0.1f);
        Assert.True(particles.isPaused);
        GameManager.instance.Resume(false);
        Scenes.Run(0.1f);
        Assert.False(particles.isPaused);
        particles.GetComponent<BoostParticles>().Stop();
        Scenes.Run(0.9f);
        Assert.True(particles.gameObject.activeSelf);
        Scenes.Run(0.2f);
        Assert.False(particles.gameObject.activeSelf);
    }
}
