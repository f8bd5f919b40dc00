/*
 * Clears all saved preferences and keeps the screen awake. After five seconds it loads MainMenu
 * through Invoke, which finds loadingMain by its name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Splash : MonoBehaviour
{
    void Start()
    {
        PlayerPrefs.DeleteAll();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Invoke("loadingMain", 5f);
    }
    void loadingMain()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
