/*
 * Holds static, read-only identifiers for the advertising and game-service plugins, grouped by
 * network and platform. It also exposes the app version, which is read from the GlobalProperties
 * singleton on every access.
 */
using System.Collections.Generic;


	public class PluginsConfiguration
	{
		/// <summary>
		/// Not cached, so every read needs the GlobalProperties instance to exist.
		/// </summary>
		public static string applicationVersion {
			get {
				return SingletonBehaviour<GlobalProperties>.instance.AppVersion;
			}
		}

		// Advertisement API 
		public static readonly string adColonyAppID = "YOUR_ADCOLONY_APP_ID";

		/// <summary>
		/// Maps reward names to ad zones. Callers must use these exact keys, because indexing a
		/// missing key throws KeyNotFoundException.
		/// </summary>
		public static readonly Dictionary<string, string> adColonyZones = new Dictionary<string, string> () {
			{ "healthPack", "YOUR_ADCOLONY_ZONE_HEALTHPACK" },
			{ "fuelUp", "YOUR_ADCOLONY_ZONE_FUELUP" },
			{ "cash", "YOUR_ADCOLONY_ZONE_CASH" },
			{ "nitro", "YOUR_ADCOLONY_ZONE_NITRO" },
			{ "shield", "YOUR_ADCOLONY_ZONE_SHIELD" },
			{ "test", "YOUR_ADCOLONY_ZONE_TEST" },
			};

		public static readonly string UnityAds = "YOUR_UNITY_ADS_GAME_ID";

		/// <summary>
		/// iOS and Android each have their own ID and signature pair.
		/// </summary>
		public static readonly string chartBoostIOSAppId = "YOUR_CHARTBOOST_IOS_APP_ID";
		public static readonly string chartBoostIOSAppSig = "YOUR_CHARTBOOST_IOS_APP_SIGNATURE";

		public static readonly string chartBoostAndroidAppId = "YOUR_CHARTBOOST_ANDROID_APP_ID";
		public static readonly string chartBoostAndroidAppSig = "YOUR_CHARTBOOST_ANDROID_APP_SIGNATURE";

		public static readonly string upsightTokenAndroid = "YOUR_UPSIGHT_ANDROID_TOKEN";
		public static readonly string upsightSecretAndroid = "YOUR_UPSIGHT_ANDROID_SECRET";

		public static readonly string upsightTokeniOS = "YOUR_UPSIGHT_IOS_TOKEN";
		public static readonly string upsightSecretiOS = "YOUR_UPSIGHT_IOS_SECRET";

		/// <summary>
		/// Maps each LeaderboardsType to its leaderboard ID; indexing a type that has no entry here
		/// throws.
		/// </summary>
		public static readonly Dictionary<GameServiceLeaderboards.LeaderboardsType,string> gpgLeaderboards = new Dictionary<GameServiceLeaderboards.LeaderboardsType,string>(){
			{GameServiceLeaderboards.LeaderboardsType.SCORE,"YOUR_GPG_LEADERBOARD_SCORE_ID"},
			{GameServiceLeaderboards.LeaderboardsType.SPEED,"YOUR_GPG_LEADERBOARD_SPEED_ID"},
		};
	}
