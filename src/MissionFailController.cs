/*
 * Shows the video button only while an ad is ready, and skips the check while the game is paused.
 */
using UnityEngine;
using Dordevel;

public class MissionFailController : MonoBehaviour {
	public GameObject showVideoButton;
	
	// Update is called once per frame
	void Update () {
		if (Time.timeScale == 0)
		{
			return;
		}
		
		if (WorldManager.instance != null)
		{
			showVideoButton.SetActive(AdData.isVideoAdReady);
		}


    }
}
