/*
 * Controls the loading scene: it shows a rotating tip and a progress bar while the next scene
 * loads asynchronously. Start frees unused assets, resets the bar and picks a tip. Update waits
 * until Platform reports no time left or its feature view has been shown, starts Load once 0.1 s
 * after enable, and widens the bar from loadOperation.progress. Load starts loading
 * SceneController.nextLevel and hides Platform's fake loading screen unless the feature view is
 * showing.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {

	/// <summary>
	/// Guards Update so the Load coroutine starts only once.
	/// </summary>
	private bool loaded = false;

	/// <summary>
	/// Measured with realtimeSinceStartup, which ignores Time.timeScale, so the delay runs even
	/// when time is paused.
	/// </summary>
	private float timeStart;

    public UISprite spriteLine;

    AsyncOperation loadOperation;

	//tips
	string[] str_tips = 
    {
		//gameplay
		"Compared to other players, taller ones are with pretty good defensive ability.",
		"Compared to other players, shorter ones are very good at three-point shot and steal.",
		"Compared to other players, SF(small forward) and PF(power forward) are masters of layups.",
		"Each team has a leader who is more skilled at scoring.",
		"Slide up-down-up or down-up-down to quickly break the guards.",
		"Tap DEFENSE when come close to offensive players to give block shot.",
		"Tap STEAL when come close to offensive players to snatch the ball.",
		"Turnover appears more often when throwing a baseball pass.",
		"Flexibly switch defenders to help take control.",
		"Press and hold SHOOT at the right moment to make jump shot.",
		"Tap SHOOT when moving in the free throw lane to make layups.",
		"Tap SHOOT when moving in the low post to make dunks.",
		"The more three-point shots you make, the more bonuses you will get when the match is over.",
		"The more block shots you make, the more bonuses you will get when the match is over.",
		"The more dunks you make, the more bonuses you will get when the match is over.",
		"Two teams will change ends when the first-half is finished.",
		//gameview
		"In Quick Game, you can choose any team you own to participate in the game.",
		"Reach the required ranking level when one league match is finished to unlock the latter ones.",
		"Some league matches will charge a fee,but will give big bonuses.",
		"The more difficult the match, the bigger the bonuses.",
		"In World Series, on behalf of the US, you will play against 7 other powerful countries.",
		"You can view the detailed information of the team you own in My Teams.",
		//player
		"Offense-type team with very strong offensive power, is good for making fast break to win.",
		"Control-type team with very strong defensive power, is good for making counter attack to win.",
		"Ability points of players in Balance-type team are higher than players in the other two team types.",
		"Upgrade your team to strengthen it!",
		"There are 32 teams that can be trained. Among them, 2 mysterious teams are waiting for you to unlock.",
		"Coach can add extra ability points to each player.",
		"Upgrading coach costs much, but it is worth it.",
		//move,mesh,ball
		"Reach the required level to unlock more moves.",
		"You can use coins to buy new moves in the shop.",
		"Reach the required level to unlock more costumes.",
		"You can use coins or gems to buy special costumes in the shop.",
		"Reach the required level to unlock more balls.",
		"You can use coins or gems to buy special balls in the shop.",
        //package
        "Each team can be upgraded up to level 10.",
		"You can buy team card pack in Packages to get more cards.",
		"When team cards meet the requirements, you can upgrade team to higher level.",
		"Higher level team has more basic abilities.",
		"Normal Package can get random team cards of rate A to D.",
		"Advance Package can get random team cards of all rates, including two mysterious team cards of rate S.",
		//shop
		"Meet requirements to get achievement rewards.",
		"You can buy cards, coins, gems and stamina bottles in the shop.",
		"Cards sold in the shop will refresh every day. Don't miss them!",
		"Stamina bottles can give you unlimited stamina.",
		"No matter win or lose, you will get rewards!",
		//facility
		"You can set time duration before the match starts.",
		"Each game costs 1 stamina.",
		"Rate level represents the overall rating of the team. Team of higher rate grows faster.",
		"No matter which team you like, you can train it into a very strong one to the end.",
        "More logged in days every month, more abundant rewards you will get.",
	};
	public UILabel textTips;

	// Use this for initialization
	void Start () {
		Resources.UnloadUnusedAssets ();
		System.GC.Collect ();
		loaded = false;
		timeStart = Time.realtimeSinceStartup;
		// The bar starts at width 0 and height 3; Update grows the width up to 800.
		spriteLine.SetDimensions (0, 3);

		// Tips
		textTips.text = str_tips [GameData.indexOfLoadingTips ++];
		// GameData keeps the index across scenes, so each load shows the next tip, wrapping to 0
		// after the last one.
		if (GameData.indexOfLoadingTips >= str_tips.Length) {
			GameData.indexOfLoadingTips = 0;
		}
	}

    void OnEnable()
    {
        // Restarts the 0.1 s delay whenever the object is enabled again.
        timeStart = Time.realtimeSinceStartup;
    }

	// Update is called once per frame
	void Update () {
        // Blocks everything below, including the start of the scene load, while Platform reports
        // time left and the feature view has not been shown.
        if (Platform.GetTimeLeft() > 0 && !Platform.isFeatureViewShowed)
        {
            return;
        }
		// Restores normal time flow before the load starts.
		Time.timeScale = 1;
        float dtime = Time.realtimeSinceStartup - timeStart;
		if (dtime > 0.1f && !loaded) {
			loaded = true;
			StartCoroutine (Load (SceneController.nextLevel));
		}

        if (loadOperation != null)
        {
            // The bar width scales progress to 800, so 0.5 gives 400; any value above 0.9 snaps
            // the bar to the full 800.
            int length = (int)(800 * loadOperation.progress);
            if (loadOperation.progress > 0.9f)
            {
                length = 800;
            }
            spriteLine.SetDimensions(length, 3);
        }
	}

	
	IEnumerator Load(int sceneId)
    {
		// Defers the load until the end of the current frame.
		yield return new WaitForEndOfFrame();
        loadOperation = Application.LoadLevelAsync(sceneId);
        // The fake loading screen stays up when the feature view has been shown.
        if (!Platform.isFeatureViewShowed)
        {
            Platform.hideFakeLoading();
        }
		yield return null;
	}
}
