/*
 * Checks the menu-side scripts: ad setup and rewarded ads, the saved points file, the objects kept
 * as single instances across loads, Play Games sign-in, achievements and leaderboard, and music
 * and volume. Each test wires a script's references by hand with SceneTest's helpers and steps
 * frames. It then reads the state left in static places such as Advertisement,
 * GameControl.control, Achievements.achieve, PlayGamesPlatform.Instance and AudioListener. Menu
 * fixes the random roll of a load by searching for a seed, and Application.LoadLevel tests what
 * survives a load.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class AdTests : SceneTest {
	[Fact]
	public void WithoutAGameIdAdsLogsTheErrorAndStaysUninitialized() {
		Add<UnityAdsInit>("ads");
		// Console captures both standard output and error, so the message is found whichever one
		// it goes to.
		Assert.Contains("A valid game ID is required", Console(() => Host.Frame()));
		Assert.False(Advertisement.isInitialized);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AdsInitializeWithTheTickedLevelsInTestModeUnlessDisabled(bool disableTestMode) {
		UnityAdsInit init = Add<UnityAdsInit>("ads");
		init.gameID = "12345";
		init.showInfoLogs = true;
		init.disableTestMode = disableTestMode;
		Host.Frame();
		Assert.True(Advertisement.isInitialized);
		Assert.Equal("12345", Advertisement.gameId);
		// With info logs on, the level must hold INFO, WARNING and ERROR together, and test mode
		// is on unless disableTestMode is set.
		Assert.Equal(Advertisement.DebugLevel.INFO | Advertisement.DebugLevel.WARNING | Advertisement.DebugLevel.ERROR, Advertisement.debugLevel);
		Assert.Equal(!disableTestMode, Advertisement.testMode);
	}

	// The menu with its ad button hidden, on a load whose roll allows the ad or not.
	static UnityAds Menu(string zone, bool rollAllows = true) {
		Add<UnityAdsInit>("init").gameID = "12345";
		Add<GameControl>("control");
		UnityAds ads = Add<UnityAds>("ads");
		ads.zoneID = zone;
		ads.adFinished_sound = ads.gameObject.AddComponent<AudioSource>();
		ads.adFinished_sound.clip = new AudioClip("adFinished", 1);
		ads.adButton = new GameObject("adButton");
		ads.adButton.SetActive(false);
		ads.earnedMessage = Add<Text>("earned");
		ads.earnedTextObj = ads.earnedMessage.gameObject;
		// Tries seeds 1, 2, 3 and so on until the first Random.value after seeding falls on the
		// wanted side of 0.5 (below it when the ad is allowed). It then seeds again, so the first
		// value the scripts draw in the frame below repeats it. For example, if seed 1 gives 0.7
		// and the ad is wanted, seed 2 is tried.
		int seed = 0;
		do Random.seed = ++seed; while (Random.value < 0.5f != rollAllows);
		Random.seed = seed;
		Host.Frame();
		return ads;
	}

	[Theory]
	[InlineData("rewardedVideoZone", false)]
	[InlineData("incentivisedVideoZone", true)]
	public void FinishedRewardedAdPaysSavesAndKeepsTheButtonHidden(string zone, bool trackPlaying) {
		UnityAds ads = Menu(zone);
		Assert.True(ads.adButton.activeSelf);
		Assert.False(ads.earnedTextObj.activeSelf);
		AudioObject track = trackPlaying ? AudioController.PlayMusic("ingame_track") : null;
		// The save is deleted first, so the file read back below can only come from this ad.
		File.Delete(Application.persistentDataPath + "/playerInfo.dat");
		ads.ShowTheAd();
		Host.Frame();
		int points = GameControl.control.pointsEarned;
		// The reward is one of 50, 75 or 90 points. It is shown in the message, played with the
		// finish sound and saved.
		Assert.Contains(points, new[] { 50, 75, 90 });
		Assert.Equal("EARNED " + points + " POINTS!!", ads.earnedMessage.text);
		Assert.True(ads.adFinished_sound.isPlaying);
		// The in-game track is expected to play afterwards in both rows.
		Assert.True(AudioController.IsPlaying("ingame_track"));
		Assert.Equal(trackPlaying, track != null);
		using (FileStream file = File.OpenRead(Application.persistentDataPath + "/playerInfo.dat")) {
			Assert.Equal(points, ((PlayerData)new BinaryFormatter().Deserialize(file)).pointsEarned);
		}
		Assert.False(ads.adButton.activeSelf);
		Assert.True(ads.earnedTextObj.activeSelf);
	}

	[Theory]
	[InlineData("rewardedVideoZone", ShowResult.Skipped)]
	[InlineData("otherZone", ShowResult.Finished)]
	public void SkippedOrUnrewardedAdPaysNothing(string zone, ShowResult result) {
		UnityAds ads = Menu(zone);
		Advertisement.result = result;
		ads.ShowTheAd();
		Host.Frame();
		Assert.Equal(0, GameControl.control.pointsEarned);
		Assert.Equal("", ads.earnedMessage.text);
		Assert.True(ads.adButton.activeSelf);
	}

	[Fact]
	public void WhereTheRollDoesNotAllowItTheButtonStaysHidden() {
		UnityAds ads = Menu("rewardedVideoZone", false);
		Host.Run(1);
		Assert.False(ads.adButton.activeSelf);
	}

	[Fact]
	public void GameControlAndAchievementsEachKeepOneInstanceAcrossLoads() {
		GameControl control = Add<GameControl>("control");
		Achievements achievements = Add<Achievements>("achievements");
		Host.Frame();
		// After a load, second copies are added. One frame later they are destroyed, and the first
		// instances stay as the statics.
		Application.LoadLevel(1);
		GameControl controlCopy = Add<GameControl>("control copy");
		Achievements achievementsCopy = Add<Achievements>("achievements copy");
		Host.Frame();
		Assert.Same(control, GameControl.control);
		Assert.Same(achievements, Achievements.achieve);
		Assert.False(control == null || achievements == null);
		Assert.True(controlCopy == null && achievementsCopy == null);
	}
}

public class PlayGamesTests : SceneTest {
	static readonly Color iconColour = new Color(0.8f, 0.6f, 0.4f), textColour = new Color(0.2f, 0.1f, 0);

	/// <summary>
	/// The icon and the text are separate scene objects, not children of the button.
	/// </summary>
	static GameObject Button(string name, out Image icon, out Text text) {
		var button = new GameObject(name);
		button.AddComponent<Button>();
		icon = Add<Image>(name + " icon");
		icon.color = iconColour;
		text = Add<Text>(name + " text");
		text.color = textColour;
		return button;
	}

	static PlayServices Services() {
		PlayServices services = Add<PlayServices>("services");
		services.gameObject.AddComponent<AudioSource>();
		services.audioClip = new AudioClip("click", 0.5f);
		services.GP_Panel = new GameObject("panel");
		services.GP_Panel.SetActive(false);
		services.PlayButton = new GameObject("play");
		services.LeaderboardButton = new GameObject("leaderboard");
		services.HelpButton = new GameObject("help");
		// out on the fields fills the script's icon and text references in the same call.
		services.signInButton = Button("signIn", out services.signInIcon, out services.signInText);
		services.signOutButton = Button("signOut", out services.signOutIcon, out services.signOutText);
		Host.Frame();
		return services;
	}

	static void AssertButtons(PlayServices services, bool signedIn) {
		// Color is a struct, so these are copies, and setting their alpha leaves the static
		// colours unchanged. A dimmed button keeps its colour at alpha 0.5.
		Color dimIcon = iconColour, dimText = textColour;
		dimIcon.a = dimText.a = 0.5f;
		// When signed in, sign-in is dimmed and not interactable while sign-out is live in full
		// colour. When signed out, it is the reverse.
		Assert.Equal(!signedIn, services.signInButton.GetComponent<Button>().interactable);
		Assert.Equal(signedIn ? dimIcon : iconColour, services.signInIcon.color);
		Assert.Equal(signedIn ? dimText : textColour, services.signInText.color);
		Assert.Equal(signedIn, services.signOutButton.GetComponent<Button>().interactable);
		Assert.Equal(signedIn ? iconColour : dimIcon, services.signOutIcon.color);
		Assert.Equal(signedIn ? textColour : dimText, services.signOutText.color);
	}

	[Fact]
	public void SignInAndOutDriveTheButtons() {
		PlayServices services = Services();
		AssertButtons(services, false);
		services.GP_SignIn();
		// The click sounds at once, but authentication only shows after a frame.
		Assert.True(services.audio.isPlaying);
		Host.Frame();
		Assert.True(Social.localUser.authenticated);
		AssertButtons(services, true);
		services.GP_SignOut();
		Host.Frame();
		AssertButtons(services, false);
	}

	[Fact]
	public void PanelHidesTheMenuButtonsAndClosingShowsThemWithItsSound() {
		PlayServices services = Services();
		services.ShowGP_Panel();
		Assert.True(services.GP_Panel.activeSelf);
		Assert.False(services.PlayButton.activeSelf || services.LeaderboardButton.activeSelf || services.HelpButton.activeSelf);
		services.Close_GPServices();
		Assert.True(services.audio.isPlaying);
		Assert.False(services.GP_Panel.activeSelf);
		Assert.True(services.PlayButton.activeSelf && services.LeaderboardButton.activeSelf && services.HelpButton.activeSelf);
	}

	[Fact]
	public void SignedInAchievementsUnlockAtOneHundredAndTheViewsOpen() {
		PlayServices services = Services();
		Achievements achievements = Add<Achievements>("achievements");
		Host.Frame();
		services.GP_SignIn();
		achievements.UnlockAch1();
		achievements.UnlockAch2();
		achievements.UnlockAch3();
		achievements.UnlockAch4();
		achievements.UnlockAch5();
		// Each of the five unlocks is recorded at 100 percent.
		Assert.Equal(5, PlayGamesPlatform.Instance.achievements.Count);
		Assert.All(PlayGamesPlatform.Instance.achievements.Values, a => Assert.Equal(100, a.percentCompleted));
		string shown = Console(() => {
			services.ShowAchievements();
			services.ShowLeaderboard();
		});
		Assert.Contains("ACHIEVEMENT_ID_5: 100%", shown);
		Assert.Contains("Leaderboard opened", shown);
	}
}

public class SoundTests : SceneTest {
	[Fact]
	public void MusicSurvivesLoadsPlaysTheMenuTrackOnLevelOneAndStopsOnTwo() {
		MusicSingleton music = Add<MusicSingleton>("music");
		music.gameObject.AddComponent<AudioSource>();
		// An endless clip, so it never stops on its own during the test.
		music.musicMainMenu = new AudioClip("menu", float.PositiveInfinity);
		Host.Frame();
		Application.LoadLevel(1);
		Assert.Same(music.musicMainMenu, music.audio.clip);
		Assert.True(music.audio.isPlaying);
		Host.Run(1);
		// Loading level 1 again after a second doesn't restart the clip: its time is still about
		// 1.
		Application.LoadLevel(1);
		Assert.InRange(music.audio.time, 0.9f, 1.1f);
		// A second MusicSingleton is destroyed within a frame, and GetInstance still returns the
		// first.
		MusicSingleton copy = Add<MusicSingleton>("copy");
		Host.Frame();
		Assert.True(copy == null);
		Assert.Same(music, MusicSingleton.GetInstance());
		// Level 2 stops the music but keeps the object.
		Application.LoadLevel(2);
		Assert.False(music == null);
		Assert.False(music.audio.isPlaying);
	}

	[Fact]
	public void VolumeSliderStartsAtTheVolumeAndSetsIt() {
		// The slider is expected to start at the listener's volume, and ChangeVolume to write its
		// argument back.
		AudioListener.volume = 0.3f;
		Slider slider = Add<Slider>("volume");
		VolumeControl volume = slider.gameObject.AddComponent<VolumeControl>();
		Host.Frame();
		Assert.Equal(0.3f, slider.value);
		volume.ChangeVolume(0.8f);
		Assert.Equal(0.8f, AudioListener.volume);
	}
}
