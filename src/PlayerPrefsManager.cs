using UnityEngine;

public class PlayerPrefsManager {
    // The saved cash, under SaveManager.Cash's key, with a plain setter.
    public static int CashPref
    {
        get
        {
            return PlayerPrefs.GetInt("Cash");
        }
        set
        {
            PlayerPrefs.SetInt("Cash", value);
        }
    }
}
