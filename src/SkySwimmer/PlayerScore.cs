/*
 * Tracks the round's distance score, tickets and close calls. Distance grows by 10 units per
 * second of game time and is shown rounded in scoreText. Each ticket gain pulses the ticket
 * container and updates its TicketText. GetCloseCalls feeds the achievement report in GameManager.
 */
using DG.Tweening;
using TMPro;
using UIFramework;
using UnityEngine;

namespace SkySwimmer {
    public class PlayerScore : MonoBehaviour, IPlayerScore {

        public TMP_Text scoreText;
        public RectTransform ticketContainer;

        /// <summary>
        /// Captured in Start so each pulse returns to the true resting scale rather than to a
        /// mid-tween scale.
        /// </summary>
        private Vector3 originalScaleTicketContainer;

        private float distance;
        private int tickets;
        private int closeCalls;
        
        void Start()
        {
            originalScaleTicketContainer = ticketContainer.transform.localScale;
        }

        private void Update()
        {
            // For example, 30 seconds of game time adds 300 distance.
            distance += 10 * GameManager.instance.deltaTime;
            scoreText.text = "Distance: " + Mathf.RoundToInt(distance);
        }

        public void AddTickets(int amount)
        {
            tickets += amount;
            // Cancelling any running tween means rapid pickups restart the pulse from the enlarged
            // size instead of stacking scales.
            LeanTween.cancel(ticketContainer);
            // The two-argument Vector3 adds 0.25 to x and y only, leaving z unchanged.
            ticketContainer.transform.localScale = originalScaleTicketContainer + new Vector3(0.25f, 0.25f);
            LeanTween.scale(ticketContainer, originalScaleTicketContainer, 0.5f).setEaseOutQuad();
            ticketContainer.GetComponent<TicketText>().SetTickets(tickets);
        }

        public void AddScore(int amount)
        {
            distance += amount;
            // This shows the unrounded float, which the next Update replaces with the rounded
            // value.
            scoreText.text = "Distance: " + distance;
        }

        public void AddCloseCall()
        {
            closeCalls++;
        }

        public int GetScore()
        {
            // The cast truncates, so 12.9 reports as 12.
            return (int)distance;
        }
        public int GetTickets()
        {
            return tickets;
        }

        public int GetCloseCalls()
        {
            return closeCalls;
        }
    }

}
