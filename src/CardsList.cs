/*
 * Tracks which cards of 2 sets with 3 cards each are opened. Each card is a PlayerPrefs int keyed
 * Card{set}_{card}, where 1 means opened, and the class hands out a random closed card, its sprite
 * and its localized name.
 */
using UnityEngine;
using System.Collections.Generic;
using Random = UnityEngine.Random;

//Коллекция карточек: наборы с 1, карточки в наборе с 0
public static class CardsList
{
    private const int SETS = 2;
    private const int CARDS_IN_SET = 3;

    /// <summary>
    /// Callers pass the set minus one, so card (1, 2) loads Cards/0_2 and uses the name key
    /// card_0_2.
    /// </summary>
    public static Sprite GetCardSprite(int set, int card)
    {
        return Resources.Load<Sprite>("Cards/" + set + "_" + card);
    }

    public static string GetCardName(int set, int card)
    {
        return Localizator.s("card_" + set + "_" + card);
    }

    public static bool IsAllCardOpened()
    {
        return GetClosedCards().Count == 0;
    }

    public static void OpenCard(KeyValuePair<int, int> card)
    {
        PlayerPrefs.SetInt("Card" + card.Key + "_" + card.Value, 1);
    }

    public static KeyValuePair<int, int> GetRandomClosedCard()
    {
        List<KeyValuePair<int, int>> closed = GetClosedCards();
        // Range's upper bound is exclusive, so every closed card can be picked. With no closed
        // card the list is empty and indexing it throws ArgumentOutOfRangeException, so check
        // IsAllCardOpened first.
        return closed[Random.Range(0, closed.Count)];
    }

    private static List<KeyValuePair<int, int>> GetClosedCards()
    {
        List<KeyValuePair<int, int>> closed = new List<KeyValuePair<int, int>>();
        for (int set = 1; set <= SETS; set++)
        {
            for (int card = 0; card < CARDS_IN_SET; card++)
            {
                if (PlayerPrefs.GetInt("Card" + set + "_" + card) == 0)
                {
                    closed.Add(new KeyValuePair<int, int>(set, card));
                }
            }
        }
        return closed;
    }
}
