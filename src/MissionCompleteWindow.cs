/*
 * Acts either as a bonus window filled from one Bonus, or as the cards window, which opens
 * whichever remembered closed card is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

//Окно одного бонуса или окно с карточками на экране завершения миссии
public class MissionCompleteWindow : MonoBehaviour
{
    public Text title;
    public Text value;
    public Image[] cards;

    private KeyValuePair<int, int>[] closedCards;

    public void Init(Bonuses.Bonus bonus)
    {
        title.text = Localizator.s(bonus.name);
        // Premium is appended only when it is positive: money 100 with premium 1 gives +100 +1,
        // and money 200 alone gives +200.
        value.text = "+" + bonus.money + (bonus.premium > 0 ? " +" + bonus.premium : "");
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Show(params KeyValuePair<int, int>[] cards)
    {
        closedCards = cards;
        Show();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    //Открываем карточку по нажатию
    public void OnCardClicked(int i)
    {
        // closedCards is null until Show(cards) runs, and i must be a valid index in both
        // closedCards and cards.
        CardsList.OpenCard(closedCards[i]);
        cards[i].sprite = CardsList.GetCardSprite(closedCards[i].Key - 1, closedCards[i].Value);
        NewCardWindow.Show(closedCards[i]);
    }
}
