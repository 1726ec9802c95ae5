/*
 * Runs the mission-complete screen. On enable it applies the mission bonuses, writes the money and
 * premium totals, and builds one window per active bonus, plus an optional card-reward window.
 * After the title animation, ShowWindow steps through those windows, one per Next press. When they
 * run out, ShowFinalWindow fills the result texts, slides the bonus panel away and slides the
 * result window in. There the player picks the rewarded-video bonus or no bonus; the first pick
 * swaps the panels and sets rewardGained, and any later press on either button goes to the hangar.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using Dordevel;
using UnityEngine.UI;

//Упарвление экраном завершения миссии

public class MissionCompleteController : MonoBehaviour {
    public Animator missionCompleteText;

    public GameObject screenTpl;
    public GameObject panel;

    public GameObject finalScreen;
    public GameObject nextButton;

    public GameObject screenCards;

    public Text summaryMoney;
    public Text summaryPremium;

    public GameObject premiumIcon;

    public Vector3 anchoredPosition;

    public Transform resultWindow;

    public Transform withBonusPanel;
    public Transform noBonusPanel;

    public Text[] resultMoney;
    public Text[] resultPremium;
    public Text[] ResultPanelButtonsText;
    public GameObject[] ResultPanelButtonsTextIcon;

    /// <summary>
    /// Index of the next window ShowWindow will show; after a show it is one past the window on
    /// screen.
    /// </summary>
    private int curScreen;
    private List<MissionCompleteWindow> screens = new List<MissionCompleteWindow>();

    /// <summary>
    /// Off-screen local position taken from the result window's starting position; panels slide
    /// here to hide.
    /// </summary>
    private Vector3 _hidePosition;
    /// <summary>
    /// Extra rewards for watching a video, computed in ShowFinalWindow.
    /// </summary>
    private float videoBonusMoney;
    private float videoBonusPremium;

    private bool rewardGained;

	// Use this for initialization
    void OnEnable()
    {
        // Captured before anything moves the result window.
        _hidePosition = resultWindow.localPosition;

        if (WorldManager.instance != null && WorldManager.instance.bonuses != null)
        {
            finalScreen.SetActive(false);


            WorldManager.instance.bonuses.AddBonuses();

            // The summary prints PlayerInfo money minus the bonus, then the bonus in green; for
            // example, money 1500 with a result of 300 prints 1200+300.
            summaryMoney.text = (int)(PlayerInfo.Get(PlayerInfo.Param.Money) - WorldManager.instance.bonuses.result) + "+<color=green>" + WorldManager.instance.bonuses.result + "</color>";


            // The premium line and icon appear only when the premium bonus is positive.
            if (WorldManager.instance.bonuses.resultPremium > 0)
            {
                summaryPremium.text = (int)(PlayerInfo.Get(PlayerInfo.Param.PremiumMoney) - WorldManager.instance.bonuses.resultPremium) + "+<color=green>" + WorldManager.instance.bonuses.resultPremium + "</color>";
                summaryPremium.gameObject.SetActive(true);

                premiumIcon.SetActive(true);
            }
            else
            {
                summaryPremium.gameObject.SetActive(false);

                premiumIcon.SetActive(false);
            }
            
            
            WorldManager.instance.bonuses.SetUserBonuses();


            curScreen = 0;

            // Windows from an earlier enable are destroyed so that enabling again does not pile up
            // duplicates.
            foreach (var window in screens)
            {
                Destroy(window.gameObject);
            }
            screens.Clear();

            foreach (var bonus in WorldManager.instance.bonuses.GetActiveBonuses())
            {
                GameObject screen = Instantiate(screenTpl);
                screen.transform.SetParent(panel.transform);
                screen.GetComponent<RectTransform>().anchoredPosition = anchoredPosition;
                screen.GetComponent<RectTransform>().localScale = Vector2.one;
                
                // Created inactive; ShowWindow reveals them one at a time.
                screen.SetActive(false);
                screen.GetComponent<MissionCompleteWindow>().Init(bonus);
                
                screens.Add(screen.GetComponent<MissionCompleteWindow>());
            }

            // The card window is added last, and only outside the tutorial while unopened cards
            // remain.
            if (!WorldManager.isTutorial && !CardsList.IsAllCardOpened())
            {
                GameObject screen = Instantiate(screenCards);
                screen.transform.SetParent(panel.transform);
                screen.GetComponent<RectTransform>().anchoredPosition = anchoredPosition;
                screen.GetComponent<RectTransform>().localScale = Vector2.one;
                
                screen.SetActive(false);
                
                screens.Add(screen.GetComponent<MissionCompleteWindow>());
            }
            

            
            
            nextButton.SetActive(false);
            missionCompleteText.gameObject.SetActive(true);
            missionCompleteText.Play("MissionCompleteText");
            
            
            // Stopping it by name first leaves only one pending start of the window sequence.
            StopCoroutine("AfterMissionCompleteText");
            StartCoroutine("AfterMissionCompleteText");
        }
    }

    //Кнопка "следующий бонус"
    public void OnNextClicked()
    {
        nextButton.SetActive(false);

        // curScreen has already moved past the window on screen, so subtracting one hides that
        // window; a ShowWindow run must come first.
        screens[curScreen - 1].Hide();
        StopCoroutine("ShowWindow");
        StartCoroutine("ShowWindow");
		SoundManager.Play ("click");
	}

    //Кнопка "получить бонус за просмотр рекламы"
    public void GetBonus()
    {
        if (rewardGained)
        {
            GoHangar();
            return;
        }
        
		SoundManager.Play ("click");

        // Without a loaded video the player is told it is not ready, and nothing else changes.
        if (DordevelLocator.getPlugin().IsRewardedVideoLoaded)
        {
            DordevelLocator.getPlugin().ShowRewardedVideoAd(
                    Result =>
                    {
                        if (Result)
                        {
                            // Runs only after a successful view; the extra amounts are the ones
                            // ShowFinalWindow computed.
                            PlayerInfo.Add(PlayerInfo.Param.Money, videoBonusMoney);
                            PlayerInfo.Add(PlayerInfo.Param.PremiumMoney, videoBonusPremium);

                            // Slides the no-bonus panel to the hidden y and the bonus panel to the
                            // centre, then relabels the second button.
                            StartCoroutine(ShowHideMove(noBonusPanel, new Vector3(noBonusPanel.localPosition.x, _hidePosition.y, noBonusPanel.localPosition.z)));
                            StartCoroutine(ShowHideMove(withBonusPanel,Vector3.zero));
                            ResultPanelButtonsText[1].text = Localizator.s("return_hangar");
                            ResultPanelButtonsTextIcon[1].SetActive(false);

                            rewardGained = true;
                        }
                    });
        }
        else
        {
            VideoAdNotReady.Show();
        }
    }

    //Кнопка "закончить без бонуса"
    public void NoBonus()
    {
        if (rewardGained)
        {
            GoHangar();
            return;
        }
        
		SoundManager.Play ("click");

        // Mirrors the video path, with the panels swapped and the first button relabelled.
        StartCoroutine(ShowHideMove(withBonusPanel, new Vector3(withBonusPanel.localPosition.x, _hidePosition.y, withBonusPanel.localPosition.z)));
        StartCoroutine(ShowHideMove(noBonusPanel, Vector3.zero));
        ResultPanelButtonsText[0].text = Localizator.s("return_hangar");
        ResultPanelButtonsTextIcon[0].SetActive(false);

        rewardGained = true;
    }
    
    public void GoHangar()
    {
		SoundManager.Play ("click");
        WorldManager.instance.GoHangar();
    }

    /// <summary>
    /// Moves the target 20 units per fixed step toward targetPosition, snaps it there once it is
    /// within 20 units (400 squared), then calls onEnd.
    /// </summary>
    private IEnumerator ShowHideMove(Transform target, Vector3 targetPosition, Action onEnd = null)
    {
        float sqrSpeed = 400f;
        
        WaitForFixedUpdate _animationDelay = new WaitForFixedUpdate();
        
        while (target.localPosition != targetPosition)
        {
            Vector3 speedVector = targetPosition - target.localPosition;
            if (speedVector.sqrMagnitude > sqrSpeed)
            {
                // The remaining vector is scaled to length 20 each step; a target 50 units away is
                // 30 away after one step and 10 after the next, and snaps on the third.
                speedVector *= 20 / speedVector.magnitude;
                target.localPosition += speedVector;
            }
            else
            {
                target.localPosition = targetPosition;
            }
            
            yield return _animationDelay;
        }

        if (onEnd != null)
        {
            onEnd();
        }
    }

    private IEnumerator AfterMissionCompleteText()
    {
        yield return new WaitForSeconds(2);
        // Restarted by name so that an earlier run cannot show windows twice.
        StopCoroutine("ShowWindow");
        StartCoroutine("ShowWindow");
    }

    //Показываем следующее окно в списке
    private IEnumerator ShowWindow()
    {
        nextButton.SetActive(false);

        if (curScreen < screens.Count)
        {
            // The card window is identified by its object name and receives three cards that are
            // created without being shown.
            if (screens[curScreen].name.Contains("ResultCards"))
            {
                screens[curScreen].Show(
                    CardsWindow.CreateCard(isShow: false, printOnGUI: true),
                    CardsWindow.CreateCard(isShow: false, printOnGUI: true),
                    CardsWindow.CreateCard(isShow: false, printOnGUI: true));                
            }
            else
            {
                screens[curScreen].Show();
            }
            
            curScreen++;

            // The Next button appears one second after each window.
            yield return new WaitForSeconds(1);

            nextButton.SetActive(true);
        }
        else
        {
            // Once every window has been shown, the final summary takes over.
            StopCoroutine("ShowFinalWindow");
            StartCoroutine("ShowFinalWindow");
            yield return null;
        }
    }

    //Показываем итоги
    private IEnumerator ShowFinalWindow()
    {
        //Показываем все бонусы
		resultMoney[0].text = WorldManager.instance.bonuses.result.ToString();
        // The video bonus equals the earned bonus, so the with-video total doubles it: 300 earned
        // shows 600.
        videoBonusMoney = WorldManager.instance.bonuses.result;
        resultMoney[1].text = (WorldManager.instance.bonuses.result + videoBonusMoney).ToString();
		resultPremium[0].text = WorldManager.instance.bonuses.resultPremium.ToString();
        videoBonusPremium = WorldManager.instance.bonuses.resultPremium;
        // The video premium is at least 1, so a mission with no premium still offers 1.
        if (videoBonusPremium < 1)
        {
            videoBonusPremium = 1;
        }
        resultPremium[1].text = (WorldManager.instance.bonuses.resultPremium + videoBonusPremium).ToString();

        //Прячем экран с итоговыми бонусами
        StartCoroutine(ShowHideMove(panel.transform, _hidePosition, () =>
        {
            //Показываем экран с кнпоками получить бонус
            StartCoroutine(ShowHideMove(resultWindow, Vector3.zero));
        }));
        
        yield return null;
    }

}
