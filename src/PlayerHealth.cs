/*
 * Player lives with a short invulnerability after each hit, timed by the game manager's
 * pause-aware deltaTime. A counted hit raises onTakeDamage, starts blinking, and ends the game
 * through Lost when lives reach zero.
 */
using System;
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
    public int maxLives = 3;
    public int lives;

    [SerializeField]
    private float invulnerableTimeAfterDamage = 1;

    public event EventHandler onTakeDamage;

    private float invulnerableTime;
    private AbstractGameManager gameManager;

    private void Awake()
    {
        lives = maxLives;
        gameManager = FindObjectOfType<AbstractGameManager>();
    }

    private void Update()
    {
        invulnerableTime -= gameManager.deltaTime;
    }

    public void AddHealth(int amount)
    {
        // Capped at maxLives: 2 lives plus 5 gives 3.
        lives = Math.Min(lives + amount, maxLives);
    }

    public void SetInvurnability(float seconds)
    {
        invulnerableTime = seconds;
    }

    public void TakeDamage(int damage)
    {
        // With the default 1 s, a hit at 0 s takes a life, a hit at 0.5 s is ignored, and a hit at
        // 1.2 s counts.
        if (invulnerableTime > 0)
        {
            return;
        }
        lives -= damage;
        onTakeDamage?.Invoke(this, EventArgs.Empty);
        GetComponent<Blinking>().StartBlinking();
        invulnerableTime = invulnerableTimeAfterDamage;
        if (lives <= 0)
        {
            gameManager.Lost();
        }
    }
}
