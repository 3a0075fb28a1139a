/*
 * Builds the climber game's scene from code: camera, event system, a game manager with its
 * countdown and game-over sound, the player with its star counter and hitbox, and a map manager
 * fed with wall sections and three spawn patterns. Pattern children become entities by their
 * names: each "Boost" becomes a pickup that shares one particle prefab, and every other child
 * becomes an enemy. The background gets the same player controller that the manager holds.
 */
using KindergartenClimber;
using TMPro;
using UIFramework;
using UnityEngine;
using UnityEngine.EventSystems;

public static partial class Scenes
{
    public static void Climber()
    {
        Load("climber");
        Make("Main Camera").AddComponent<Camera>();
        Make("EventSystem").AddComponent<EventSystem>();

        GameManager manager = Make("GameManager").AddComponent<GameManager>();
        manager.gameOverClip = Sound("game over");
        GameObject countdown = Make("Countdown");
        countdown.AddComponent<TMP_Text>();
        manager.countdownText = countdown.AddComponent<CountdownText>();

        // x -480 keeps the player just inside the left wall, whose 100-wide box centred at -540
        // ends at -490; each touch flips the target to the mirrored x, 480.
        GameObject player = Make("Player", -480, -600);
        manager.player = player.AddComponent<PlayerController>();
        // Disabled, so Unity skips its Update and GetMovement returns zero: there is no climbing
        // or touch handling until it is enabled.
        manager.player.enabled = false;
        player.AddComponent<PlayerScore>().starContainer = (RectTransform)Ui("Stars", 100, 1850, 200, 80).transform;
        Box(player, 100, 100);

        GameObject particles = Prefab("Boost particles");
        particles.AddComponent<ParticleSystem>();
        particles.AddComponent<BoostParticles>();

        MapManager map = Make("MapManager").AddComponent<MapManager>();
        map.wallPrefab = Walls(Prefab("Walls"));
        map.startWalls = Walls(Make("Walls"));
        map.patterns = new[]
        {
            Pattern("Start", ("Boost", -480, 0), ("Boost", -480, 500), ("Boost", 480, 1000)),
            Pattern("Enemies", ("Enemy", 400, 0), ("Boost", -480, 400), ("Enemy", 400, 1200)),
            Pattern("Boosts", ("Boost", 480, 0), ("Boost", 480, 400)),
        };
        foreach (GameObject pattern in map.patterns)
        {
            foreach (Transform child in pattern.transform)
            {
                // Any child not named "Boost" becomes an enemy; in these patterns those are the
                // "Enemy" children.
                if (child.name == "Boost")
                {
                    Set(child.gameObject.AddComponent<Boost>(), ("onPickupClip", Sound("boost")), ("onPickupVoiceOver", Sound("yay")), ("pickupParticleSystem", particles));
                    child.gameObject.AddComponent<CollectibleFlying>();
                }
                else
                {
                    child.gameObject.AddComponent<Enemy>();
                }
                Box(child.gameObject, 100, 100);
            }
        }

        Background background = Make("Background").AddComponent<Background>();
        background.mat = new Material();
        background.player = manager.player;
    }

    // A wall section: both walls and a ledge, on the walls' layer.
    private static GameObject Walls(GameObject walls)
    {
        walls.AddComponent<Entity>();
        // Each tuple is centre x, centre y, width and height: the side walls at ±540 cover the
        // full 1920 height, and the ledge sits against the right wall at y 500.
        foreach ((float x, float y, float width, float height) in new[] { (-540f, 0f, 100f, 1920f), (540f, 0f, 100f, 1920f), (480f, 500f, 120f, 60f) })
        {
            GameObject wall = Make("Wall", x, y, walls.transform);
            wall.layer = LayerMask.NameToLayer("KinderWalls");
            Box(wall, width, height);
        }
        return walls;
    }
}
