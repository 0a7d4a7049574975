// Stand-in for the app's Java side: com.unity3d.player.UnityPlayer.currentActivity, the activity Platform.cs reaches
// through AndroidJavaClass / AndroidJavaObject.Call by method name. It keeps coins, gems and its flags in a file in the
// save folder; billing records the request and never pays; ads are never ready; the network is there, as on a phone online.
// Each call that changes or records something prints one line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace com.unity3d.player
{
	public class UnityPlayer
	{
		/// <summary>
		/// This is a plain static field that stays null until something assigns it. In the Unity
		/// Android player, by contrast, currentActivity is set to the running Activity by the
		/// player itself.
		/// </summary>
		public static GameActivity currentActivity;
	}

	public class GameActivity
	{
		readonly string file;
		readonly TextWriter output;
		readonly SortedDictionary<string, string> values = new SortedDictionary<string, string>();

		public GameActivity(string saveFolder, TextWriter output)
		{
			file = Path.Combine(saveFolder, "activity.txt");
			this.output = output;
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				int at = line.IndexOf('=');
				if (at > 0) values[line.Substring(0, at)] = line.Substring(at + 1);
			}
		}

		string Get(string key) { string v; return values.TryGetValue(key, out v) ? v : string.Empty; }
		int GetInt(string key) { int v; return int.TryParse(Get(key), out v) ? v : 0; }

		void Set(string key, object value)
		{
			values[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values) lines.Add(pair.Key + "=" + pair.Value);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllLines(file, lines);
		}

		void Record(string call, params object[] args)
		{
			output.WriteLine("android: " + call + "(" + string.Join(", ", args) + ")");
		}

		// True once when the date differs from the one last seen under that key; the first date seen is only kept.
		bool IsNew(string key, string format)
		{
			string now = DateTime.Now.ToString(format, CultureInfo.InvariantCulture), last = Get(key);
			if (now == last) return false;
			Set(key, now);
			return last != string.Empty;
		}

		public int getCoinCount() { return GetInt("coins"); }
		public int getGemCount() { return GetInt("gems"); }
		public void addCoinCount(int count) { Set("coins", getCoinCount() + count); Record("addCoinCount", count); }
		public void addGemCount(int count) { Set("gems", getGemCount() + count); Record("addGemCount", count); }
		public bool IsEnterRealGame() { return Get("enterRealGame") == "True"; }
		public void setEnterRealGame() { Set("enterRealGame", true); Record("setEnterRealGame"); }
		public bool IsShowedRate() { return Get("showedRate") == "True"; }
		public bool getIsAdFree() { return Get("adFree") == "True"; }
		public int getCardCount() { return GetInt("offerCards"); }
		public int getPackageCount() { return GetInt("offerPackages"); }
		public bool isNextDayBonus() { return IsNew("lastDay", "yyyy-MM-dd"); }
		public bool isNewMonth() { return IsNew("lastMonth", "yyyy-MM"); }
		public long internalGetTimeLeft() { return 0; }
		public bool isNetworkAccess() { return true; }
		public bool IsLowSDK() { return false; }
		public bool isAdReadyToDisplay() { return false; }
		public bool isFullScreenReady() { return false; }
		public bool isFullScreenShowing() { return false; }
		public void displayAd() { Record("displayAd"); }
		public void callBilling(int id) { Record("callBilling", id); }
		public void SetNotification(int id, string message) { Record("SetNotification", id, message); }
		public void Rate() { Record("Rate"); }
		public void MoreGame() { Record("MoreGame"); }
		public void ShowXTADS() { Record("ShowXTADS"); }
		public void ShowRRemove() { Record("ShowRRemove"); }
		public void hideFakeLoading() { Record("hideFakeLoading"); }
		public void closeFeatureView() { Record("closeFeatureView"); }
		public void closeFullScreen() { Record("closeFullScreen"); }

		public void flurryEventUnlockAllTeam() { Record("flurryEventUnlockAllTeam"); }
		public void flurryEventHighestLevel(int level) { Record("flurryEventHighestLevel", level); }
		public void flurryEventHighestLevelTeam(int index) { Record("flurryEventHighestLevelTeam", index); }
		public void flurryEventCoachUpgrade(int isGem) { Record("flurryEventCoachUpgrade", isGem); }
		public void flurryEventUnlockAction(int index) { Record("flurryEventUnlockAction", index); }
		public void flurryEventUnlockClothe(int index) { Record("flurryEventUnlockClothe", index); }
		public void flurryEventUnlockBall(int index) { Record("flurryEventUnlockBall", index); }
		public void flurryEventBuyCard(int index) { Record("flurryEventBuyCard", index); }
		public void flurryEventIAP(int index) { Record("flurryEventIAP", index); }
		public void flurryEventBuyPhysical(int index) { Record("flurryEventBuyPhysical", index); }
		public void flurryEventQuickPlayStart() { Record("flurryEventQuickPlayStart"); }
		public void flurryEventQuickPlayResult(int isLose) { Record("flurryEventQuickPlayResult", isLose); }
		public void flurryEventLeaguePlayStart(int index) { Record("flurryEventLeaguePlayStart", index); }
		public void flurryEventLeaguePlayResult(int isLose) { Record("flurryEventLeaguePlayResult", isLose); }
		public void flurryEventUnlockLeague(int index) { Record("flurryEventUnlockLeague", index); }
		public void flurryEventPlayLeagueCount(int index) { Record("flurryEventPlayLeagueCount", index); }
		public void flurryEventFinishLeagueCount(int index) { Record("flurryEventFinishLeagueCount", index); }
		public void flurryEventWinLeagueCount(int index) { Record("flurryEventWinLeagueCount", index); }
		public void flurryEventDailyBonus(int index) { Record("flurryEventDailyBonus", index); }
		public void flurryEventTimeBonus(int index) { Record("flurryEventTimeBonus", index); }
		public void flurryEventAchievementWin(int index) { Record("flurryEventAchievementWin", index); }
		public void flurryEventAchievementOpenPackages(int index) { Record("flurryEventAchievementOpenPackages", index); }
		public void flurryEventAchievementCoachMax(int index) { Record("flurryEventAchievementCoachMax", index); }
		public void flurryBuyPackage_Normal() { Record("flurryBuyPackage_Normal"); }
		public void flurryBuyPackage_Advance() { Record("flurryBuyPackage_Advance"); }
		public void flurryBuyTicket() { Record("flurryBuyTicket"); }
		public void flurryCostGemUnlockMode() { Record("flurryCostGemUnlockMode"); }
		public void flurryTutorial(int index) { Record("flurryTutorial", index); }
		public void flurryFirstBuyNormalPackage() { Record("flurryFirstBuyNormalPackage"); }
		public void flurryFirstBuyAdvancePackage() { Record("flurryFirstBuyAdvancePackage"); }
		public void flurryOpenPackageCount(int index) { Record("flurryOpenPackageCount", index); }
		public void flurryLevel_Enter(int index) { Record("flurryLevel_Enter", index); }
		public void flurryLevel_Win(int index) { Record("flurryLevel_Win", index); }
		public void flurryLevel_Lose(int index) { Record("flurryLevel_Lose", index); }
	}
}
