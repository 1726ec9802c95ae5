/*
 * Picks a random closed card. Unless isShow is false, it also marks the card opened and shows it
 * in the new-card window. The card is returned either way.
 */
using UnityEngine;
using System.Collections.Generic;

public static class CardsWindow
{
    //Выбираем случайную закрытую карточку; isShow - сразу открываем и показываем её
    public static KeyValuePair<int, int> CreateCard(bool isShow = true, bool printOnGUI = false)
    {
        KeyValuePair<int, int> card = CardsList.GetRandomClosedCard();

        if (isShow)
        {
            CardsList.OpenCard(card);
            NewCardWindow.Show(card);
        }

        if (printOnGUI)
        {
            Debug.Log(CardsList.GetCardName(card.Key - 1, card.Value));
        }

        return card;
    }
}
