/*
 * Collects the bonuses a mission earned. It can total them into the player's saved money and
 * premium, or filter out the ones worth nothing for display.
 */
using System.Collections.Generic;

//Бонусы, заработанные за миссию
public class Bonuses
{
    public class Bonus
    {
        public string name;
        public int money;
        public int premium;
    }

    public int result;
    public int resultPremium;

    private List<Bonus> bonuses = new List<Bonus>();
    private List<Bonus> activeBonuses = new List<Bonus>();

    public void Add(string name, int money, int premium = 0)
    {
        bonuses.Add(new Bonus { name = name, money = money, premium = premium });
    }

    //Складываем бонусы и начисляем их игроку
    public void AddBonuses()
    {
        // The totals restart from zero on each call, but PlayerInfo.Add adds them again, so a
        // second call credits the player twice. With 200, and 100 plus 1 premium, result is 300
        // and resultPremium is 1.
        result = 0;
        resultPremium = 0;
        foreach (Bonus bonus in bonuses)
        {
            result += bonus.money;
            resultPremium += bonus.premium;
        }

        PlayerInfo.Add(PlayerInfo.Param.Money, result);
        PlayerInfo.Add(PlayerInfo.Param.PremiumMoney, resultPremium);
    }

    //Показываем только те бонусы, что игрок заработал
    public void SetUserBonuses()
    {
        activeBonuses = bonuses.FindAll(bonus => bonus.money > 0 || bonus.premium > 0);
    }

    public List<Bonus> GetActiveBonuses()
    {
        return activeBonuses;
    }
}
