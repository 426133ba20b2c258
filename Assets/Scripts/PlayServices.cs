/*
 * Activates the Play Games platform and drives a sign-in panel. Update polls
 * Social.localUser.authenticated every frame, enabling whichever of the sign-in or sign-out
 * buttons applies and dimming the other to half alpha. ShowGP_Panel hides the menu buttons and
 * shows the panel, and Close_GPServices reverses it. Sign-in, sign-out, achievements and
 * leaderboard calls go straight to the Social and PlayGamesPlatform APIs, so button state follows
 * authentication on a later frame.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;

public class PlayServices : MonoBehaviour
{
	
	public GameObject GP_Panel;
	public GameObject PlayButton;
	public GameObject LeaderboardButton;
	public GameObject HelpButton;
	public AudioClip audioClip;
	
	public GameObject signInButton;
	private Button signIn;
	public Image signInIcon;
	public Text signInText;

	public GameObject signOutButton;
	private Button signOut;
	public Image signOutIcon;
	public Text signOutText;

	private Color tanFaded;
	private Color tanTextFaded;
	private Color tan;
	private Color tanText;

	void Start(){
		// Activation comes before any Social call, so Social routes to Play Games.
		PlayGamesPlatform.Activate();
		signIn = signInButton.GetComponent<Button>();
		signOut = signOutButton.GetComponent<Button>();
		tanFaded = signInIcon.color;
		// tan and tanText keep the unfaded colours read from the sign-in controls, and the
		// sign-out controls reuse them.
		tan = signInIcon.color;
		tanText = signInText.color;
		tanTextFaded = signInText.color;
		// tanFaded and tanTextFaded are the original icon and text colours at half alpha, used to
		// dim whichever button is unavailable.
		tanFaded.a = 0.5f;
		tanTextFaded.a = 0.5f;
	}

	void Update (){

		if(Social.localUser.authenticated){
			signIn.interactable = false;
			signInIcon.color = tanFaded;
			signInText.color = tanTextFaded;
			signOut.interactable = true;
			signOutIcon.color = tan;
			signOutText.color = tanText;

		}else if(!Social.localUser.authenticated){
			signIn.interactable = true;
			signInIcon.color = tan;
			signInText.color = tanText;
			signOut.interactable = false;
			signOutIcon.color = tanFaded;
			signOutText.color = tanTextFaded;
		}
	}

	public void ShowGP_Panel ()
	{
		PlayButton.SetActive (false);
		LeaderboardButton.SetActive(false);
		HelpButton.SetActive (false);
		GP_Panel.SetActive (true);
	}
	
	public void ShowAchievements (){
		Social.ShowAchievementsUI();
	}

	public void ShowLeaderboard (){
		Social.ShowLeaderboardUI();
	}

	public void GP_SignIn (){
		GetComponent<AudioSource>().PlayOneShot(audioClip);
		// The callback ignores the result; Update picks up the change.
		Social.localUser.Authenticate ((bool success) => {
		});
	}

	public void GP_SignOut (){
		// logout
		PlayGamesPlatform.Instance.SignOut();
	}

	public void Close_GPServices ()
	{
		GetComponent<AudioSource>().PlayOneShot(audioClip);
		GP_Panel.SetActive (false);
		PlayButton.SetActive (true);
		LeaderboardButton.SetActive(true);
		HelpButton.SetActive (true);
	}
}
