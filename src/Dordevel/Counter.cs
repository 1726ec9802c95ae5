/*
 * Eases a displayed number toward its target each frame and formats it into the Text on the same
 * object.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Dordevel
{
    public class Counter : MonoBehaviour
    {
        public float number;

        private float shown;
        private Func<float, string> formatter;

        /// <summary>
        /// Call this before ForceSetNumber or the first Update, because a null formatter makes both
        /// of them throw.
        /// </summary>
        public void SetFormatter(Func<float, string> formatter)
        {
            this.formatter = formatter;
        }

        public void ForceSetNumber(float number)
        {
            this.number = number;
            shown = number;
            GetComponent<Text>().text = formatter(shown);
        }

        //Каждый кадр подводим показанное число к нужному
        void Update()
        {
            // The gap is halved each frame and snaps shut once it drops below 1. From 0 toward 100
            // this shows 50, 75, 87.5 and so on up to 99.2, then 100 on the seventh frame.
            shown += (number - shown) / 2;
            if (Mathf.Abs(number - shown) < 1)
            {
                shown = number;
            }
            GetComponent<Text>().text = formatter(shown);
        }
    }
}
