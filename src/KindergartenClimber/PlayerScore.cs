/*
 * Running total of stars collected in the climber, summed from each AddBoost amount.
 */
using UnityEngine;

namespace KindergartenClimber {
    public class PlayerScore : MonoBehaviour
    {
        public RectTransform starContainer;

        private int totalBoost;

        public void AddBoost(int amount)
        {
            totalBoost += amount;
        }

        public int GetTotalBoost()
        {
            return totalBoost;
        }
    }
}
