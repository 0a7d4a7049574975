/*
 * Draws one cell of the daily bonus grid and marks whether that day's reward has been taken. The
 * cell places itself from its index, seven columns to a row, and the column decides the reward
 * kind and the icon shown. Column 4 gives cards for a team and is worked out again on every
 * enable, since whether the cards would be too many can change. claim plays the taken-tag
 * animation and logs an analytics event.
 */
using UnityEngine;

public class DailyBonusItem : MonoBehaviour {
	
	public int indexInDailyBonus;
	public UISprite spriteBlack;
	public UISprite spriteTag;
	public UISprite spriteReward;
	public UITexture textureReward;
	public UILabel labelDay;
	public UILabel labelReward;
	
	
	void OnDestroy()
	{
		// Drops the texture reference when the cell is destroyed.
		textureReward.mainTexture = null;
	}
	
	void Awake () {
		
		// Column is index % 7 and row is index / 7; index 9 gives column 2 and row 1, so position
		// (-150, 2).
		transform.localPosition = new Vector3(-290 + 70 * (indexInDailyBonus%7),66 - 64 * (indexInDailyBonus/7));
		
		if( indexInDailyBonus%7==0 || indexInDailyBonus%7 == 3 )
		{
			spriteReward.spriteName = "sprite_bounus_coin";
			spriteReward.MakePixelPerfect();
			// Global.dailyBonus is indexed by row and then column, the same split as the layout.
			labelReward.text = "x " + Global.dailyBonus[indexInDailyBonus/7][indexInDailyBonus%7];
		}
		else if( indexInDailyBonus%7==1 || indexInDailyBonus%7 == 5 )
		{
			spriteReward.spriteName = "sprite_bounus_gem";
			spriteReward.MakePixelPerfect();
			labelReward.text = "x " + Global.dailyBonus[indexInDailyBonus/7][indexInDailyBonus%7];
		}
		else if( indexInDailyBonus%7==2 )
		{
			spriteReward.spriteName = "sprite_bounus_normal";
			spriteReward.SetDimensions(40,40);
			labelReward.text = "x " + Global.dailyBonus[indexInDailyBonus/7][indexInDailyBonus%7];
		}
		else if( indexInDailyBonus%7==6 )
		{
			spriteReward.spriteName = "sprite_bounus_advance";
			spriteReward.SetDimensions(40,40);
			labelReward.text = "x " + Global.dailyBonus[indexInDailyBonus/7][indexInDailyBonus%7];
		}
		else if( indexInDailyBonus%7==4 )
		{
			// If adding this reward to the team's card count would be too many, coins are shown in
			// place of the team logo, worth the reward times packageReward_normal[3].
			if(GameHelper.isCardTooMuch(GameData.CardsCount[GameHelper.getDailyBonusTeamIndex()] + Global.dailyBonus[indexInDailyBonus/7][indexInDailyBonus%7],GameHelper.getDailyBonusTeamIndex()))
			{
				spriteReward.spriteName = "sprite_bounus_coin";
				textureReward.mainTexture = null;
				labelReward.text = "x " + Global.dailyBonus[indexInDailyBonus/7][indexInDailyBonus%7] * Global.packageReward_normal[3];
				spriteReward.gameObject.SetActiveRecursively(true);
			}
			else
			{
				spriteReward.gameObject.SetActiveRecursively(false);
				// The team logo is loaded from Resources under Logo/ with the team index as its
				// name.
				textureReward.mainTexture = Resources.Load("Logo/"+ GameHelper.getDailyBonusTeamIndex(), typeof(Texture)) as Texture;
				labelReward.text = "x " + Global.dailyBonus[indexInDailyBonus/7][indexInDailyBonus%7];
			}
			
		}
		
		// Days are shown counting from 1.
		labelDay.text = "" + (indexInDailyBonus+1);
	}
	
	void OnEnable() {
		
		// Days before CurrentDay are shown as taken; today is shown as taken only once its bonus
		// has been claimed.
		if( GameData.CurrentDay > indexInDailyBonus )
		{
			spriteTag.gameObject.SetActiveRecursively(true);
			spriteBlack.gameObject.SetActiveRecursively(true);
		}
		else if( (GameData.CurrentDay == indexInDailyBonus) && GameData.IsGetCurrentDayBonus )
		{
			spriteTag.gameObject.SetActiveRecursively(true);
			spriteBlack.gameObject.SetActiveRecursively(true);
		}
		else
		{
			spriteTag.gameObject.SetActiveRecursively(false);
			spriteBlack.gameObject.SetActiveRecursively(false);
		}
		
		if( indexInDailyBonus%7==4 )
		{
			if(GameHelper.isCardTooMuch(GameData.CardsCount[GameHelper.getDailyBonusTeamIndex()] + Global.dailyBonus[indexInDailyBonus/7][indexInDailyBonus%7],GameHelper.getDailyBonusTeamIndex()))
			{
				spriteReward.spriteName = "sprite_bounus_coin";
				textureReward.mainTexture = null;
				labelReward.text = "x " + Global.dailyBonus[indexInDailyBonus/7][indexInDailyBonus%7] * Global.packageReward_normal[3];
				spriteReward.gameObject.SetActiveRecursively(true);
			}
			else
			{
			
				spriteReward.gameObject.SetActiveRecursively(false);
				textureReward.mainTexture = Resources.Load("Logo/"+ GameHelper.getDailyBonusTeamIndex(), typeof(Texture)) as Texture;
				labelReward.text = "x " + Global.dailyBonus[indexInDailyBonus/7][indexInDailyBonus%7];
				
			}
		}
		
		
		
	}
	
	public void claim()
	{
		spriteBlack.gameObject.SetActiveRecursively(true);
		spriteTag.gameObject.SetActiveRecursively(true);
		
		// The tag fades in over 0.3 s while shrinking from 1.5x to its normal size.
		TweenAlpha alpha = spriteTag.GetComponent<TweenAlpha>();
		alpha.enabled = true;
		alpha.from = 0f;
        alpha.to = 1f;
        alpha.duration = 0.3f;
        alpha.ResetToBeginning();
        alpha.PlayForward();

        TweenScale scale = spriteTag.GetComponent<TweenScale>();

        scale.enabled = true;
        scale.from = Vector3.one * 1.5f;
        scale.to = Vector3.one;
        scale.duration = 0.3f;
        scale.ResetToBeginning();
        scale.PlayForward();
		
		Platform.flurryEventDailyBonus (indexInDailyBonus);
	}
}
