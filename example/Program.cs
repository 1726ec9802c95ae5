/*
 * Drives one mission session from the console. It seeds the saved balances, builds the scene, then
 * steps through the start window, top panel, radar, target label, card reveal, failure screen and
 * mission-complete screen, printing what each one shows. Many steps make a direct call on a scene
 * object and call PlayerLoop.Run before printing UI text or saved values. All steps share the
 * PlayerPrefs store, so money spent or earned earlier is what the later screens read.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Dordevel;

//Пример: одна игровая сессия; хост (Unity) здесь - это PlayerLoop.Run между шагами
public class Program
{
    public static void Main()
    {
        // These keys match the PlayerInfo.Param names, because PlayerInfo reads PlayerPrefs under
        // param.ToString().
        PlayerPrefs.SetFloat("Money", 12345);
        PlayerPrefs.SetFloat("PremiumMoney", 3);
        PlayerPrefs.SetFloat("CurrentFuel", 40);
        // HangarPrefs.GetValue(Param.Fuel) reads this key, since it puts Hangar in front of the
        // enum name.
        PlayerPrefs.SetFloat("HangarFuel", 100);
        Scene scene = new Scene();

        Console.WriteLine("start window: " + Label(scene.startWindow, "button_start_text") + " / " + Label(scene.startWindow, "button_more_text"));

        TopPanel.Show();
        PlayerLoop.Run(0.5f);
        Console.WriteLine("top panel: money " + scene.topPanel.money.text + ", wings " + scene.topPanel.wings.text + ", fuel " + scene.topPanel.fuel.text);
        // This writes only the saved balance, 12345 - 345 = 12000; the next line gives the panel
        // the same change separately.
        PlayerInfo.Add(PlayerInfo.Param.Money, -345);
        TopPanel.CountMoney(-345);
        PlayerLoop.Run(0.5f);
        Console.WriteLine("top panel after the launch: money " + scene.topPanel.money.text);

        //Враг впереди, союзник сбоку, карточка сзади
        Transform friend = new GameObject("Friend").transform;
        friend.localPosition = new Vector3(100, 0, 0);
        Transform card = new GameObject("Card").transform;
        card.localPosition = new Vector3(0, 0, -100);
        scene.radar.AddTarget(scene.target.transform, true);
        scene.radar.AddTarget(friend);
        scene.radar.AddTarget(card, isCard: true);
        PlayerLoop.Run(0.2f);
        // Scene creates the four point templates inactive, so the activeSelf check keeps only the
        // children that are active when the loop runs.
        foreach (Transform icon in scene.radar.transform)
        {
            if (icon.gameObject.activeSelf)
            {
                Console.WriteLine("radar: " + icon.name + " at " + icon.GetComponent<RectTransform>().anchoredPosition);
            }
        }

        scene.targetLabel.Init();
        Console.WriteLine("target label scale: " + scene.targetLabel.transform.localScale);

        // With the default arguments, a random closed card is saved as opened and passed to
        // NewCardWindow.Show.
        CardsWindow.CreateCard();
        Console.WriteLine("card found: " + scene.newCardWindow.CardName.text + ", time scale " + Time.timeScale);
        PlayerLoop.Run(1);
        scene.newCardWindow.Hide();
        Console.WriteLine("card window closed, time scale " + Time.timeScale);

        scene.missionFail.gameObject.SetActive(true);
        PlayerLoop.Run(0.1f);
        Console.WriteLine("fail screen video button: " + scene.missionFail.showVideoButton.activeSelf);
        PlayerLoop.Run(2);
        Console.WriteLine("fail screen video button after the video loads: " + scene.missionFail.showVideoButton.activeSelf);
        scene.missionFail.gameObject.SetActive(false);

        // bonus_accuracy earns neither money nor premium, so Bonuses.SetUserBonuses drops it. The
        // other two total 300 money and 1 premium in Bonuses.AddBonuses.
        WorldManager.instance.bonuses.Add("bonus_mission", 200);
        WorldManager.instance.bonuses.Add("bonus_targets", 100, 1);
        WorldManager.instance.bonuses.Add("bonus_accuracy", 0);
        MissionCompleteController screen = scene.missionComplete;
        screen.gameObject.SetActive(true);
        Console.WriteLine("mission complete: money " + screen.summaryMoney.text + ", premium " + screen.summaryPremium.text);
        PlayerLoop.Run(3.1f);
        foreach (Transform window in screen.panel.transform)
        {
            if (window.gameObject.activeSelf && window.name.Contains("ResultCards"))
            {
                // OnCardClicked(0) reads the card list that was given to this window's Show, so it
                // works only after the screen has shown the cards window.
                window.GetComponent<MissionCompleteWindow>().OnCardClicked(0);
                Console.WriteLine("card revealed: " + scene.newCardWindow.CardName.text);
                scene.newCardWindow.Hide();
            }
            else if (window.gameObject.activeSelf)
            {
                MissionCompleteWindow bonus = window.GetComponent<MissionCompleteWindow>();
                Console.WriteLine("bonus window: " + bonus.title.text + " " + bonus.value.text);
            }
            screen.OnNextClicked();
            PlayerLoop.Run(1.1f);
        }
        PlayerLoop.Run(1);
        Console.WriteLine("results: money " + screen.resultMoney[0].text + " or " + screen.resultMoney[1].text + " with the video, premium " + screen.resultPremium[0].text + " or " + screen.resultPremium[1].text);
        screen.GetBonus();
        PlayerLoop.Run(1);
        Console.WriteLine("video bonus taken: money " + PlayerInfo.Get(PlayerInfo.Param.Money) + ", premium " + PlayerInfo.Get(PlayerInfo.Param.PremiumMoney) + ", button " + screen.ResultPanelButtonsText[1].text);
        screen.GetBonus();
    }

    /// <summary>
    /// The named descendant must exist under the window and carry a Text. If getChildGameObject
    /// returns null, the GetComponent call throws NullReferenceException.
    /// </summary>
    private static string Label(Component window, string name)
    {
        return SFun.getChildGameObject(window.gameObject, name).GetComponent<Text>().text;
    }
}
