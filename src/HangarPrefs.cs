using UnityEngine;

public static class HangarPrefs
{
    //Характеристика дрона, купленная в ангаре
    public static float GetValue(PlayerInfo.Param param)
    {
        return PlayerPrefs.GetFloat("Hangar" + param);
    }
}
