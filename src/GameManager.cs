/*
 * Awake stores the newest instance in a static field, and ActivityFailed shows the panel that the
 * scene builder assigns.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
    public static GameManager instance;
    public GameObject Controls;
    public GameObject ActivityFailedPanel;

    void Awake()
    {
        instance = this;
    }
    public void ActivityFailed()
    {
        ActivityFailedPanel.SetActive(true);
    }
}
