/*
 * Runs the main menu. On start it restores the music and sound toggles from saved PlayerPrefs,
 * shows the stored cash and logs the screen to GoogleAnalytics. The toggle callbacks save each
 * choice back to PlayerPrefs and set the volume of the AudioSource on the AudioSound object. Play
 * shows the loading panel and loads the next scene asynchronously while filling the progress bar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class MenuManager : MonoBehaviour
{
    public GameObject loading;
    public GameObject settingsPanel;
    public Slider SensitivitSlider;
    public GameObject Environment;
    public Slider sliderBar;
    public TextMeshProUGUI Cash;
    public AudioSource Music;
    public Toggle SoundsToggle;
    public Toggle MusicToggle;
    void Start()
    {
            PlayerPrefs.GetInt("Music", 1);
            PlayerPrefs.GetInt("Sound", 1);
        // Puts time back to normal speed, since PanelControls.StopTime can leave it near zero when
        // returning here.
        Time.timeScale = 1f;     
          Cash.text = PlayerPrefsManager.CashPref.ToString(); 
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            MusicToggle.isOn = false;
            print("Music" + PlayerPrefs.GetInt("Music"));
        }
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            SoundsToggle.isOn = false;
            print("Sound" + PlayerPrefs.GetInt("Sound"));
        } 
        if(PlayerPrefs.GetInt("Music")==1)
        {
            Music.volume = 1f;
            MusicToggle.isOn = true;
        }
        if(PlayerPrefs.GetInt("Sound") == 1)
        {
            SoundsToggle.isOn = true;
        }
        // "Volume" works as a first-run flag: while it reads 0, both toggles are switched on and
        // full volume is applied, then it is stored as 1 so this block is skipped on later starts.
        if (PlayerPrefs.GetInt("Volume") == 0)
        {
            FindObjectOfType<Camera>().GetComponent<AudioListener>().enabled = true;
            FindObjectOfType<AudioSound>().GetComponent<AudioSource>().volume =1f;
            SoundsToggle.isOn = true;
            MusicToggle.isOn = true;
            PlayerPrefs.SetInt("Volume", 1);
           
        }
           GoogleAnalytics.instance.LogScreen("MainMenu");
    }
    public void play()
    {
        // The loading panel is shown before the load starts, so it is visible for the whole load.
        loading.SetActive(true);
        StartCoroutine(loadScene("GunSelection"));
        AddsCalling.Show_Ads();       
    }
    public void SoundOff()
    {
        // The toggle's current state decides the result: on saves 1 and restores full volume, off
        // saves 0 and mutes.
        if (SoundsToggle.isOn)
        {
            FindObjectOfType<AudioSound>().GetComponent<AudioSource>().volume =1f;
            PlayerPrefs.SetInt("Sound", 1);
        }
        if (!SoundsToggle.isOn)
        {
            AudioSource audioSrc = FindObjectOfType<AudioSound>().GetComponent<AudioSource>();
            PlayerPrefs.SetInt("Sound", 0);
            audioSrc.volume = 0f;
        }
    }
    public void MusicOff()
    {
        // The same AudioSound source that the sound toggle controls is muted or restored here.
        AudioSource audioSrc = FindObjectOfType<AudioSound>().GetComponent<AudioSource>();
        if (MusicToggle.isOn)
        {
            // The listener stays on: it carries the sounds as well as the music.
            FindObjectOfType<AudioListener>().enabled = true;
            PlayerPrefs.SetInt("Music", 1);
           audioSrc.volume = 1f;
        }
        if (!MusicToggle.isOn)
        {
            FindObjectOfType<AudioListener>().enabled = true;
            PlayerPrefs.SetInt("Music", 0);
            audioSrc.volume = 0f;
        }
    }
    public void MoreCash()
    {
        // Adds 20 to the saved cash and refreshes the label at once, before the rewarded ad is
        // shown.
        PlayerPrefsManager.CashPref += 20;
        Cash.text = PlayerPrefsManager.CashPref.ToString();
        AddsCalling.Show_Rewarded_Ads();
        GoogleAnalytics.instance.LogScreen("MoreCash");

        }
    public void moreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
    }
    public void rateUs()
    {
        AddsCalling.Show_Rating();
    }
    public void PrivacyPolicy()
    {
        Application.OpenURL("https://docs.google.com/document/d/PRIVACY_POLICY_DOCUMENT_ID/edit");
    }
    public void setSensitivity()
    {
        // Saves the slider value under "Sensitivity" each time this is called.
        PlayerPrefs.SetFloat("Sensitivity", SensitivitSlider.value);
    }
    /// <summary>
    /// Polls the async load once per frame until it finishes and mirrors its progress on sliderBar.
    /// </summary>
    IEnumerator loadScene(string sceneName)
    {
        AsyncOperation sync = SceneManager.LoadSceneAsync(sceneName);
        while (!sync.isDone)
        {
            // The progress is scaled and clamped for the bar. For example, 0.45 / 0.9 gives 0.5.
            float progress = Mathf.Clamp01(sync.progress / 0.9f);
            
            sliderBar.value = progress;
            // Waits one frame so the bar redraws between updates.
            yield return null;
        }
    }
}
