/*
 * Keeps the top bar's coin, gem and heart labels in step with the totals held by Platform and
 * GameData, and runs the heart refill and bought-time countdowns. FixedUpdate moves each shown
 * count a step at a time toward its real value, using getSpeed to size the step, while Update
 * calls updateTime every frame to add regenerated hearts and rewrite the timer labels. cost and
 * reward change the real totals and save them, so the labels catch up on later FixedUpdates.
 * refresh snaps every shown value and the pre* fields to the real ones. The shared dialog offers a
 * gem-paid heart refill and restores the camera afterwards.
 */
using UnityEngine;
using System;

public class UICoinGroup : Instance<UICoinGroup>
{
	//外部控制的Prefab变量--------------begine
	public GameObject prefabCoin;
	public GameObject prefabGem;
	public GameObject prefabHeart;
	
	public UILabel labelCoinCount;
	public UILabel labelGemCount;
	public UILabel labelHeartCount;
	
	public UISprite spriteCoin;
	public UISprite spriteGem;
	public UISprite spriteHeart;
	
	/// <summary>
	/// Spawns the flying icons used by the reward and cost animations below.
	/// </summary>
	private CoinGroupAnimation coinAnimation = new CoinGroupAnimation();//文字动画
	
	
	/// <summary>
	/// Counts currently shown on the labels; they trail the real totals so changes roll up or down
	/// instead of jumping.
	/// </summary>
	Int32 preCoinCount = 0;
	Int32 preGemCount = 0;
	Int32 preHeartCount = 0;
	
	public UILabel labelTime;
	public UILabel labelLeftMaxTime;
	public UIDialog dialog;
	public UILabel labelHeartCost;

	/// <summary>
	/// Seconds elapsed since the stored start time of whichever timer updateTime handled last.
	/// </summary>
	private Int32 timeOffest;	
	

	void Awake ()
	{
		base.Awake();
		refresh();
	}
	
	
	void Start ()
	{
		updateTime();
		dialog.gameObject.SetActiveRecursively(false);
	}
	
	void FixedUpdate ()
	{
		if(preCoinCount != Platform.getCoinCount())
		{
			// The step is at most the gap (see getSpeed), so a count never passes its target and
			// the loop stops exactly on it.
			int speed = getSpeed(Mathf.Abs(Platform.getCoinCount() - preCoinCount));
			if(preCoinCount > Platform.getCoinCount())
			{
				preCoinCount -= speed;
			}
			else
			{
				preCoinCount += speed;
			}
			labelCoinCount.text = preCoinCount.ToString();

		}
		
		if(preGemCount != Platform.getGemCount())
		{
			int speed = getSpeed(Mathf.Abs(Platform.getGemCount() - preGemCount));
			if(preGemCount > Platform.getGemCount())
			{
				preGemCount -= speed;
			}
			else
			{
				preGemCount += speed;
			}
			labelGemCount.text = preGemCount.ToString();
		}
		
		if(preHeartCount != GameData.HeartCount)
		{
			int speed = getSpeed(Mathf.Abs(GameData.HeartCount - preHeartCount));
			if(preHeartCount > GameData.HeartCount)
			{
				preHeartCount -= speed;
			}
			else
			{
				preHeartCount += speed;
			}
			labelHeartCount.text = preHeartCount.ToString();
		}
		
	}
	
	//每帧的调用
	void Update()
	{
		updateTime();
	}
	
	/*---------------------- end internal methods----------*/
	void OnEnable( )
	{
		refresh();
	}
	

	
	//根据数量多少来确定速度
	int getSpeed(int d)
	{
		// In the game scene the step is small and fixed, so counts roll slowly there: a gap of 500
		// moves 3 per tick.
		if(Application.loadedLevel == Global.sceneGame)
		{
			if(d>1000)
				return 10;
			else if(d >100)
				return 3;
			else
				return 1;
		}
		
		// Elsewhere the step is the power of ten just below the gap, so the gap shrinks one digit
		// at a time: d=250 gives 100, then d=50 gives 10, and d=10 gives 1.
		for (int i = 1; i < 20; i++) 
		{
			if(d <= (int)Mathf.Pow(10,i))
				return (int)Mathf.Pow(10,i-1);
		}
		return 1;
	}
	
	void updateTime()
	{
		if(GameData.TimeLackOfHeart > 0)
		{
			// Seconds since 1 Jan 2000 on the local clock, the same base that cost stores into
			// TimeLackOfHeart.
			Int32 timeNow = (Int32)(DateTime.Now - new DateTime(2000, 1, 1)).TotalSeconds;
			timeOffest = Mathf.Abs(timeNow - GameData.TimeLackOfHeart);			
			
			// 回复体力 0.25h/个
			Int32 paid = timeOffest / 900;
			
			if (paid >= 1)
			{
				// Moving the start forward by whole 900-second periods keeps the leftover seconds:
				// at offset 2000, 2 hearts are added and the start moves 1800 s, so 200 s already
				// count toward the next heart.
				GameData.TimeLackOfHeart += paid * 900;
			}
			
			// Hearts gained by regeneration are capped at 10.
			GameData.HeartCount = GameData.HeartCount + paid > 10 ? 10 : GameData.HeartCount + paid;
		
			// A full bar ends regeneration: the timer is hidden and a zero start time stops this
			// block running on later frames.
			if(GameData.HeartCount == 10)
			{
				labelHeartCount.text = "MAX";	
				labelTime.gameObject.SetActiveRecursively(false);
				GameData.TimeLackOfHeart = 0;		    
				
			}
			else
			{
				labelHeartCount.text = GameData.HeartCount.ToString();
				
				
				Global.stringBuilder.Remove(0,Global.stringBuilder.Length);
				Global.stringBuilder.Append("More in: ");
											
				// Countdown to the next 15-minute heart: at offset 200, 200/60=3, so the label
				// reads "More in: 11m 39s"; from the 14th minute on, only seconds are shown.
				if(timeOffest / 60 >= 14)
				{
					Global.stringBuilder.Append(59 - timeOffest % 60);
					Global.stringBuilder.Append("s");
					labelTime.text = Global.stringBuilder.ToString();
				}
				else
				{
					Global.stringBuilder.Append(14 - timeOffest / 60);
					Global.stringBuilder.Append("m ");
					Global.stringBuilder.Append(59 - timeOffest % 60);
					Global.stringBuilder.Append("s");
					labelTime.text = Global.stringBuilder.ToString(); 
				}
			}
			// Syncing the shown value here stops FixedUpdate from rolling the heart label over the
			// text just written.
			preHeartCount = GameData.HeartCount;
		}
		
		if(GameData.TimeOfBuyPhysical > 0)
		{
			labelTime.gameObject.SetActiveRecursively(false);
			// Seconds since the start of the current day of the month, matching how
			// TimeOfBuyPhysical is compared here.
			Int32 timeNow = DateTime.Now.Day * 24 * 3600 + DateTime.Now.Hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second;
			timeOffest = Mathf.Abs(timeNow - GameData.TimeOfBuyPhysical);			
			
			Int32 hourLeft = timeOffest/(3600);
			Int32 minLeft = timeOffest/(60);
			// indexOfBuyPhysical chooses a 1, 6 or 12 hour window; once it is used up both fields
			// are cleared and the label hidden, which also makes cost deduct hearts again.
			if(GameData.indexOfBuyPhysical == 1)
			{	
				if(hourLeft >= 1)
				{
					GameData.TimeOfBuyPhysical = 0;
					GameData.indexOfBuyPhysical = 0;
					labelLeftMaxTime.gameObject.SetActiveRecursively(false);	
				}
				else
				{
					// With a one-hour window the minutes left are shown directly: 20 minutes in,
					// the label reads "39m".
					labelLeftMaxTime.text = (59-minLeft).ToString()+"m";
				}
			}
			else if(GameData.indexOfBuyPhysical == 2)
			{
				if(hourLeft >= 6)
				{
					GameData.TimeOfBuyPhysical = 0;
					GameData.indexOfBuyPhysical = 0;
					labelLeftMaxTime.gameObject.SetActiveRecursively(false);	
				}
				else
				{
					Global.stringBuilder.Remove(0,Global.stringBuilder.Length);
					if(hourLeft >= 5)
					{
						Global.stringBuilder.Append(59-minLeft);
						Global.stringBuilder.Append("m");
						labelLeftMaxTime.text = Global.stringBuilder.ToString();
					}
					else
					{
						// Whole hours left are shown until the last hour: 2 hours into the 6-hour
						// window the label reads "3h".
						Global.stringBuilder.Append(5-hourLeft);
						Global.stringBuilder.Append("h");
						labelLeftMaxTime.text = Global.stringBuilder.ToString();
					}		

				}
			}
			else if(GameData.indexOfBuyPhysical == 3)
			{
				if(hourLeft >= 12)
				{
					GameData.TimeOfBuyPhysical = 0;
					GameData.indexOfBuyPhysical = 0;
					labelLeftMaxTime.gameObject.SetActiveRecursively(false);	
				}
				else
				{
					Global.stringBuilder.Remove(0,Global.stringBuilder.Length);
					if(hourLeft >= 11)
					{
						Global.stringBuilder.Append(59-minLeft);
						Global.stringBuilder.Append("m");
						labelLeftMaxTime.text = Global.stringBuilder.ToString();
					}
					else
					{
						Global.stringBuilder.Append(11-hourLeft);
						Global.stringBuilder.Append("h");
						labelLeftMaxTime.text = Global.stringBuilder.ToString();
					}
				}
			}
		}
		
	}
	
	public void refresh()//刷新TOP条
	{
		labelCoinCount.text = Platform.getCoinCount().ToString();
		labelGemCount.text = Platform.getGemCount().ToString();
		labelHeartCount.text = GameData.HeartCount.ToString();

		preCoinCount = Platform.getCoinCount();
		preGemCount = Platform.getGemCount();
		preHeartCount = GameData.HeartCount;
		
		// Same max-heart handling as in updateTime, so a full bar shows "MAX" right after a
		// refresh.
		if(GameData.HeartCount == 10)
		{
			labelHeartCount.text = "MAX";	
			labelTime.gameObject.SetActiveRecursively(false);
			GameData.TimeLackOfHeart = 0;		    
			
		}
		
		// The bought-time label is shown only while a bought window is running.
		if(GameData.TimeOfBuyPhysical == 0 && GameData.indexOfBuyPhysical == 0)
		{
			labelLeftMaxTime.gameObject.SetActiveRecursively(false);
		}
		else
		{
			if(!labelLeftMaxTime.gameObject.active)
				labelLeftMaxTime.gameObject.SetActiveRecursively(true);
		}
		
		dialog.gameObject.SetActiveRecursively(false);
		
		//隐藏加号
		if(transform.Find("SpriteBg/BtnPlusCoin") != null)
			(transform.Find("SpriteBg/BtnPlusCoin").gameObject).SetActiveRecursively(false);
		
		if(transform.Find("SpriteBg/BtnPlusGem") != null)
			(transform.Find("SpriteBg/BtnPlusGem").gameObject).SetActiveRecursively(false);
		
		if(transform.Find("SpriteBg/BtnPlusHeart") != null)
			(transform.Find("SpriteBg/BtnPlusHeart").gameObject).SetActiveRecursively(false);
		
	}


	//花费物品
	public bool cost(Int32 costCount, CoinType coinType  )//花费 返回true or false
	{
		switch(coinType)
		{
		case CoinType.COIN:
			// When the balance is short, false is returned and nothing is spent, saved or played.
			if(Platform.getCoinCount() < costCount)
			{
				return false;
			}
			Platform.addCoinCount(-costCount);
			Instance<AudioController>.instance.play(AudioType.Sound_costcoin);
			break;
		case CoinType.GEM:
			if(Platform.getGemCount() < costCount)
			{
				return false;
			}
			Platform.addGemCount(-costCount);
			Instance<AudioController>.instance.play(AudioType.Sound_costgem);
			break;
		case CoinType.HEART:
			if(GameData.HeartCount < costCount)
			{
				return false;
			}
			
			// While a bought window is running, the check above still applies but no hearts are
			// taken.
			if(GameData.TimeOfBuyPhysical == 0 && GameData.indexOfBuyPhysical == 0)
			{
				GameData.HeartCount -= costCount;
			}
			
			// Dropping from full to 9 starts the regeneration clock that updateTime counts from.
			if(GameData.HeartCount == 9)
			{
				GameData.TimeLackOfHeart =(Int32)(DateTime.Now - new DateTime(2000, 1, 1)).TotalSeconds;
				labelTime.gameObject.SetActiveRecursively(true);
			}
			Instance<AudioController>.instance.play(AudioType.Sound_costgem);
			break;
		}
		// Each successful cost is saved, so the label roll in FixedUpdate shows values that are
		// already stored.
		GameData.save();
		return true;
	}
	
	//获得物品
	public void reward(Int32 rewardCount, CoinType coinType)
	{
		switch(coinType)
		{
		case CoinType.COIN:
			Platform.addCoinCount(rewardCount);
			// Coin and gem rewards also add to the achievement totals; heart rewards have no cap
			// here.
			GameData.Achieve_GetCoinCount += rewardCount;
			break;
		case CoinType.GEM:
			Platform.addGemCount(rewardCount);
			GameData.Achieve_GetGemCount += rewardCount;
			break;
		case CoinType.HEART:
			GameData.HeartCount += rewardCount;
			break;
		}
		
		GameData.save();
	}
	
				
	//得到获得物品的动画
	public void rewardAnimation(CoinType coinType, Vector2 startPos,Int32 reward, Transform parent)
	{
		switch(coinType)
		{
			case CoinType.COIN:
				//获取3d转UI坐标，必须转到相同父节点才能处理
				Transform backupCoinParent = spriteCoin.transform.parent;
				spriteCoin.transform.parent = parent;
				Vector3 endPos = spriteCoin.transform.localPosition;
				spriteCoin.transform.parent = backupCoinParent;
			
			
				// One flying coin per 10 coins, at most 20: a reward of 75 spawns 7, and rewards
				// under 10 spawn none.
				Int32 coinCount = reward/10 > 20 ? 20:reward/10;//全部动画少的话动画力度不够
										
				for(; coinCount > 0; coinCount--)
					coinAnimation.show_coin(parent,startPos,endPos,prefabCoin,true);
				break;
			case CoinType.GEM:
				Transform backupGemParent = spriteGem.transform.parent;
				spriteGem.transform.parent = parent;
				Vector3 endPos2 = spriteGem.transform.localPosition;
				spriteGem.transform.parent = backupGemParent;
				
				// Gems and hearts fly one per unit, capped at 15.
				Int32 gemCount = reward > 15 ? 15:reward;
				
				for(; gemCount > 0; gemCount--)
					coinAnimation.show_coin(parent,startPos,endPos2,prefabGem,false);
				break;
			case CoinType.HEART:
				Transform backupHeartParent = spriteHeart.transform.parent;
				spriteHeart.transform.parent = parent;
				Vector3 endPos3 = spriteHeart.transform.localPosition;
				spriteHeart.transform.parent= backupHeartParent;
				
				Int32 heartCount = reward > 15 ? 15:reward;
				
				for(; heartCount > 0; heartCount--)
					coinAnimation.show_coin(parent,startPos,endPos3,prefabHeart,false);
								
				break;
		}
	}

	public void costHeartAnimation()
	{
		Transform backupParent = spriteHeart.transform.parent;
		spriteHeart.transform.parent = transform.parent;
		Vector3 startPos = spriteHeart.transform.localPosition;
		// The heart flies from its bar icon to a fixed point whose x scales with MyScreen.factor.
		Vector3 endPos = new Vector3(310*MyScreen.factor, -205, 0);
		spriteHeart.transform.parent = backupParent;
		
		coinAnimation.show_coin(transform.parent,startPos,endPos,prefabHeart,false);
		
	}
	
	//timebonus 动画
	public void rewardTimeBonusAnimation(Vector2 startPos, Int32 reward, Transform  parent)
	{
		// Uses the same coin count rule as rewardAnimation, with start and end at one spot.
		Int32 coinCount = reward/10 > 20 ? 20:reward/10;
		for(; coinCount > 0; coinCount--)
			coinAnimation.show_timebonus(parent,startPos,startPos,prefabCoin,true);
	}
		


		
		
	/*--------------------跳转----------*/	
	//外部控制脚本----BEGINE
	
	public void ClickPlusBtn_Coin()
	{
	}
	
	public void ClickPlusBtn_Gem()
	{
	}
	
	public void ClickPlusBtn_Physical()
	{
	}

	public void ClickDiaolg_Yes()
	{
		// A refill costs 3 gems per missing heart: at 4 hearts, 18 gems. The animation reads
		// HeartCount before it is set to 10, so this order gives the right number of icons.
		if(cost((10-GameData.HeartCount) * 3, CoinType.GEM))
		{
			rewardAnimation(CoinType.HEART,new Vector2(80,-90),10-GameData.HeartCount, dialog.transform.parent);
			GameData.HeartCount = 10;
		}
		else
		{
			// Without enough gems the player is sent to the gem shop, either in place or by
			// loading the shop scene.
			if(Application.loadedLevel == Global.sceneShop)
			{
				UIShop.instance.show_gem();
			}
			else
			{
				UIShop.willShowShopType = ShopType.GEMS;
				SceneController.loadNextScene(Global.sceneShop);		
			}
		}
		
		dialog.close();//必须在最后调用
		// resumeCamera runs 0.22 s later, after close has begun, and undoes a 2-step camera depth
		// raise.
		Invoke("resumeCamera", 0.22f);
	}
	
	public void ClickDiaolg_No()
	{
		dialog.close();
		Invoke("resumeCamera", 0.22f);
	}
	
	private void resumeCamera()
	{
		UICamera.mainCamera.depth -= 2;
		// Refreshing here puts the labels in line with any hearts bought through the dialog.
		refresh();
	}
	
	 
	//外部控制脚本----END
	
	public bool isDialogShowing()
	{
		// The dialog counts as showing whenever its GameObject is active.
		return dialog.gameObject.active;
	}
	
	//============================================================playAudio
	public void playCoinSound()
	{
		Instance<AudioController>.instance.play(AudioType.Sound_getcoin);
	}
	
	public void playGemSound()
	{
		Instance<AudioController>.instance.play(AudioType.Sound_getgem);
	}
	
	public void MyChangeShow ( string shortageType)
	{
		dialog.show();
		dialog.setContent(shortageType);
		dialog.setTitle("Tips");
		
		dialog.showOk();
	}
	
	public void MyChangeShowTwo (string content)
	{
		dialog.show();
		dialog.setContent(content);
		dialog.setTitle("Tips");
		dialog.showOk();
		// Widens the black backing and narrows the dialog for longer text; nothing in this class
		// puts these scales back.
		dialog.transform.localScale = new Vector3(0.65f,1,1);
		dialog.transform.Find("SpriteBlack").localScale = new Vector3(10,1,1);
	}
	
}
