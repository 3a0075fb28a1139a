/*
 * Shared base for each game's manager. It owns the pause flag, which zeroes deltaTime for every
 * script that times itself by the manager and also switches the registered pauseables; Lost sets
 * the flag and Resume clears it. The base also keeps the play-area size, looks up the tutorial,
 * activates bought trophies through an activator on the same object and hooks the end of the
 * countdown. Subclasses supply ContinueAfterAd and may add achievement calls.
 */
using System.Collections.Generic;
using System.Linq;
using AchievementFramework;
using UIFramework;
using UnityEngine;

public abstract class AbstractGameManager : MonoBehaviour
{
    public CountdownText countdownText;

    private MapSize mapSize;
    private bool paused;
    private TutorialController tutorial;
    private readonly List<IPauseable> pauseables = new List<IPauseable>();

    public float deltaTime
    {
        // Zero while paused, so timers that add this value, such as invulnerability or spawner run
        // time, stand still.
        get { return paused ? 0 : Time.deltaTime; }
    }

    // The play area in world units, centred on the origin.
    protected void SetOrientation(ScreenOrientation orientation)
    {
        Screen.orientation = orientation;
        // Portrait gives a half-size of 540×960, so min is (-540,-960) and max is (540,960); any
        // other orientation uses 960×540.
        Vector2 half = orientation == ScreenOrientation.Portrait ? new Vector2(540, 960) : new Vector2(960, 540);
        mapSize = new MapSize { min = half * -1, max = half };
    }

    public MapSize GetMapSize()
    {
        return mapSize;
    }

    public void SetMapSize(MapSize size)
    {
        mapSize = size;
    }

    protected void CheckTutorial()
    {
        tutorial = FindObjectOfType<TutorialController>();
        // A finished tutorial is hidden, which makes TutorialActive false; with no tutorial in the
        // scene it is false too.
        if (tutorial != null && tutorial.IsDone())
        {
            tutorial.gameObject.SetActive(false);
        }
    }

    public bool TutorialActive()
    {
        return tutorial != null && tutorial.gameObject.activeInHierarchy;
    }

    protected void ActivateTrophies()
    {
        AbstractTrophyActivator trophyActivator = GetComponent<AbstractTrophyActivator>();
        if (trophyActivator != null)
        {
            trophyActivator.ActivateTrophies();
        }
    }

    protected void InitCountdown()
    {
        // Subscribed before the countdown starts; CountdownOver unsubscribes, so calling this
        // again adds one handler, not two.
        countdownText.countDownOver += CountdownOver;
        countdownText.StartCountdown();
    }

    protected virtual void CountdownOver()
    {
        countdownText.countDownOver -= CountdownOver;
    }

    public bool IsPaused()
    {
        return paused;
    }

    public void AddPauseable(IPauseable pauseable)
    {
        pauseables.Add(pauseable);
    }

    // The games wait in their own way before they resume, so they pass false.
    public void Resume(bool showCountdown)
    {
        paused = false;
        pauseables.ForEach(pauseable => pauseable.Resume());
    }

    public virtual void Lost()
    {
        paused = true;
        pauseables.ForEach(pauseable => pauseable.Pause());
        DoAchievementCalls();
        // The score comes from the first MonoBehaviour implementing IPlayerScore; without one,
        // only "Game over" is logged.
        IPlayerScore score = FindObjectsOfType<MonoBehaviour>().OfType<IPlayerScore>().FirstOrDefault();
        Debug.Log(score == null ? "Game over" : "Game over. Score: " + score.GetScore() + ", tickets: " + score.GetTickets());
    }

    public abstract void ContinueAfterAd();

    public virtual void DoAchievementCalls()
    {
    }
}
