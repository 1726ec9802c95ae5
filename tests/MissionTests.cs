/*
 * Exercises the mission result screens: the summary, one bonus window per press of Next, the cards
 * window, the video bonus and the fail screen. CompleteMission activates scene.missionComplete
 * after setting the balance and the bonuses, so the screen builds its windows from them.
 * FinishResults walks through every window to the result panel. Windows are found among the
 * children of screen.panel, either by name or by being active.
 */
using System.Collections.Generic;
using System.Linq;
using Dordevel;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests : SceneTest
{
    [Fact]
    public void MissionCompleteShowsSummaryEachWindowCopiedCardsWindowAndResults()
    {
        MissionCompleteController screen = CompleteMission();
        // 300 is the sum of the 200 and 100 money bonuses, and 1 is the premium bonus; each
        // appears after its current balance.
        Assert.Equal("1500+<color=green>300</color>", screen.summaryMoney.text);
        Assert.Equal("0+<color=green>1</color>", screen.summaryPremium.text);

        PlayerLoop.Run(2.1f);
        // After 2.1 seconds only the first window is active, and the zero accuracy bonus gets no
        // window before the cards window.
        Assert.Equal(new[] { "Mission complete +200" }, ShownWindows(screen));
        Next(screen);
        Assert.Equal(new[] { "Targets destroyed +100 +1" }, ShownWindows(screen));
        Next(screen);
        MissionCompleteWindow cards = Window(screen, "ResultCards(Clone)");
        Assert.True(cards.gameObject.activeSelf);
        // The cards window is a copy placed under the panel, while the screenCards original stays
        // inactive under the screen itself.
        Assert.Equal(screen.panel.transform, cards.transform.parent);
        Assert.False(screen.screenCards.activeSelf);
        Assert.Equal(screen.transform, screen.screenCards.transform.parent);

        Next(screen);
        PlayerLoop.Run(1.1f);
        // Each result shows the earned sum and its double: 300 and 600 money, and 1 and 2 premium.
        Assert.Equal(new[] { "300", "600", "1", "2" }, new[] { screen.resultMoney[0].text, screen.resultMoney[1].text, screen.resultPremium[0].text, screen.resultPremium[1].text });
        // The result window must have reached the origin of its parent within 1.1 seconds.
        Assert.True(screen.resultWindow.localPosition == Vector3.zero);
    }

    [Fact]
    public void NoCardsWindowInTutorialOrOnceEveryCardIsOpen()
    {
        WorldManager.isTutorial = true;
        Assert.Null(Window(CompleteMission(), "ResultCards(Clone)"));

        WorldManager.isTutorial = false;
        // The screen is switched off before the cards open and on again after, so its windows are
        // built anew from the new card state.
        scene.missionComplete.gameObject.SetActive(false);
        for (int set = 1; set <= 2; set++)
        {
            for (int card = 0; card < 3; card++)
            {
                CardsList.OpenCard(new KeyValuePair<int, int>(set, card));
            }
        }
        scene.missionComplete.gameObject.SetActive(true);
        Assert.Null(Window(scene.missionComplete, "ResultCards(Clone)"));
        // With all six cards of sets 1 and 2 open, the cards window is missing while a bonus
        // window is still made.
        Assert.NotNull(Window(scene.missionComplete, "BonusWindow(Clone)"));
    }

    [Fact]
    public void RevealedCardIsOpenedAndShownInNewCardWindow()
    {
        // Five of the six cards are opened, which leaves set 2, card 2 as the only closed one.
        foreach (var card in new[] { (1, 0), (1, 1), (1, 2), (2, 0), (2, 1) })
        {
            CardsList.OpenCard(new KeyValuePair<int, int>(card.Item1, card.Item2));
        }
        MissionCompleteController screen = CompleteMission();
        PlayerLoop.Run(2.1f);
        Next(screen);
        Next(screen);

        Window(screen, "ResultCards(Clone)").OnCardClicked(1);
        Assert.True(CardsList.IsAllCardOpened());
        // The revealed card shows sprite 1_2 for set 2, card 2, using the set number less one,
        // just as the GetCardName call in the next test does.
        Assert.Equal("1_2", Window(screen, "ResultCards(Clone)").cards[1].sprite.name);
        Assert.True(scene.newCardWindow.gameObject.activeSelf);
        Assert.Equal("Harbour", scene.newCardWindow.CardName.text);
    }

    [Fact]
    public void CardFoundInMissionPausesGameUntilWindowCloses()
    {
        KeyValuePair<int, int> card = CardsWindow.CreateCard();

        Assert.True(scene.newCardWindow.gameObject.activeSelf);
        Assert.Equal(CardsList.GetCardName(card.Key - 1, card.Value), scene.newCardWindow.CardName.text);
        Assert.Equal(0, Time.timeScale);
        PlayerLoop.Run(1);
        // With timeScale 0 the stub's deltaTime and Time.now stand still, yet the card image turns
        // to between 340 and 355 degrees, so its animation cannot rest on scaled time.
        Assert.InRange(scene.newCardWindow.CardImage.transform.localEulerAngles.y, 340, 355);

        scene.newCardWindow.Hide();
        Assert.Equal(1, Time.timeScale);
        Assert.False(scene.newCardWindow.gameObject.activeSelf);
    }

    [Fact]
    public void VideoBonusCreditsDoubledResultAndPanelEndsAtItsPlace()
    {
        // Without this call GetBonus shows the video-not-ready popup instead, as the next test
        // checks.
        DordevelLocator.getPlugin();
        MissionCompleteController screen = FinishResults();

        screen.GetBonus();
        PlayerLoop.Run(1);
        // 2100 is 1500 plus the doubled 600, and premium 2 is the doubled 1.
        Assert.Equal((2100f, 2f), (PlayerInfo.Get(PlayerInfo.Param.Money), PlayerInfo.Get(PlayerInfo.Param.PremiumMoney)));
        Assert.True(screen.withBonusPanel.localPosition == Vector3.zero);
        // The unused no-bonus panel ends at (250, -600, 0), while the chosen panel sits at the
        // origin.
        Assert.True(screen.noBonusPanel.localPosition == new Vector3(250, -600, 0));
        Assert.Equal("Return to hangar", screen.ResultPanelButtonsText[1].text);
        Assert.False(screen.ResultPanelButtonsTextIcon[1].activeSelf);
    }

    [Fact]
    public void VideoNotReadyShowsPopupThatOkClosesAndCreditsNothing()
    {
        MissionCompleteController screen = FinishResults();

        screen.GetBonus();
        Assert.True(Popup.IsVisible());
        Assert.Equal(Localizator.s("video_not_ready"), scene.popup.text.text);
        Assert.Equal("OK", scene.popup.button1.label.text);
        // 1800, the balance with the 300 earned once, shows that FinishResults already credited
        // the plain result and that the failed video added nothing.
        Assert.Equal(1800, PlayerInfo.Get(PlayerInfo.Param.Money));

        scene.popup.ButtonClick(1);
        Assert.False(Popup.IsVisible());
    }

    [Fact]
    public void NoBonusKeepsResultAndSecondPressReturnsToHangar()
    {
        MissionCompleteController screen = FinishResults();

        screen.NoBonus();
        PlayerLoop.Run(1);
        Assert.Equal(1800, PlayerInfo.Get(PlayerInfo.Param.Money));
        Assert.True(screen.noBonusPanel.localPosition == Vector3.zero);
        Assert.Equal("Return to hangar", screen.ResultPanelButtonsText[0].text);

        // After NoBonus the same button loads the Hangar scene, which destroys every object in the
        // stub, so WorldManager.instance then reads as null.
        Assert.Contains("scene: Hangar", Output(screen.GetBonus));
        Assert.True(WorldManager.instance == null);
    }

    [Fact]
    public void FailScreenVideoButtonFollowsVideoReadiness()
    {
        scene.missionFail.gameObject.SetActive(true);
        PlayerLoop.Run(0.1f);
        Assert.False(scene.missionFail.showVideoButton.activeSelf);

        PlayerLoop.Run(2);
        Assert.True(scene.missionFail.showVideoButton.activeSelf);
    }

    //Баланс 1500, бонусы 200, 100 и 1 премиум, и один незаработанный
    private MissionCompleteController CompleteMission()
    {
        PlayerPrefs.SetFloat("Money", 1500);
        WorldManager.instance.bonuses.Add("bonus_mission", 200);
        WorldManager.instance.bonuses.Add("bonus_targets", 100, 1);
        WorldManager.instance.bonuses.Add("bonus_accuracy", 0);
        scene.missionComplete.gameObject.SetActive(true);
        return scene.missionComplete;
    }

    private MissionCompleteController FinishResults()
    {
        MissionCompleteController screen = CompleteMission();
        // The 2.1 seconds show the first window, the three Next presses pass both bonus windows
        // and the cards window, and the 1.1 seconds let the result panel settle.
        PlayerLoop.Run(2.1f);
        Next(screen);
        Next(screen);
        Next(screen);
        PlayerLoop.Run(1.1f);
        return screen;
    }

    private static void Next(MissionCompleteController screen)
    {
        // The second of frames lets the current window's timed steps finish before the press.
        PlayerLoop.Run(1);
        screen.OnNextClicked();
    }

    private static string[] ShownWindows(MissionCompleteController screen)
    {
        // Title and value are joined by a space, giving strings such as "Mission complete +200".
        return screen.panel.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf)
            .Select(t => t.GetComponent<MissionCompleteWindow>()).Select(w => w.title.text + " " + w.value.text).ToArray();
    }

    private static MissionCompleteWindow Window(MissionCompleteController screen, string name)
    {
        // Gives null when no child of the panel has that name.
        return screen.panel.transform.Cast<Transform>().Where(t => t.name == name).Select(t => t.GetComponent<MissionCompleteWindow>()).FirstOrDefault();
    }
}
