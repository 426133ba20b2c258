/*
 * Reports Google Play Games achievements as unlocked, one public method per stored ID, through a
 * single instance that survives scene loads. Other scripts reach it through the static field once
 * Awake has run.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class Achievements : MonoBehaviour {
	public static Achievements achieve;

	private string achievement1 = "ACHIEVEMENT_ID_1"; 
	private string achievement2 = "ACHIEVEMENT_ID_2";
	private string achievement3 = "ACHIEVEMENT_ID_3";
	private string achievement4 = "ACHIEVEMENT_ID_4";
	private string achievement5 = "ACHIEVEMENT_ID_5";

	/// <summary>
	/// The first instance to wake claims the static field and is kept across scenes; any later copy
	/// destroys its own GameObject, leaving one reporter.
	/// </summary>
	void Awake() {
		if (achieve == null) {
			DontDestroyOnLoad(gameObject);
			achieve = this;
		} else if (achieve != this) {
			Destroy(gameObject);
		}
	}

	public void UnlockAch1(){
		// A progress of 100.0f is full completion, which unlocks the achievement.
		GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress(achievement1, 100.0f, (bool success) => {
		});
	}

	public void UnlockAch2(){
		GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress(achievement2, 100.0f, (bool success) => {
		});
	}

	public void UnlockAch3(){
		GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress(achievement3, 100.0f, (bool success) => {
		});
	}

	public void UnlockAch4(){
		GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress(achievement4, 100.0f, (bool success) => {
		});
	}


	public void UnlockAch5(){
		GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress(achievement5, 100.0f, (bool success) => {
		});
	}

}
