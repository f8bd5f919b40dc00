/*
 * Counts down the current level's time limit and shows it as minutes:seconds. OnEnable takes the
 * level index from the "Activity" preference and uses it to pick a duration from LevelTimes.
 * Update then subtracts frame time, turns the text red under ten seconds, and reports failure
 * through GameManager at zero.
 */
using UnityEngine;
using TMPro;
public class MyTimer : MonoBehaviour
{
    public TextMeshProUGUI timerText;
  [HideInInspector]
    public int level;
    public float[] LevelTimes;
    float textCount = 10;
    bool setval;
    public string timetxt;
    
    void OnEnable()
    {
       level = PlayerPrefs.GetInt("Activity");
        textCount = LevelTimes[level];
    }
    void Update()
    {
            timetxt = textCount.ToString();
        textCount -= Time.deltaTime;
        // For example, 75.4 seconds gives minute "1" and second "15", which is shown as "1:15".
        string minute = ((int)textCount / 60).ToString();
        string second = (textCount % 60).ToString("f0");

        timerText.text = textCount.ToString("f0"); 
        timerText.text = minute+":"+second;
     
      if (textCount < 10)
      {
         timerText.color = Color.red;
      
      }
        if (textCount <= 0)
            {
                timerText.text = "0:0";
            checkTime();
               
            }
        

    }


    public void checkTime()
    {
        // Update keeps calling this every frame after zero, so setval makes ActivityFailed fire
        // only once.
        if (!setval)
        {

            setval = true;
            GameManager.instance.ActivityFailed();

        }

    }
}
