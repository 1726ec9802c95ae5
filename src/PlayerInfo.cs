/*
 * Reads and changes player values saved in PlayerPrefs under the enum name, so Param.Money is
 * stored under Money. A value that was never set reads as 0.
 */
using UnityEngine;

public static class PlayerInfo
{
    public enum Param
    {
        Money,
        PremiumMoney,
        CurrentFuel,
        Fuel
    }

    public static float Get(Param param)
    {
        return PlayerPrefs.GetFloat(param.ToString());
    }

    public static void Add(Param param, float value)
    {
        PlayerPrefs.SetFloat(param.ToString(), Get(param) + value);
    }
}
