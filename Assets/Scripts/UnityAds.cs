/*
 * Offers a rewarded video ad and grants a random point reward. Start picks with even odds whether
 * this instance offers the ad at all. If it does, Update polls readiness each frame and shows
 * adButton once the zone is ready. A finished ad in a rewarded zone stores the points in
 * GameControl, saves, and clears showAdButton, after which Update keeps the button hidden and the
 * earned message shown.
 */
using UnityEngine;
using System;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class UnityAds : MonoBehaviour
{
	
	public GameObject adButton;
	public GameObject earnedTextObj;
	
	public Text earnedMessage;
	private string finishedResult = "Finished";
	
	private int reward1 = 50;
	private int reward2 = 75;
	private int reward3 = 90;
	private int reward4 = 125;
	
	private bool showAdButton = true;
	
	private bool rewardPlayer;
	
	
	public string zoneID;
	private string zone = string.Empty;
	private bool checkReadiness = true;
	
	private int toShowAd;
	
	public AudioSource adFinished_sound;
	
	
	

	void Start ()
	{
		showAdButton = true;
		
		// When toShowAd is 1, Update never calls CheckIfReady, so this script never turns the
		// button on.
		if (UnityEngine.Random.value < 0.5f) {
			toShowAd = 0;
		} else {
			toShowAd = 1;
		}
		
		// An empty zoneID becomes null, the same conversion ShowAd applies.
		zone = string.IsNullOrEmpty(zoneID) ? null : zoneID;
		checkReadiness = true;
	}


	
	// Update is called once per frame
	void Update ()
	{
		if (showAdButton && toShowAd == 0 && checkReadiness) {
			CheckIfReady();
		}
		
		if (!showAdButton) {
			adButton.SetActive(false);
			earnedTextObj.SetActive(true);
		}
	}
	
	public void ShowTheAd() {
		ShowAd(zoneID);
	}
	


	
	#region Unity Ads Stuff
	
	public void ShowAd(string zone = null)
	{
		if (string.IsNullOrEmpty(zone)) {
			zone = null;
		}

		ShowOptions options = new ShowOptions();
		options.pause = true;

		// If the rewarded flag is on, give the player his/her reward from Unity Ads after the ad has been watched.
		if (zone == "rewardedVideoZone" || zone == "incentivisedVideoZone"	) {
			options.resultCallback = HandleShowResultWithReward;
		} 
		else {
			options.resultCallback = HandleShowResult;
		}		
		
		Advertisement.Show(zone, options);
	}
	
	void HandleShowResultWithReward (ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:

			adFinished_sound.Play();

			if (!AudioController.IsPlaying("ingame_track")) {
				AudioController.PlayMusic("ingame_track");
			}

			int pointsEarned = 50;
			// Range(0, 3) returns 0 to 2, so pointsGiven is 1 to 3; for example, 2 selects
			// reward2, which is 75 points.
			int pointsGiven = UnityEngine.Random.Range(0,3) + 1;
			
			switch(pointsGiven)
			{
			case 1:
				pointsEarned = reward1;
				break;
			case 2:
				pointsEarned = reward2;
				break;
			case 3:
				pointsEarned = reward3;
				break;
			case 4:
				pointsEarned = reward4;
				break;
			}
			
			GameControl.control.pointsEarned = pointsEarned;
			earnedMessage.text = "EARNED " + pointsEarned + " POINTS!!";
			GameControl.control.Save();
			
			showAdButton = false;
			break;
		// Skipped and failed ads grant nothing and leave the button visible for another try.
		case ShowResult.Skipped:
			break;
		case ShowResult.Failed:
			break;
		}
	}

	void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			break;
		case ShowResult.Skipped:
			break;
		case ShowResult.Failed:
			break;
		}
	}
	
	public void CheckIfReady()
	{
		if (Advertisement.isInitialized && Advertisement.isReady(zone))
		{
			adButton.SetActive(true);
			earnedTextObj.SetActive(false);
			checkReadiness = false;
		}
	}
	#endregion
}
