/*
 * Writes the ticket count into the first TMP_Text found on this object or below it.
 */
using TMPro;
using UnityEngine;

namespace UIFramework
{
    public class TicketText : MonoBehaviour
    {
        public void SetTickets(int tickets)
        {
            GetComponentInChildren<TMP_Text>().text = tickets.ToString();
        }
    }
}
