/*
 * Initializes Unity Ads in Awake from the inspector's gameID. It logs an error and skips
 * initialization when gameID is empty, and does nothing on platforms where ads are unsupported.
 */
using UnityEngine;

using UnityEngine.Advertisements;


public class UnityAdsInit : MonoBehaviour {

	public string	gameID;
	public bool		disableTestMode;
	public bool 	showInfoLogs;
	public bool 	showDebugLogs;
	public bool     showWarningLogs = true;
	public bool		showErrorLogs = true;

	private string	GameID = "YOUR_GAME_ID";
	private bool	testingMode = true;

	
	
	void Awake () {
	
		if (string.IsNullOrEmpty(gameID)) {
			Debug.LogError("A valid game ID is required to initialize Unity Ads.");
		}
		else if (Advertisement.isSupported) {
			Advertisement.allowPrecache = true;
			// Starts from NONE and ORs in one flag per enabled log toggle; with the default
			// toggles only WARNING and ERROR are set.
			Advertisement.debugLevel = Advertisement.DebugLevel.NONE;
			if (showInfoLogs) {
				Advertisement.debugLevel |= Advertisement.DebugLevel.INFO;
			}
			if (showDebugLogs) {
				Advertisement.debugLevel |= Advertisement.DebugLevel.DEBUG;
			}
			if (showWarningLogs) {
				Advertisement.debugLevel |= Advertisement.DebugLevel.WARNING;
			}
			if (showErrorLogs) {
				Advertisement.debugLevel |= Advertisement.DebugLevel.ERROR;
			}
			
			bool	testMode;
			
			// Test mode stays on unless disableTestMode is checked.
			if (disableTestMode) {
				testMode = false;
			}
			else {
				testMode = true;
			}
			
			Debug.Log(string.Format("Initializing Unity Ads for game ID {0} with test mode {1}.", gameID, testMode ? "enabled" : "disabled"));
			Advertisement.Initialize(gameID, testMode);
			
		}
	}
	
	

}
