/*
 * Shows one team card: its logo and type background from LoadData.teamDatas, and its level,
 * card-count bar and upgrade marks from GameData. In the team-manage scene, clicks work with
 * UITeamManage in two modes. In normal selection, the focused card gets the shared tag, the
 * upgrade button and either the cost or the requirement info. During combine progress, each click
 * toggles this card's contribution to the shared combineSelectCount. Start runs refreshInfomation
 * and then OnUnFocus. If changeLevel is called, its stored level text then replaces the label
 * wherever the level is shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UICard : MonoBehaviour {
	public  int  indexInTeamData;						//这个牌在TEAM_DATA中的序号，用于确认是什么球队以及图片显示
	/// <summary>
	/// When this is false, OnEnable hides the upgrade button, tag and count bar, and
	/// refreshCardCount keeps the upgrade effect and tag hidden.
	/// </summary>
	public  bool isUseUpdateThings = false;
	public  bool isHideLevelAndRate = false;
	public  CardType cardType = CardType.OFFENSIVE;	//可变化ctrlTeam

	public UIButton btnUpgrate;
	public UISprite spriteCount;
	public UISprite spriteCountBg;
	public UISprite spriteCost;
	public UISprite spriteUpgradeTag;
	public UISprite spriteUpgradeEffect;
	public UISprite spriteBg;
	public UITexture textureLogo;
	public UILabel	 labelName;
	public UILabel	 labelCount;
	public UILabel	 labelLevel;
	public UILabel	 labelRate;

	public UILabel   labelCost;

	public UILabel   labelLevel_Text;
	public UILabel   labelRate_Text;

	public GameObject ojLabelInfo;
	public GameObject ojBtnUpgradeThing;

	private string level;		//进度条上显示等级
	/// <summary>
	/// Set by changeLevel; once it is true, Start, OnEnable and refreshCardCount overwrite the
	/// level label with the stored level text.
	/// </summary>
	private bool isComLevel = false;

	/// <summary>
	/// This is a private copy of UITeamManage's tag, created lazily in combine mode and destroyed
	/// in OnDestroy.
	/// </summary>
	private UISprite spriteTag;

	/// <summary>
	/// isCombine marks whether this card is contributing in combine mode, and combineSelectCount is
	/// how many of its cards were added to the shared total, so deselecting subtracts exactly that
	/// amount.
	/// </summary>
	public bool isCombine = false;
	public int	combineSelectCount = 0;

	void OnDestroy()
	{
		textureLogo.mainTexture = null;
		if (spriteTag != null) {
			Destroy (spriteTag);
			spriteTag = null;
		}

	}

	void Start () {

		// refreshInfomation already calls refreshCardCount; OnUnFocus then hides the upgrade
		// button and refreshes the counts again.
		refreshInfomation ();

		OnUnFocus ();

		if (isComLevel) {
			labelLevel.text = level;
		}

		//升级标志动画
		TweenScale tweenScale = spriteUpgradeTag.GetComponent<TweenScale> ();
		tweenScale.enabled = true;
		tweenScale.from = Vector3.one;
		tweenScale.to = new Vector3 (1,1.2f,1);
		tweenScale.duration = 0.5f;
		tweenScale.ResetToBeginning ();
		tweenScale.PlayForward ();


		ojLabelInfo.GetComponent<UILabel> ().color = Color.white;
		labelCost.parent.GetComponent<UILabel> ().color = Color.white;
	}

	public void refreshInfomation()
	{
		//logo
		textureLogo.mainTexture = (Resources.Load ("Logo/" + indexInTeamData, typeof(Texture)) as Texture);
		
		textureLogo.MakePixelPerfect ();
		textureLogo.transform.localScale = Vector3.one * 0.4f;
		
		//var控制
		cardType = (CardType)(LoadData.teamDatas [indexInTeamData].data_type - 1);	//-1 将数据从ｄｂ读出的 1，2，3　转换为　0，1，2 对应类型
		
		// 卡牌背景
		if( cardType == CardType.OFFENSIVE ) {
			spriteBg.spriteName = "sprite_card_offesneBg";
		} else if (cardType == CardType.CONTROL) {
			spriteBg.spriteName = "sprite_card_controlBg";
		} else if( cardType == CardType.BALANCE){
			spriteBg.spriteName = "sprite_card_balanceBg";
		}
		
		//name
		labelName.text = LoadData.teamDatas [indexInTeamData].data_name.ToUpper();
		
		//rate
		labelRate.text = LoadData.teamDatas [indexInTeamData].data_rate;
		
		refreshCardCount ();
	}


	void OnClick()
	{
		// Clicks count only in the team-manage scene after the tutorial. Clicking another card
		// focuses it, and clicking the already-selected card unfocuses it and hides the shared
		// tag.
		if (UnityEngine.Application.loadedLevel == Global.sceneTeamManage) {		//TeamManage

			if(!GameData.IsFinishTutorial) return;

			Instance<UITeamManage>.instance.spriteHand.gameObject.SetActiveRecursively (false);

			if (Instance<UITeamManage>.instance.currentSelectTeamIndex != indexInTeamData) {
				OnFocus ();
			} else {
				OnUnFocus ();
				Instance<UITeamManage>.instance.spriteTag.gameObject.SetActiveRecursively (false);

				//不在组合阶段才能取消选择
				if(!Instance<UITeamManage>.instance.isInCombineProgress)
				{
					Instance<UITeamManage>.instance.currentSelectTeamIndex = -1;	//两次选择同一个球队=选择无球队
				}
			}
		}
	}

	public void OnEnable()
	{
		if(!isUseUpdateThings) {
			btnUpgrate		.gameObject.SetActiveRecursively (false);		//升级按钮
			spriteUpgradeTag.gameObject.SetActiveRecursively (false);		//升级标志
			labelCount	 	.gameObject.SetActiveRecursively (false);		//进度条上的数字
			spriteCount	 	.gameObject.SetActiveRecursively (false);		//进度条
			spriteCountBg	.gameObject.SetActiveRecursively (false);		//进度条背景
		}

		if (isHideLevelAndRate) {
			labelLevel		.gameObject.SetActiveRecursively (false);
			labelLevel_Text	.gameObject.SetActiveRecursively (false);
			
			labelRate       .gameObject.SetActiveRecursively (false);
			labelRate_Text  .gameObject.SetActiveRecursively (false);
		}

		//进度条上显示等级
		if (isComLevel) {
			labelLevel.text = level;
		}
	}

	public void OnClickUpgrate()
	{
		Instance<UITeamManage>.instance.showUpGrade ();

		if(!GameData.IsFinishTutorial) return;
	}

	public void OnFocus()
	{
		//用来升级
		if (isUseUpdateThings) {
			//正常情况
			if(!Instance<UITeamManage>.instance.isInCombineProgress) {
				spriteUpgradeTag.gameObject.SetActiveRecursively (false);	//升级标志
				// The shared tag is moved under this card, with a depth one below the card sprite
				// so that it draws behind it.
				Instance<UITeamManage>.instance.spriteTag.transform.parent = this.transform;
				Instance<UITeamManage>.instance.spriteTag.depth = this.transform.GetComponent<UISprite>().depth - 1;
				Instance<UITeamManage>.instance.spriteTag.gameObject.SetActiveRecursively (true);
				Instance<UITeamManage>.instance.spriteTag.transform.localPosition = new Vector3(0,-17,0);
				btnUpgrate.gameObject.SetActiveRecursively (true);			//升级按钮

				//若牌符合升级条件，显示显示则为消耗多少球币升级的UI。反之显示牌升级条件的UI
				if(isCanUpgrade() && indexInTeamData < Global.TeamCount)
				{
					// The cost is indexed by level minus one, so a level 3 card shows
					// card_upgrade_cost[2]; levels 8 and up show the gem icon instead of the coin.
					labelCost.text = string.Empty + Global.card_upgrade_cost[GameData.TeamLevel[indexInTeamData] - 1];

					//钻石
					if( GameData.TeamLevel[indexInTeamData] >= 8 ) {
						spriteCost.spriteName = "sprite_coingroup_gem";
					} else { //球币
						spriteCost.spriteName = "sprite_coingroup_coin";
					}

					ojLabelInfo.SetActiveRecursively(false);
					ojBtnUpgradeThing.SetActiveRecursively(true);
				}
				else
				{
					ojLabelInfo.SetActiveRecursively(true);
					ojBtnUpgradeThing.SetActiveRecursively(false);
				}
			} else {
				//选择的对象是新球卡　或 卡牌数量为0则无法选择
				if(!isCombine && Instance<UITeamManage>.instance.combineSelectCount >= Instance<UITeamManage>.instance.combineNeedConut
				   || ( GameData.CardsCount[indexInTeamData] == 0 )) {
					return;
				}

				if(spriteTag == null) {
					spriteTag = Instantiate(Instance<UITeamManage>.instance.spriteTag) as UISprite;
					spriteTag.transform.parent = transform;
					spriteTag.transform.localScale = MathHelper.setY( Vector3.one, 0.85f );
					spriteTag.depth = transform.GetComponent<UISprite>().depth - 1;
					spriteTag.transform.localPosition = MathHelper.setY( Vector3.one, -3);
				}

				if(!isCombine) {
					spriteTag.gameObject.SetActiveRecursively (true);
					isCombine = true;

					// The contribution is capped at what is still needed. For example, with a need
					// of 5, 3 already chosen and 4 cards here, the card adds 2, the total reaches
					// 5 and the upgrade controls appear.
					if(Instance<UITeamManage>.instance.combineSelectCount + GameData.CardsCount[indexInTeamData] <= Instance<UITeamManage>.instance.combineNeedConut) {
						combineSelectCount = GameData.CardsCount[indexInTeamData];
					} else {
						combineSelectCount = Instance<UITeamManage>.instance.combineNeedConut - Instance<UITeamManage>.instance.combineSelectCount;
					}

					Instance<UITeamManage>.instance.combineSelectCount += combineSelectCount;
					Instance<UITeamManage>.instance.labelCombineCount.text = Instance<UITeamManage>.instance.combineSelectCount + "/" + Instance<UITeamManage>.instance.combineNeedConut;

					if( Instance<UITeamManage>.instance.combineSelectCount >= Instance<UITeamManage>.instance.combineNeedConut ) {
						Instance<UITeamManage>.instance.spriteRightBtnBg.gameObject.SetActiveRecursively(true);
						Instance<UITeamManage>.instance.btnUpgrade.gameObject.SetActiveRecursively(true);  //升级按钮
					}
				} else {
					spriteTag.gameObject.SetActiveRecursively (false);
					isCombine = false;

					// Deselecting removes exactly what this card added and hides the upgrade
					// controls, since the total can no longer be marked complete.
					Instance<UITeamManage>.instance.combineSelectCount -= combineSelectCount;
					combineSelectCount = 0;

					Instance<UITeamManage>.instance.labelCombineCount.text = Instance<UITeamManage>.instance.combineSelectCount + "/" + Instance<UITeamManage>.instance.combineNeedConut;

					Instance<UITeamManage>.instance.spriteRightBtnBg.gameObject.SetActiveRecursively(false);
					Instance<UITeamManage>.instance.btnUpgrade.gameObject.SetActiveRecursively(false);  //升级按钮
				}
			}

		} else {
			btnUpgrate.gameObject.SetActiveRecursively (false);
		}

		//概念上只同一时间只能有一个 解决在android上一次能选择2个
		if (Instance<UITeamManage>.instance.currentSelectTeamIndex >= 0 &&
			    Instance<UITeamManage>.instance.currentSelectTeamIndex != indexInTeamData) {
			
			
			// The previously selected card is found in the cards list by indexInTeamData and
			// unfocused, and the search stops at the first match.
			for(int i = 0; i < Instance<UITeamManage>.instance.cards.Count; i++) 
			{
				if(Instance<UITeamManage>.instance.cards[i].indexInTeamData == Instance<UITeamManage>.instance.currentSelectTeamIndex) {
					Instance<UITeamManage>.instance.cards[i].OnUnFocus();
					break;
				}
			}
		}
		//不在组合阶段才能记录当前被选择目标
		if(!Instance<UITeamManage>.instance.isInCombineProgress ) {
			Instance<UITeamManage>.instance.currentSelectTeamIndex = indexInTeamData;
		}
	}

	public void OnUnFocus()
	{
		//升级不可见
		btnUpgrate.gameObject.SetActiveRecursively (false);

		//卡牌数情况
		refreshCardCount ();
	}

	
	//卡牌数量情况 共用用来选中牌
	public void refreshCardCount()
	{
		//选中标志不可见
		if( spriteTag!=null) spriteTag.gameObject.SetActiveRecursively (false);
		if(isCanUpgrade() && isUseUpdateThings)
		{
			spriteUpgradeEffect.gameObject.SetActiveRecursively(true);
		}
		else
		{
			spriteUpgradeEffect.gameObject.SetActiveRecursively(false);
		}
		// Indices at or beyond TeamCount have no GameData entry, so only the effect and tag
		// visibility are updated for them.
		if (indexInTeamData >= Global.TeamCount) {
			return;
		}

		//根据　卡牌ｌｅｖｅｌ 面板显示上　卡牌等级
		labelLevel		.text  = string.Empty + GameData.TeamLevel[indexInTeamData];
		
		//卡牌数量情况
		if (GameData.TeamLevel [indexInTeamData] - 1 != 9) {
			labelCount.text = GameData.CardsCount [indexInTeamData] + "/" + 
				Global.card_upgrade_total [GameData.TeamLevel [indexInTeamData] - 1];
		} else {
			labelCount.text = "MAX";
		}
		
		//不显示卡牌升级标志时
		if (isUseUpdateThings) {
			//1.该卡满足升级条件 -- 已经可以升级  2.该卡不满足升级条件 -- 未数值达目标
			if (isCanUpgrade()) {
				spriteUpgradeTag.gameObject.SetActiveRecursively (true);	//升级标志
			} else {
				spriteUpgradeTag.gameObject.SetActiveRecursively (false);	//升级标志
			}
		} else {
			spriteUpgradeTag.gameObject.SetActiveRecursively (false);
		}
		
		//进度条替换
		float currentWidth = 102.0f;  //绘制出来的进度条最大长度
		
		if ((GameData.TeamLevel [indexInTeamData] - 1) != 9) {
			// For example, 3 cards of 10 needed gives 102 * 3 / 10 = 30.6, which is capped at 102
			// and truncated to 30.
			currentWidth = 102.0f * GameData.CardsCount [indexInTeamData] / Global.card_upgrade_total [GameData.TeamLevel [indexInTeamData] - 1];
		}
		currentWidth = (int)(currentWidth > 102.0f ? 102.0f : currentWidth);
		spriteCount.SetDimensions ((int)currentWidth, 12);
		
		// Below 10, the x scale is set to width / 10, so width 5 gives scale 0.5; otherwise the
		// scale resets to one.
		if (spriteCount.width < 10) {
			spriteCount.transform.localScale = MathHelper.setX(spriteCount.transform.localScale, spriteCount.width / 10f);
		} else {
			spriteCount.transform.localScale	= Vector3.one;
		}

		if (isComLevel) {
			labelLevel.text = level;
		}
	}

	/// <summary>
	/// Uses the same target width as refreshCardCount, but animates down to it from a full bar
	/// instead of setting it directly.
	/// </summary>
	public void playReduceAnimation()
	{
		//进度条替换
		float currentWidth = 102.0f;  //绘制出来的进度条最大长度

		if ((GameData.TeamLevel [indexInTeamData] - 1) != 9) {
			currentWidth = 102.0f * GameData.CardsCount [indexInTeamData] / Global.card_upgrade_total [GameData.TeamLevel [indexInTeamData] - 1];
		}
		currentWidth = (int)(currentWidth > 102.0f ? 102.0f : currentWidth);
		StartCoroutine (ChangeLength ((int)currentWidth));
	}

	/// <summary>
	/// After the frame ends, the bar resets to a full 102 and shrinks one unit per wait of at least
	/// 0.01 s until it reaches the target. For targets under 10 it stops at width 10 and scales x
	/// instead, so a target of 4 ends at scale 0.4.
	/// </summary>
	private IEnumerator ChangeLength(int targetWidth)
	{
		yield return new WaitForEndOfFrame ();
		//设置spriteCount的初始位置。无牌时的显示。因为spriteCount的scale的x发生变化时，牌获取到的数量发生变动时，进度条长度会是xx/xx+2，所以改变其长度是在加牌时有效。
		//之前存在加牌时和减牌时，都没有调用refreshCardCount()。所以减牌时进度条也在动画。加牌时由于没有调用而长度不同步。
		spriteCount.transform.localScale	= Vector3.one;
		spriteCount.SetDimensions (102, 12);

		while( true ) {
			yield return new WaitForSeconds(0.01f);
			if( spriteCount.width > targetWidth ) {
				spriteCount.width --;

				if( spriteCount.width == 10 && targetWidth < 10 ) {
					spriteCount.transform.localScale = MathHelper.setX(spriteCount.transform.localScale, targetWidth / 10f);
					break;
				}
			} else {
				break;
			}
		}
	}

	//显示球卡品级在进度条上
	public void changeLevel(int _level)
	{
		isComLevel = true;
		level = string.Empty + _level;
	}

	public bool isCanUpgrade()
	{
		// Outside the team-manage scene, no card ever reports itself upgradable.
		if (UnityEngine.Application.loadedLevel != Global.sceneTeamManage) {
			return false;
		}

		//最大32位的牌球
		if (indexInTeamData < Global.TeamCount && GameData.TeamLevel [indexInTeamData] < 10 && 
		    GameData.CardsCount [indexInTeamData] >= Global.card_upgrade_total [GameData.TeamLevel [indexInTeamData] - 1]) {
			return true;
		}
		return false;
	}

	public int getRate()
	{
		// The tier lists are checked from D up to S and the first match wins, returning 0 to 4. A
		// team in none of the lists also returns 0, the same as D.
		if (MathHelper.isArrayHaveNum (GameHelper.getRateDTeam (), indexInTeamData)) {
			return 0;
		}
		if (MathHelper.isArrayHaveNum (GameHelper.getRateCTeam (), indexInTeamData)) {
			return 1;
		}
		if (MathHelper.isArrayHaveNum (GameHelper.getRateBTeam (), indexInTeamData)) {
			return 2;
		}
		if (MathHelper.isArrayHaveNum (GameHelper.getRateATeam (), indexInTeamData)) {
			return 3;
		}
		if (MathHelper.isArrayHaveNum (GameHelper.getRateSTeam (), indexInTeamData)) {
			return 4;
		}

		return 0;
	}

}
