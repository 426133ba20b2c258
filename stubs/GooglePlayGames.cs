// Stand-in for the Google Play Games plug-in (GooglePlayGames): a sign-in service that is not
// rebuilt. Signing in always succeeds here; achievements are kept in memory and shown on the console.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform {
		internal static PlayGamesPlatform instance;
		readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
		public readonly Dictionary<string, Achievement> achievements = new Dictionary<string, Achievement>();

		public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }

		// Makes Play Games the social platform in use.
		public static PlayGamesPlatform Activate() {
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return user; } }

		public void SignOut() {
			user.authenticated = false;
		}

		// Records the progress while signed in; answers false and records nothing when not.
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			if (user.authenticated) achievements[achievementID] = new Achievement { Id = achievementID, percentCompleted = progress };
			callback(user.authenticated);
		}

		public void ShowAchievementsUI() {
			foreach (Achievement a in achievements.Values) Debug.Log("Achievement " + a.Id + ": " + a.percentCompleted + "%");
		}

		public void ShowLeaderboardUI() {
			Debug.Log("Leaderboard opened.");
		}
	}

	public class PlayGamesLocalUser : ILocalUser {
		public bool authenticated { get; internal set; }

		public void Authenticate(Action<bool> callback) {
			authenticated = true;
			callback(true);
		}
	}
}

namespace GooglePlayGames.BasicApi {
	public class Achievement {
		public string Id;
		public double percentCompleted;
	}
}
