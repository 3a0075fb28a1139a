/*
 * After SetTouchToStart, the coroutine first waits for a frame with at least one touch, so that
 * call must come before StartCountdown. The text is cleared and countDownOver raised before the
 * object destroys itself, unless DoNotDestroy was called by then.
 */
using System;
using System.Collections;
using TMPro;
using UnityEngine;

namespace UIFramework
{
    // Shows 3, 2, 1 in real time, as the game may be paused, then raises countDownOver.
    public class CountdownText : MonoBehaviour
    {
        public event Action countDownOver;

        private bool doNotDestroy;
        private bool touchToStart;

        public void DoNotDestroy()
        {
            doNotDestroy = true;
        }

        public void SetTouchToStart()
        {
            touchToStart = true;
        }

        public void StartCountdown()
        {
            StartCoroutine(Countdown());
        }

        private IEnumerator Countdown()
        {
            TMP_Text text = GetComponent<TMP_Text>();
            while (touchToStart)
            {
                // The flag is its own loop state, so it ends false and a later countdown won't
                // wait again unless SetTouchToStart is repeated.
                touchToStart = Input.touchCount == 0;
                yield return null;
            }
            for (int second = 3; second > 0; second--)
            {
                text.text = second.ToString();
                yield return new WaitForSecondsRealtime(1);
            }
            text.text = "";
            countDownOver?.Invoke();
            if (!doNotDestroy)
            {
                Destroy(gameObject);
            }
        }
    }
}
