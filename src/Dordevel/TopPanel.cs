/*
 * Shows the top bar with money, premium currency and fuel, fading it in and out through a
 * CanvasGroup. Show finds or loads the single instance, starts the fade-in and fits both currency
 * counters with a compact number formatter. It then fills all three values from PlayerInfo and
 * HangarPrefs. CountMoney and CountPremium change the counters later and assume the instance is
 * already set. The fades are coroutines started by name so that each one can stop the other.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using Dordevel;
using Random = UnityEngine.Random;

//Верхняя панелька с деньгами и фьюлом
//Когда есть фьюл - есть анимация гринда и трат денегзапуска миссии
//Если деньги потрачены - анимация этого же

namespace Dordevel
{
    public class TopPanel : MonoBehaviour
    {
        private static TopPanel instance = null;
        
        public Text money;
        public Text wings;
        public Text fuel;

        private CanvasGroup myCanvasGroup;

        /// <summary>
        /// Change in alpha per frame: fading in from 0 takes 25 frames, and fading out from 1 takes
        /// about 17.
        /// </summary>
        private const float _SHOWSPEED = 0.04f;
        private const float _HIDESPEED = 0.06f;
        /// <summary>
        /// Created once and reused by both fade loops.
        /// </summary>
        private readonly WaitForEndOfFrame _animationDelay = new WaitForEndOfFrame();
        
        
        void Awake()
        {
            GenerateTopPanel();

            myCanvasGroup = GetComponent<CanvasGroup>();
            if (myCanvasGroup == null)
            {
                gameObject.AddComponent<CanvasGroup>();
                myCanvasGroup = GetComponent<CanvasGroup>();
            }

            // Starts invisible so that the first Show fades in from zero.
            myCanvasGroup.alpha = 0;
            StopAllCoroutines();
            
            Hide();
        }

        public static void Show(float time)
        {
            Show();
        
            // Cancelling first restarts the timer, so a repeated timed Show keeps the panel up for
            // the whole new time.
            instance.CancelInvoke("Close");
            instance.Invoke("Close", time);
        }
        public static void Show()
        {
            GenerateTopPanel();
            instance.ShowAnimation();

            // Values of 1000 or more print in thousands with one decimal: for 12345, val/100
            // rounds to 123, which prints as 12.3K; smaller values print rounded.
            instance.money.GetOrAddComponent<Counter>().SetFormatter(val =>
                (val >= 1000) ? (Mathf.Round(val / 100) / 10).ToString("0.0") + "K" : Mathf.Round(val).ToString());

            instance.wings.GetOrAddComponent<Counter>().SetFormatter(val =>
                (val >= 1000) ? (Mathf.Round(val / 100) / 10).ToString("0.0") + "K" : Mathf.Round(val).ToString());
            
            instance.money.GetOrAddComponent<Counter>().ForceSetNumber((int) PlayerInfo.Get(PlayerInfo.Param.Money));
            instance.wings.GetOrAddComponent<Counter>().ForceSetNumber((int) PlayerInfo.Get(PlayerInfo.Param.PremiumMoney));

            // Shown as current fuel over maximum fuel, both cast to int.
            instance.fuel.text = (int) PlayerInfo.Get(PlayerInfo.Param.CurrentFuel) + "/" +
                                 (int) HangarPrefs.GetValue(PlayerInfo.Param.Fuel);
        }

        public void Close()
        {
            Hide();
        }

        public static void Hide()
        {
            if (instance != null)
            {
                instance.HideAnimation();
            }
        }

        //Если окна нет, то ищем его на сцене, и если его нет, то создаём
        public static void GenerateTopPanel()
        {
            if (instance == null)
            {
                instance = FindObjectOfType<TopPanel>();

                if (instance == null)
                {
                    GameObject window = (GameObject) Instantiate(Resources.Load("UI/TopPanel"));
                    instance = window.GetComponent<TopPanel>();
                }
            }
        }

        //На запуск миссии - списываем деньги и начинаем анимацию
        public static void CountMoney(int to, bool add = true)
        {
            // With add, the amount is added to the counter's current number (current 500 and to =
            // -200 give 300); without add, the number is set to the amount.
            instance.money.GetOrAddComponent<Counter>().number = to + (add ? instance.money.GetOrAddComponent<Counter>().number : 0);
        }

        public static void CountPremium(int to, bool add = true)
        {
            instance.wings.GetOrAddComponent<Counter>().number = to + (add ? instance.wings.GetOrAddComponent<Counter>().number : 0);
        }

        public void ShowAnimation()
        {
            gameObject.SetActive(true);
            //Если панелька в режиме анимации исчезновения - отменям и начинаем анимацию появления
            StopCoroutine("HideCoroutine");
            StartCoroutine("ShowCoroutine");
        }

        public void HideAnimation()
        {
            StopCoroutine("ShowCoroutine");
            // Coroutines cannot start on an inactive object, so a panel that is already hidden is
            // left as it is.
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine("HideCoroutine");
            }
        }
        
        private IEnumerator ShowCoroutine()
        {
            while (myCanvasGroup.alpha < 1f)
            {
                myCanvasGroup.alpha += _SHOWSPEED;
                yield return _animationDelay;
            }
        }

        private IEnumerator HideCoroutine()
        {
            while (myCanvasGroup.alpha > 0f)
            {
                myCanvasGroup.alpha -= _HIDESPEED;
                yield return _animationDelay;
            }
            // Deactivated only after the fade ends; ShowAnimation reactivates it before fading in.
            gameObject.SetActive(false);
        }
    }
}
