/*
 * Static store of the keys spent to continue a run. The count lives in GameSettings.health and is
 * persisted in PlayerPrefs under a fixed key. The static constructor loads it, with a default of
 * 4, on first use. Use spends Needed() keys and respawns the player, and Buy adds keys. Both save
 * the count.
 */
using UnityEngine;

public class Keys
{
    private static int keysCount
    {
        get { return GameSettings.health;}
        set { GameSettings.health = value; }
    }
    static Keys()
    {
        Load();
    }

    public static int Count()
    {
        return keysCount;
    }

    private static void Load()
    {
        keysCount = PlayerPrefs.GetInt("HJKLOKJHMK", 4);
    }

    private static void Save()
    {
        PlayerPrefs.SetInt("HJKLOKJHMK", keysCount);
    }

    public static int Needed()
    {
        // One save-me used costs 1, two cost 2, and any other count, 0 included, costs 3.
        int numberOfUsedSaveMe = PlayerManager.instance.number_of_saveMeUsed;
        int keys = 0;
        if (numberOfUsedSaveMe == 1)
        {
            keys = 1;
        }
        else if (numberOfUsedSaveMe == 2)
        {
            keys = 2;
        }
        else
        {
            keys = 3;
        }
        return keys;
    }

    public static int Use()
    {
        int keysNeeded = Needed();
        // Returns -1 with nothing spent when short. Example: 2 keys against 3 needed.
        if (keysNeeded > keysCount)
            return -1;
        else
        {
            keysCount -= keysNeeded;
        }
        // Respawn runs before the new count is saved.
        PlayerManager.instance.Respawn();
        Save();

        return keysCount;
    }

    /// <summary>
    /// Defaults to 25 keys, marks the user as paid, saves both stores and always returns 1.
    /// </summary>
    public static int Buy(int count = 25)
    {
        keysCount += count;
        GameSettings.IsPaidUser = true;
        Save();
        GameSettings.Save();
        return 1;
    }
}
