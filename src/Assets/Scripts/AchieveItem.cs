/*
 * Shows one achievement row, either a three-tier one or a single-unlock one, and lets the player
 * claim its gem reward once progress reaches the current tier's target. Progress is read from
 * GameData counters or unlock flags in init, compared with Global.achieve_target at the index
 * GameData.AchieveClaimCount gives for this type, and shown as a bar, labels and a button sprite.
 * OnClickClaim pays the reward, raises the claim count and calls setStar and init again. The
 * claimable state drives toCenter, which scrolls the shared achievement panel to the item.
 */
using UnityEngine;

public class AchieveItem : MonoBehaviour {
	
	
	//ui 属性
	public int TotalStarCount;
	public AchieveType achieveType;
	public UISprite[] spriteStars;
	public UILabel labelTarget;
	public UIButton spriteBtn;
	public UISprite spriteProgress;
	public UILabel labelProgress;
	public UILabel labelReward;
	public UISprite spriteGem;
	
	//data属性
	private bool isClickAble = false;
	
	
	
	
	
	
	
	/// <summary>
	/// Static, so a single claimable item sets it true for every instance; this class only ever
	/// sets it to true.
	/// </summary>
	public static bool isNeedClaim;
	
	//其他方法
	void OnEnable()
	{
		
		
		// Single-tier items hide the outer stars so only spriteStars[1] is shown, which is the one
		// setStar updates for them.
		if(TotalStarCount != 3)
		{
			spriteStars[0].gameObject.SetActiveRecursively(false);
			spriteStars[2].gameObject.SetActiveRecursively(false);
		}
		
		// init runs before toCenter because it sets isClickAble, which toCenter reads.
		init();
		
		toCenter();
		setStar(GameData.AchieveClaimCount[(int)achieveType]);
	}
	
	
	 public void toCenter() {
	
		if (isClickAble) {
			
			UIPanel panel = Instance<UIMain>.instance.panelAchievemant;
			UIScrollView scrollview = Instance<UIMain>.instance.scrollview_achievement;
			// Negating the item's position in the panel's local space gives the panel offset that
			// brings the item to the panel's origin.
			Vector3 targetPos = -panel.cachedTransform.InverseTransformPoint(transform.position);
			
			// On an axis the scroll view can't move, the current panel position is kept so the
			// spring moves along the scrolling axis only.
			if(!scrollview.canMoveHorizontally)
			{
				targetPos.x = panel.cachedTransform.localPosition.x;
			}
			if(!scrollview.canMoveVertically)
			{
				targetPos.y = panel.cachedTransform.localPosition.y;
			}
			
			SpringPanel.Begin(panel.cachedGameObject, targetPos, 6f);
		}
	}
	
	public void OnClickClaim()
	{
		if(!isClickAble)
			return;
		
		
		Instance<AudioController>.instance.play (AudioType.Sound_achievestar);
		
		// The reward is read at the current claim count, before it is raised below, so it pays the
		// tier just reached.
		Instance<UICoinGroup>.instance.reward(Global.achieve_reward[(int)achieveType,GameData.AchieveClaimCount[(int)achieveType]],CoinType.GEM);
		
		
		
		Transform parent = spriteGem.transform.parent;
		// The gem is reparented for a moment so its localPosition is expressed in the space the
		// reward animation is parented to; the old parent is restored straight after.
		spriteGem.transform.parent = Instance<UIMain>.instance.dialog.transform.parent;
		
		Instance<UICoinGroup>.instance.rewardAnimation(CoinType.GEM,spriteGem.transform.localPosition,Global.achieve_reward[(int)achieveType,GameData.AchieveClaimCount[(int)achieveType]],Instance<UIMain>.instance.dialog.transform.parent);
		
		spriteGem.transform.parent = parent;
		
		// Raising the count moves the item to its next tier, and init then reads the next target.
		GameData.AchieveClaimCount[(int)achieveType]++;
		
		setStar(GameData.AchieveClaimCount[(int)achieveType]);
		init();
		
		if(achieveType == AchieveType.WIN)
		{
			// After the increment, count minus one is the tier index that was just claimed.
			Platform.flurryEventAchievementWin(GameData.AchieveClaimCount[(int)achieveType]-1);
		}
		else if(achieveType == AchieveType.OPENPACKAGE)
		{
			Platform.flurryEventAchievementOpenPackages(GameData.AchieveClaimCount[(int)achieveType]-1);
		}
		else if(achieveType == AchieveType.COUNT_COACHMAX)
		{
			Platform.flurryEventAchievementCoachMax(GameData.AchieveClaimCount[(int)achieveType]-1);
		}
		
		
		
		
		// If this item can't be claimed any more, the panel scrolls to the first claimable item in
		// UIMain's list, if there is one.
		if(!isClickAble)
		{
			for(int i=0;i<Instance<UIMain>.instance.achievementItems.Length;i++)
			{
				if(Instance<UIMain>.instance.achievementItems[i].isClickAble)
				{
					Instance<UIMain>.instance.achievementItems[i].toCenter();
					break;
				}
			}
		}
		
	}
	
	public void init()
	{
		
		
		// Stays 0 for any type the switch doesn't handle.
		int progress = 0;
		switch(achieveType)
		{
		case AchieveType.WIN:
			progress = GameData.Achieve_Win;
			break;
		case AchieveType.SCORE:
			progress = GameData.Achieve_Score;
			break;
		case AchieveType.POINT3:
			progress = GameData.Achieve_3Point;
			break;
		case AchieveType.DUNK:
			progress = GameData.Achieve_Dunk;
			break;
		case AchieveType.PASS:
			progress = GameData.Achieve_Pass;
			break;
		case AchieveType.STEAL:
			progress = GameData.Achieve_Steal;
			break;
		case AchieveType.BLOCK:
			progress = GameData.Achieve_Block;
			break;
		case AchieveType.FOUL:
			progress = GameData.Achieve_Foul;
			break;
		case AchieveType.OPENPACKAGE:
			progress = GameData.Achieve_OpenPackage;
			break;
		case AchieveType.UNLOCK_RATE_S:
			// Unlock types report 1 when the condition holds and 0 otherwise, so their target is
			// expected to be 1.
			if(GameHelper.isUserHaveTeam(30) || GameHelper.isUserHaveTeam(31) )
			{
				progress = 1;
			}
			else
			{
				progress = 0;
			}
			break;
		case AchieveType.UNLOCK_EAST:
			if(GameData.IsUnLockMode[2])
			{
				progress = 1;
			}
			else
			{
				progress = 0;
			}
			break;
		case AchieveType.UNLOCK_WEST:
			if(GameData.IsUnLockMode[3])
			{
				progress = 1;
			}
			else
			{
				progress = 0;
			}
			break;
		case AchieveType.UNLOCK_FINAL:
			if(GameData.IsUnLockMode[4])
			{
				progress = 1;
			}
			else
			{
				progress = 0;
			}
			break;
		case AchieveType.UNLOCK_WORLD:
			if(GameData.IsUnLockMode[5])
			{
				progress = 1;
			}
			else
			{
				progress = 0;
			}
			break;
		case AchieveType.WIN_SHORT:
			progress = GameData.Achieve_WinLeagueCup[0];
			break;
		case AchieveType.WIN_LONG:
			progress = GameData.Achieve_WinLeagueCup[1];
			break;
		case AchieveType.WIN_EAST:
			progress = GameData.Achieve_WinLeagueCup[2];
			break;
		case AchieveType.WIN_WEST:
			progress = GameData.Achieve_WinLeagueCup[3];
			break;
		case AchieveType.WIN_FINAL:
			progress = GameData.Achieve_WinLeagueCup[4];
			break;
		case AchieveType.WIN_WORLD:
			progress = GameData.Achieve_WinLeagueCup[5];
			break;
		case AchieveType.LEVEL_OFFENSIVE:
			progress = GameHelper.getMaxLevel_OffensiveTeam();
			break;
		case AchieveType.LEVEL_BALANCE:
			progress = GameHelper.getMaxLevel_BalanceTeam();
			break;
		case AchieveType.LEVEL_CONTROL:
			progress = GameHelper.getMaxLevel_ControlTeam();
			break;
		case AchieveType.TEAMCOUNT:
			// A claim count of 3 means every tier is claimed, and the team total from Global is
			// shown in place of the player's count.
			if(GameData.AchieveClaimCount[(int)achieveType] == 3)
			{
				progress = Global.TeamCount;
			}
			else
			{
				progress = GameHelper.getUserHaveTeamCount();
			}
			break;
		case AchieveType.UNLOCK_CLOTHE:
			// Starts at 1 and drops to 0 on the first locked entry; an empty array leaves it at 1.
			progress = 1;
			for(int i=0;i<GameData.IsUnlockClothe.Length;i++)
			{
				if(!GameData.IsUnlockClothe[i])
				{
					progress = 0;
				}
			}
			break;
		case AchieveType.UNLOCK_ACTION:
			progress = 1;
			for(int i=0;i<GameData.IsUnlockAction.Length;i++)
			{
				if(!GameData.IsUnlockAction[i])
				{
					progress = 0;
				}
			}
			break;
		case AchieveType.UNLOCK_BALL:
			progress = 1;
			for(int i=0;i<GameData.IsUnlockBall.Length;i++)
			{
				if(!GameData.IsUnlockBall[i])
				{
					progress = 0;
				}
			}
			break;
		case AchieveType.COUNT_COACHMAX:
			// Counts coaches whose entries are all 25, leaving out columns 3 and 7: each of the 5
			// rows that has any other value takes one off, so two such rows give 3.
			progress = 5;
			for(int i=0;i<5;i++)
			{
				for(int j=0;j<8;j++)
				{
					if(GameData.CoachAdd[i,j] != 25 && j != 3 && j !=7)
					{
						progress --;
						break;
					}
				}
			}
			break;
		case AchieveType.COUNT_GETCOIN:
			progress = GameData.Achieve_GetCoinCount;
			break;
		case AchieveType.COUNT_GETGEM:
			progress = GameData.Achieve_GetGemCount;
			break;
		
		}
		
		if(TotalStarCount == 3)
		{
			// A count of 3 means all three tiers are claimed.
			if(GameData.AchieveClaimCount[(int)achieveType] != 3 )
			{
				if(progress >= Global.achieve_target[(int)achieveType,GameData.AchieveClaimCount[(int)achieveType]])
				{
					setCanClaim();
				}
				else
				{
					setCannotClaim();
				}
				
				// Bar width is progress over target scaled to 162 px, so 30 of 100 gives 48;
				// values past the target are capped at 162.
				int progressWidth = (int)((float)progress / Global.achieve_target[(int)achieveType,GameData.AchieveClaimCount[(int)achieveType]] * 162);
				progressWidth = progressWidth > 162 ? 162 : progressWidth;
				
				// Below 10 px the sprite is also scaled on x by width/10, so a width of 4 gives a
				// scale of 0.4; at 10 or more the scale goes back to one.
				if(progressWidth < 10)
				{
					spriteProgress.transform.localScale = spriteProgress.transform.localScale.setX(progressWidth/10f);
				}
				else
				{
					spriteProgress.transform.localScale = Vector3.one;
				}
				spriteProgress.SetDimensions(progressWidth, spriteProgress.height);
				labelTarget.text = Global.achieve_str_target[(int)achieveType,GameData.AchieveClaimCount[(int)achieveType]];
				labelProgress.text = progress + "/" + Global.achieve_target[(int)achieveType,GameData.AchieveClaimCount[(int)achieveType]];
				labelReward.text = "" + Global.achieve_reward[(int)achieveType,GameData.AchieveClaimCount[(int)achieveType]];
			}
			else//complete
			{
				// When complete, the last tier's (index 2) text and target are shown.
				labelTarget.text = Global.achieve_str_target[(int)achieveType,2];
				labelProgress.text = progress + "/" + Global.achieve_target[(int)achieveType,2];
				setComplete();
			}
		}
		else
		{
			//显示解锁
			if(GameData.AchieveClaimCount[(int)achieveType] != 1)
			{
				
				if(progress >= Global.achieve_target[(int)achieveType,0])
				{
					setCanClaim();
				}
				else
				{
					setCannotClaim();
				}
				
				int progressWidth = (int)((float)progress / Global.achieve_target[(int)achieveType,GameData.AchieveClaimCount[(int)achieveType]] * 162);
				progressWidth = progressWidth > 162 ? 162 : progressWidth;
				
				if(progressWidth < 10)
				{
					spriteProgress.transform.localScale = spriteProgress.transform.localScale.setX(progressWidth/10f);
				}
				else
				{
					spriteProgress.transform.localScale = Vector3.one;
				}
				spriteProgress.SetDimensions(progressWidth, spriteProgress.height);
				labelTarget.text = Global.achieve_str_target[(int)achieveType,0];
				labelProgress.text = progress + "/" + Global.achieve_target[(int)achieveType,0];
				labelReward.text =  "" + Global.achieve_reward[(int)achieveType,0];
			}
			else
			{
				labelTarget.text = Global.achieve_str_target[(int)achieveType,0];
				labelProgress.text = progress + "/" + Global.achieve_target[(int)achieveType,0];
				setComplete();
				
			}
		}
		
	}
	
	
	
	//ui辅助方法
	private void setCanClaim()
	{
		spriteBtn.normalSprite = "sprite_achievement_btn1";
		isClickAble = true;
		spriteProgress.SetDimensions(162, spriteProgress.height);
		isNeedClaim = true;
	}
	private void setCannotClaim()
	{
		spriteBtn.normalSprite = "sprite_achievement_btn2";
		isClickAble = false;
	}
	
	
 	
	/// <summary>
	/// Hides the gem and moves the reward label to the gem's place to show the finished state with
	/// a full bar.
	/// </summary>
	private void setComplete()
	{
		isClickAble = false;
		
		spriteBtn.normalSprite = "sprite_achievement_btn1";
		spriteGem.gameObject.SetActiveRecursively(false);
		labelReward.transform.localPosition = Vector3.zero;
		labelReward.text = "COMPLETE";
		
		spriteProgress.SetDimensions(162, spriteProgress.height);
	}
	
	
	
	
	
	
	/// <summary>
	/// Three-tier items light the first count stars, so a count of 2 lights stars 0 and 1 and grays
	/// star 2; single-tier items light the middle star once count is above 0.
	/// </summary>
	private void setStar(int count)
	{
		
		
		if(TotalStarCount == 3)
		{
			for(int i=0;i<3;i++)
			{
				if(i < count )
				{
					spriteStars[i].spriteName = "sprite_achievement_star";
				}
				else
				{
					spriteStars[i].spriteName = "sprite_achievement_star_gray";
				}
			}
		}
		else
		{
			if(count >0)
			{
				spriteStars[1].spriteName = "sprite_achievement_star";
			}
			else
			{
				spriteStars[1].spriteName =	"sprite_achievement_star_gray";
			}
		}
		
	}
	
}
