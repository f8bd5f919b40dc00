/*
 * Gives access to PlayerPrefs for the activity index and cash through one shared instance. Awake
 * stores the first instance that wakes and ignores any later ones.
 */
using UnityEngine;

public class SaveManager : MonoBehaviour {
    private static SaveManager _Instance;
	public static SaveManager Instance
    {
        get
        {
            return _Instance;
        }
    }

    void Awake()
    {
        if (!_Instance)
            _Instance = this;
    }
    public int Activity
    {
        get
        {
            return PlayerPrefs.GetInt("Activity");
        }
        set
        {
            PlayerPrefs.SetInt("Activity", value);
        }
    }
    public int Cash
    {
        get
        {
            return PlayerPrefs.GetInt("Cash");
        }
        set
        {
            // Adds to the stored cash rather than replacing it: assigning 20 when 100 is stored
            // saves 120.
            PlayerPrefs.SetInt("Cash", Cash+value);
        }
    }
    public void Init()
    {
    }
}
