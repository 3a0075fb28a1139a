/*
 * Base for a game's trophy effects. ActivateTrophies asks TrophyController for the trophies of the
 * concrete subclass's namespace and runs the matching activation hook for each bought one; by
 * default trophies 2 and 3 set flags and the other hooks do nothing until overridden. Three use
 * timers count up with the manager's deltaTime, so they stop while the game is paused, and each
 * UseTrophy method resets its timer.
 */
using System;
using UnityEngine;

namespace AchievementFramework
{
    // On a game's manager: activates the trophies of its game (its namespace) that are bought.
    public abstract class AbstractTrophyActivator : MonoBehaviour
    {
        public bool trophy2Active;
        public bool trophy3Active;

        public float timeSinceUseTrophy1;
        public float timeSinceUseTrophy2;
        public float timeSinceUseTrophy3;

        protected PlayerCostume playerCostume;

        private AbstractGameManager gameManager;

        protected virtual void Awake()
        {
            playerCostume = FindObjectOfType<PlayerCostume>();
            // Taken from this same object, so the activator must sit beside the game manager;
            // Update reads it each frame.
            gameManager = GetComponent<AbstractGameManager>();
        }

        private void Update()
        {
            timeSinceUseTrophy1 += gameManager.deltaTime;
            timeSinceUseTrophy2 += gameManager.deltaTime;
            timeSinceUseTrophy3 += gameManager.deltaTime;
        }

        public void ActivateTrophies()
        {
            // GetType gives the runtime subclass, so an activator in SkySwimmer reads the
            // "SkySwimmer" trophies.
            Trophy[] trophies = TrophyController.GetAllTrophiesInGame(GetType().Namespace);
            Action[] activations = { ActivateTrophy1, ActivateTrophy2, ActivateTrophy3, ActivateTrophy4, ActivateTrophy5 };
            // Trophy i pairs with hook i+1, so the first five trophies returned are checked.
            for (int i = 0; i < activations.Length; i++)
            {
                if (trophies[i].IsPurchased())
                {
                    activations[i]();
                }
            }
        }

        protected virtual void ActivateTrophy1()
        {
        }

        protected virtual void ActivateTrophy2()
        {
            trophy2Active = true;
        }

        protected virtual void ActivateTrophy3()
        {
            trophy3Active = true;
        }

        protected virtual void ActivateTrophy4()
        {
        }

        protected virtual void ActivateTrophy5()
        {
        }

        public virtual void UseTrophy1()
        {
            timeSinceUseTrophy1 = 0;
        }

        public virtual void UseTrophy2()
        {
            timeSinceUseTrophy2 = 0;
        }

        public virtual void UseTrophy3()
        {
            timeSinceUseTrophy3 = 0;
        }
    }
}
