/*
 * Builds the sky-swimmer scene from code: a shaking camera, a game manager with map speed,
 * countdown and trophy activator, the ticket and extra-heart HUD, and a player carrying input,
 * wings, health, score, costumes, blinking and animation. Pickup prefabs and a hydrokinesis wave
 * are prepared next, followed by four spawn patterns whose children become enemies, hearts,
 * tickets or random-pickup placeholders according to their names. The spawner also gets cloud and
 * leaf prefabs, and map bounds, a parallax background and a three-step tutorial complete the
 * scene. Pattern is shared with the climber scene's builder.
 */
using System.Linq;
using GAF.Core;
using SkySwimmer;
using TMPro;
using UIFramework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void Sky()
    {
        Load("sky");
        GameObject camera = Make("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<ScreenShake>();
        Make("EventSystem").AddComponent<EventSystem>();

        GameObject managerObject = Make("GameManager");
        GameManager manager = managerObject.AddComponent<GameManager>();
        TrophyActivator trophies = managerObject.AddComponent<TrophyActivator>();
        manager.mapSpeed = 400;
        manager.mapScale = 1;
        manager.gameOverClip = Sound("game over");
        GameObject countdown = Make("Countdown");
        countdown.AddComponent<TMP_Text>();
        manager.countdownText = countdown.AddComponent<CountdownText>();

        GameObject tickets = Ui("Tickets", 1800, 1000, 200, 80);
        tickets.AddComponent<Image>();
        tickets.AddComponent<TMP_Text>();
        tickets.AddComponent<TicketText>();
        GameObject extraHeart = Ui("Extra heart", 100, 1000, 80, 80);
        extraHeart.AddComponent<Image>().enabled = false;

        GameObject player = Make("Player", -1360);
        PlayerInput input = Set(player.AddComponent<PlayerInput>(), ("startingXPosition", 400f), ("swapClip", Sound("swap")), ("pickupLine1", Sound("nice")), ("pickupLine2", Sound("great")));
        input.speed = 300;
        input.acceleration = 10;
        // Two wings at x -40 and 40 and y 20, children of the player, each with its own baked
        // clip.
        input.wings = new[] { -40, 40 }.Select(x => Make("Wing", x, 20, player.transform).AddComponent<GAFBakedMovieClip>()).ToArray();
        input.enabled = false;
        player.AddComponent<PlayerHealth>();
        PlayerScore score = player.AddComponent<PlayerScore>();
        score.scoreText = Make("Score").AddComponent<TMP_Text>();
        score.ticketContainer = (RectTransform)tickets.transform;
        // PlayerCostume starts at index 0, so "sky_default" is worn until SetCostume picks another
        // one by name.
        player.AddComponent<PlayerCostume>().costumes = new[] { "sky_default", "sky_baseball", "sky_waterdup" }
            .Select(costume => new PlayerCostume.CostumeData { name = costume, material = new Material() }).ToArray();
        // PlayerHealth.TakeDamage fetches Blinking from its own object, so Blinking must sit on
        // the player next to PlayerHealth.
        player.AddComponent<Blinking>().totalBlinkTime = 1;
        player.AddComponent<AnimationLayer>();
        player.AddComponent<GAFBakedMovieClip>();
        Box(player, 100, 100);
        manager.player = input;

        GameObject wave = Prefab("Hydrokinesis wave");
        wave.AddComponent<AnimationLayer>();
        wave.AddComponent<GAFBakedMovieClip>();
        HydrokinesisWave waveScript = wave.AddComponent<HydrokinesisWave>();
        waveScript.speed = 1500;
        waveScript.sound = Sound("wave");
        Box(wave, 200, 1080);
        Set(trophies, ("newHeart", extraHeart.GetComponent<Image>()), ("megaWave", wave));

        GameObject particles = Prefab("Pickup particles");
        // Pickup takes the sound from the lower-cased object name, so "Ticket" asks for
        // Sound("ticket"); all pickups share one particle prefab.
        GameObject ticket = Pickup<CollectibleTicket>(Prefab("Ticket"), particles);
        ticket.AddComponent<CollectibleFlying>();
        GameObject malachite = Pickup<MalachitePowerUp>(Prefab("Malachite"), particles);
        GameObject hydrokinesis = Pickup<HydrokenesisPowerUp>(Prefab("Hydrokinesis"), particles);

        // Start is both in the rotation and an early pattern: once the run has lasted 20 seconds
        // of unpaused time, PatternSpawner's early-pattern check drops it from random picks,
        // though SpawnPattern can still find it by name.
        GameObject start = Pattern("Start", ("Enemy", 600, 300), ("Ticket", 0, -200));
        Spawner spawner = Set(Make("Spawner").AddComponent<Spawner>(), ("earlyPatterns", new[] { start }), ("earlyPatternsTime", 20f));
        spawner.patterns = new[]
        {
            start,
            Pattern("Enemies", ("Enemy", 0, 300), ("Enemy", 500, -250), ("Enemy", 900, 100)),
            Pattern("Heart", ("Enemy", 0, -300), ("Heart", 400, 0)),
            Pattern("Collectibles", ("Ticket", 0, 200), ("Random", 300, 0), ("Ticket", 600, -200)),
        };
        // Walks every child of every pattern once; the name alone decides what each child becomes,
        // and names outside the four cases stay plain objects.
        foreach (Transform child in spawner.patterns.SelectMany(pattern => pattern.transform.Cast<Transform>()))
        {
            switch (child.name)
            {
                case "Enemy":
                    child.gameObject.AddComponent<Enemy>();
                    Box(child.gameObject, 80, 80);
                    break;
                case "Heart":
                    child.gameObject.AddComponent<Heart>().pickupClip = Sound("heart");
                    Box(child.gameObject, 80, 80);
                    break;
                case "Ticket":
                    Pickup<CollectibleTicket>(child.gameObject, particles).AddComponent<CollectibleFlying>();
                    break;
                case "Random":
                    // Its spawns are the separate ticket, malachite and hydrokinesis prefabs built
                    // above, not children of any pattern.
                    child.gameObject.AddComponent<RandomCollectible>().spawns = new[] { ticket, malachite, hydrokinesis };
                    break;
            }
        }
        GameObject cloud = Prefab("Cloud");
        cloud.AddComponent<SpriteRenderer>();
        cloud.AddComponent<Cloud>().spriteArray = new[] { new Sprite(), new Sprite() };
        spawner.cloudPrefab = cloud;
        spawner.leafPrefab = Prefab("Leaf");
        spawner.leafPrefab.AddComponent<AnimationLayer>();
        spawner.leafPrefab.AddComponent<GAFBakedMovieClip>();
        spawner.leafPrefab.AddComponent<Leaf>();

        Box(Make("Top bound", 0, 1).AddComponent<MapBoundsEntity>().gameObject, 1920, 120);
        Box(Make("Bottom bound", 0, -1).AddComponent<MapBoundsEntity>().gameObject, 1920, 120);
        LoopingParallaxing background = Set(Make("Background").AddComponent<LoopingParallaxing>(), ("useBothAxis", true));
        background.speed = 0.05f;
        background.mat = new Material();
        GameObject tutorial = Make("Tutorial");
        tutorial.AddComponent<Tutorial>().steps = new[] { "Touch to turn", "Here they come", "Well done" }
            .Select(step => Make(step, 0, 0, tutorial.transform)).ToArray();
    }

    /// <summary>
    /// Adds pickup behaviour T with a sound named after the object and the shared particles, gives
    /// it an 80×80 box, and returns the object so callers can add more components.
    /// </summary>
    private static GameObject Pickup<T>(GameObject obj, GameObject particles) where T : SkySwimmer.Entity, new()
    {
        Set(obj.AddComponent<T>(), ("pickupSound", Sound(obj.name.ToLower())), ("pickupParticles", particles));
        Box(obj, 80, 80);
        return obj;
    }

    private static GameObject Pattern(string name, params (string child, float x, float y)[] children)
    {
        GameObject pattern = Prefab(name);
        foreach ((string child, float x, float y) in children)
        {
            Make(child, x, y, pattern.transform);
        }
        return pattern;
    }
}
