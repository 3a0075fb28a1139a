/*
 * Chooses which collectible index a spawn point uses from one roll of 0 to 99. Rolls under 70 give
 * 0. Rolls 70 to 79 give 1 when trophy 2 is active. Rolls under 90 give 2 when trophy 3 is active,
 * and everything else gives -1. A power-up whose time since use is 20 or less triggers a fresh
 * roll instead.
 */
using UnityEngine;

namespace SkySwimmer {
    public class RandomCollectible : RandomSpawn {
        private TrophyActivator trophy;

        private void OnEnable()
        {
            trophy = GameManager.instance.GetComponent<TrophyActivator>();
        }

        public override int GetSpawn()
        {
            int random = Random.Range(0, 100);

            // Each reroll returns 0 with 70% odds, so the recursion ends quickly.
            if (random < 70)
            {
                return 0;
            }

            if(trophy.trophy2Active)
            {
                if (random < 80)
                {
                    if (trophy.timeSinceUseTrophy2 <= 20)
                    {
                        return GetSpawn();
                    }

                    return 1;
                }
            }

            // If trophy 2 is inactive, rolls 70 to 79 reach this check too. With only trophy 3
            // active, a roll of 75 returns 2.
            if(trophy.trophy3Active)
            {
                if (random < 90)
                {
                    if (trophy.timeSinceUseTrophy3 <= 20)
                    {
                        return GetSpawn();
                    }

                    return 2;
                }
            }
            
            return -1;
        }

        public override Color GetGizmoColor()
        {
            return Color.yellow;
        }
    }

}
