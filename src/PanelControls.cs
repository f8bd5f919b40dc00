/*
 * Hides the game's control panel and nearly freezes time.
 */
using UnityEngine;

public class PanelControls : MonoBehaviour {
	
public void StopControls()
	{
		GameManager.instance.Controls.SetActive(false);

	}
	public void StopTime()
	{
		Time.timeScale = 0.0001f;

	}

}
