/*
 * Runs the level-mode menu as three panels shown one at a time: a scrolling row of 40 level items,
 * a quest page for the selected level, and a four-card team carousel. The static fields
 * willShowWidgetType, currentSelectLevel and isEndGame are kept between scene loads. Start uses
 * them to reopen the last panel, and the quest page uses them to show a win or loss result.
 * handleClick moves between panels according to which one currentWidget holds. Next on the team
 * panel copies the opponent, its level and the user's front card into UIChooseTeam statics, then
 * loads the next scene. The carousel rotates the index array and tweens each card to one of four
 * fixed slots.
 */
using UnityEngine;

public class UIChooseLevel : Instance<UIChooseLevel> {


	public 	UIWidget 		widgetChooseLevel;
	public 	UIWidget		widgetLevelQuest;
	public	UIWidget		widgetChooseTeam;
	public	UIWidget		currentWidget;
	public	UIScrollView	scrollView;
	public	Texture			textureCompleteBg;
	/// <summary>
	/// Index into levelItems and the per-level LoadData and Global arrays, so it must stay within
	/// 0..39.
	/// </summary>
	public	static 	int 	currentSelectLevel;

	public	GameObject		ojLevelItem;
	public	LevelItem[]		levelItems;
	public	UILabel			labelStarCount;
	public	UITexture		textureClickBg;
	public	Texture[]		textureBgs;

	//level quest
	public	UILabel 		labelLevel;
	public	UILabel[]		labelQusets;
	public  UISprite[]      spriteStars;
	public	UICard          cardOpponent;
	/// <summary>
	/// When true, the quest page shows the result from Court.isUserWin. Both Next and Back on that
	/// page clear it.
	/// </summary>
	public	static	bool	isEndGame;
	public	UITexture		textureWin;
	public	UITexture		textureLose;
	public	GameObject		ojRightPart;
	public	UITexture		textureUpLine;
	public	UILabel			labelNext;
	public	UITexture[]		textureMiddleLines;

	//choose team
	public	UICard[]	cards_ChooseTeam;
	/// <summary>
	/// Maps carousel slot to card: index[i] is the card in slot i of pos_texture. Slot 0 is the
	/// front, and its card's team is what Next passes on as the user's team.
	/// </summary>
	private int[]		index = new int[4];

	public	UILabel 	labelLocation;

	/// <summary>
	/// Each show_ method records itself here, so Start reopens that panel.
	/// </summary>
	public static WidgetType_Level 	willShowWidgetType = WidgetType_Level.CHOOSELEVEL;
	
	/// <summary>
	/// Slot targets: front centre (lowered), left, back centre, right. The back slot's colour is
	/// fully transparent, which hides that card.
	/// </summary>
	private static Vector3[]		pos_texture 	= { new Vector3(   0f  , -35f  , 0f), new Vector3(-200f, 0f, 0f),
		new Vector3(   0f ,    0f  , 0f), new Vector3( 200f, 0f, 0f)};
	private static Vector3[]		scale_texture 	= { new Vector3(1.5f, 1.5f, 1.5f), new Vector3( 1.1f, 1.1f, 1.1f),
		new Vector3(0.7f, 0.7f, 0.7f), new Vector3( 1.1f, 1.1f, 1.1f)};
	private static Color[]			color_texture 	= { new Color( 1.0f, 1.0f, 1.0f, 1.0f), new Color(0.5f, 0.5f, 0.5f, 0.5f),
		new Color( 0.0f, 0.0f, 0.0f, 0.0f), new Color(0.5f, 0.5f, 0.5f, 0.5f)};
	/// <summary>
	/// Tween duration in seconds for a carousel rotation.
	/// </summary>
	private	static float			changeLogoSpeed		= 0.4f;


	void OnDestroy()
	{
		base.OnDestroy ();
		levelItems = null;
	}

	
	// Use this for initialization
	void Awake () 
	{
		base.Awake ();

		// Data is loaded before anything reads LoadData.levelTeams or levelDatas in
		// show_levelQuest.
		LoadData.LoadDataInResource ();
		// Fixed at 40 levels, matching the loops in show_chooseLevel and the checks against 39.
		levelItems = new LevelItem[ 40 ];
		for (int i = 0; i < 40; i++) 
		{
			GameObject t_oj = (GameObject)Instantiate( ojLevelItem );
			// Items are parented to the scroll view so they scroll with it; their positions are
			// set in show_chooseLevel.
			t_oj.transform.parent = scrollView.transform;
			levelItems[i] = t_oj.GetComponent<LevelItem>();
			levelItems[i].indexOfLevel = i;
		}
	}
	
	void Start () 
	{
		// Awake has already built levelItems, so the star count and selection can be read here.
		switch(UIChooseLevel.willShowWidgetType)
		{
		case WidgetType_Level.CHOOSELEVEL:
			show_chooseLevel();
			break;

		case WidgetType_Level.QUEST:
			show_levelQuest();
			break;
			
		case WidgetType_Level.CHOOSETEAM:
			show_chooseTeam();
			break;
			
		default:
			break;
		}
		Instance<AudioController>.instance.play(AudioType.Music_main);
		Platform.showFeatureView();
	}

	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
						handleBackEvent ();		
		}
	}

	//keyCode::esc 回退
	private void handleBackEvent()
	{
		//  未完成新手教程
		if(!GameData.IsFinishTutorial){
			// Escape does nothing until the tutorial is finished.
			return;
		}

		// An open coin dialog takes priority: Escape dismisses it instead of leaving the panel.
		if(Instance<UICoinGroup>.instance.isDialogShowing()){
			Instance<UICoinGroup>.instance.ClickDiaolg_No();
		}else{
			handleClick(ButtonID.BTN_UICHOOSELEVEL_BACK);
		}
	}

	public void show_chooseLevel()
	{
		// Returning early keeps the current selection when the panel is already showing.
		if (currentWidget == widgetChooseLevel) 
		{
						return;
		}

		willShowWidgetType = WidgetType_Level.CHOOSELEVEL;
		currentWidget = widgetChooseLevel;
		widgetChooseLevel.gameObject.SetActiveRecursively (true);
		widgetLevelQuest.gameObject.SetActiveRecursively (false);
		widgetChooseTeam.gameObject.SetActiveRecursively (false);
		textureUpLine.gameObject.SetActiveRecursively (true);
		// Preselects the furthest reachable level that does not yet have three stars.
		onClickItem (getMaxLevelCanPlay_NotThreeStar ());
		labelStarCount.text = "x " + getTotalStarCount(); 
		// Separator lines split the row into groups of ten, and each star tier removes one
		// separator and closes its gap. Below 21 stars, gaps sit after levels 9, 19 and 29. Level
		// 10 goes to -280+180*11=1700, leaving x=1520 (-280+180*10) for textureMiddleLines[0]. At
		// 72 stars or more, no lines show and the levels are evenly spaced.
		if (getTotalStarCount() >= 72) 
		{
			textureMiddleLines[0].gameObject.SetActiveRecursively(false);
			textureMiddleLines[1].gameObject.SetActiveRecursively(false);
			textureMiddleLines[2].gameObject.SetActiveRecursively(false);
		} 
		else if (getTotalStarCount() >= 45f) 
		{
			textureMiddleLines[0].gameObject.SetActiveRecursively(false);
			textureMiddleLines[1].gameObject.SetActiveRecursively(false);
			textureMiddleLines[2].gameObject.SetActiveRecursively(true);
			textureMiddleLines[2].transform.localPosition = new Vector3(5120, -15 , 0);
		} 
		else if (getTotalStarCount() >= 21f) 
		{
			textureMiddleLines[0].gameObject.SetActiveRecursively(false);
			textureMiddleLines[1].gameObject.SetActiveRecursively(true);
			textureMiddleLines[2].gameObject.SetActiveRecursively(true);
			textureMiddleLines[1].transform.localPosition = new Vector3(3320, -15 , 0);
			textureMiddleLines[2].transform.localPosition = new Vector3(5300, -15 , 0);
		}
		else
		{
			textureMiddleLines[0].gameObject.SetActiveRecursively(true);
			textureMiddleLines[1].gameObject.SetActiveRecursively(true);
			textureMiddleLines[2].gameObject.SetActiveRecursively(true);
			textureMiddleLines[0].transform.localPosition = new Vector3(1520, -15 , 0);
			textureMiddleLines[1].transform.localPosition = new Vector3(3500, -15 , 0);
			textureMiddleLines[2].transform.localPosition = new Vector3(5480, -15 , 0);
		}
		// x = -280 + 180*(i + gaps before level i). For example, with 21–44 stars, level 25 has
		// one gap before it: -280+180*26=4400.
		for (int i = 0; i < 40; i++) 
		{
			if (getTotalStarCount() >= 72) 
			{
				levelItems[i].transform.localPosition = new Vector3(-280+180*i, -15 , 0);
			} 
			else if (getTotalStarCount() >= 45) 
			{
				if(i < 30)
				{
					levelItems[i].transform.localPosition = new Vector3(-280+180*i, -15 , 0);
				}
				else
				{
					levelItems[i].transform.localPosition = new Vector3(-280+180*(i+1), -15 , 0);
				}
			}
			else if (getTotalStarCount() >= 21) 
			{
				if(i < 20)
				{
					levelItems[i].transform.localPosition = new Vector3(-280+180*i, -15 , 0);
				}
				else if (i < 30) 
				{
					levelItems[i].transform.localPosition = new Vector3(-280+180*(i+1), -15 , 0);
				} 
				else
				{
					levelItems[i].transform.localPosition = new Vector3(-280+180*(i+2), -15 , 0);
				}
			} 
			else 
			{
				if(i < 10)
				{
					levelItems[i].transform.localPosition = new Vector3(-280+180*i, -15 , 0);
				}
				else if (i < 20) 
				{
					levelItems[i].transform.localPosition = new Vector3(-280+180*(i+1), -15 , 0);
				} 
				else if (i < 30) 
				{
					levelItems[i].transform.localPosition = new Vector3(-280+180*(i+2), -15 , 0);
				} 
				else
				{
					levelItems[i].transform.localPosition = new Vector3(-280+180*(i+3), -15 , 0);
				}
			}
		}
	}

	/// <summary>
	/// Sums getStarCount over every level item; the result drives both the label and the separator
	/// tiers.
	/// </summary>
	public int getTotalStarCount()
	{
		int count = 0;

		for (int i = 0; i < levelItems.Length; i++) {
						count += levelItems [i].getStarCount ();
				}
		return count;
	}

	/// <summary>
	/// The chosen item is shown at full scale and the others are squashed to 0.9 by 0.8. The
	/// highlight texture is reparented under the chosen item and centred. index must be a valid
	/// levelItems index.
	/// </summary>
	public void onClickItem(int index)
	{
		for (int i = 0; i < levelItems.Length; i++) 
		{
			if(i == index)
			{
				levelItems[i].transform.localScale = Vector3.one;
			}
			else
			{
				levelItems[i].transform.localScale = new Vector3(0.9f, 0.8f, 1.0f);
			}
		}

		currentSelectLevel = index;
		textureClickBg.transform.parent = levelItems [currentSelectLevel].transform;
		textureClickBg.transform.localPosition = Vector3.zero;
		textureClickBg.MakePixelPerfect ();
	}

	/// <summary>
	/// Scans from the last level down. Level i counts as reachable when it or the level before it
	/// has its first quest complete, and the first such level below three stars is returned. For
	/// example, if only levels 0–4 have quest one done, level 5 qualifies through level 4. Level 0
	/// is never tested in the loop and is only the fallback.
	/// </summary>
	public int getMaxLevelCanPlay_NotThreeStar()
	{
		for (int i = levelItems.Length - 1; i > 0; i--) {
			if((levelItems[i].isCompleteQuest_1st () || levelItems [i-1].isCompleteQuest_1st ()))
			{
				if(levelItems[i].getStarCount () != 3)
				{
					return i;
				}
			}
		}
		return 0;
	}

	public void show_levelQuest()
	{
		willShowWidgetType = WidgetType_Level.QUEST;
		currentWidget = widgetLevelQuest;
		widgetLevelQuest.gameObject.SetActiveRecursively (true);
		widgetChooseLevel.gameObject.SetActiveRecursively (false);
		widgetChooseTeam.gameObject.SetActiveRecursively (false);
		textureUpLine.gameObject.SetActiveRecursively (true);
		// Shown 1-based, so index 0 reads "LEVEL 1".
		labelLevel.text = "LEVEL " + (currentSelectLevel + 1);
		// Opponent team and its difficulty both come from per-level tables indexed by
		// currentSelectLevel.
		cardOpponent.indexInTeamData = LoadData.levelTeams [currentSelectLevel];
		cardOpponent.changeLevel (Global.levelMode_TeamLevel [currentSelectLevel]);
		cardOpponent.refreshInfomation ();
		cardOpponent.OnEnable ();
		// Stars two and three can light only after quest one is complete; otherwise all three stay
		// gray.
		if(levelItems[currentSelectLevel].isCompleteQuest_1st ())
		{
			spriteStars[0].spriteName = "sprite_achievement_star";
			
			if(levelItems[currentSelectLevel].isCompleteQuest_2nd ())
			{
				spriteStars[1].spriteName = "sprite_achievement_star";
			}
			else
			{
				spriteStars[1].spriteName = "sprite_achievement_star_gray";
			}
			
			if(levelItems[currentSelectLevel].isCompleteQuest_3rd ())
			{
				spriteStars[2].spriteName = "sprite_achievement_star";
			}
			else
			{
				spriteStars[2].spriteName = "sprite_achievement_star_gray";
			}
		}
		else
		{
			spriteStars[0].spriteName = "sprite_achievement_star_gray";
			spriteStars[1].spriteName = "sprite_achievement_star_gray";
			spriteStars[2].spriteName = "sprite_achievement_star_gray";
		}
		// Each levelDatas row holds three pairs (columns 0–1, 2–3, 4–5), and each pair becomes one
		// mission text.
		labelQusets [0].text = Global.getLevelMode_StrMission ( LoadData.levelDatas [currentSelectLevel, 0], LoadData.levelDatas [currentSelectLevel, 1]);
		labelQusets [1].text = Global.getLevelMode_StrMission ( LoadData.levelDatas [currentSelectLevel, 2], LoadData.levelDatas [currentSelectLevel, 3]);
		labelQusets [2].text = Global.getLevelMode_StrMission ( LoadData.levelDatas [currentSelectLevel, 4], LoadData.levelDatas [currentSelectLevel, 5]);
		if (isEndGame) 
		{
			if (Court.isUserWin) 
			{
				textureWin.gameObject.SetActiveRecursively(true);
				textureLose.gameObject.SetActiveRecursively(false);
				labelNext.text = "Next";
			} 
			else 
			{
				textureWin.gameObject.SetActiveRecursively(false);
				textureLose.gameObject.SetActiveRecursively(true);
				labelNext.text = "Retry";
			}
			// After the last level (index 39) there is no next level, so the right part is hidden.
			if(currentSelectLevel == 39) 
			{
				ojRightPart.gameObject.SetActiveRecursively(false);
			}
			else
			{
				ojRightPart.gameObject.SetActiveRecursively(true);
			}
		}
		else
		{
			textureWin.gameObject.SetActiveRecursively(false);
			textureLose.gameObject.SetActiveRecursively(false);
			ojRightPart.gameObject.SetActiveRecursively(true);
			labelNext.text = "Next";
		}
	}

	public void show_chooseTeam() 
	{
		if (currentWidget == widgetChooseTeam) 
		{
						return;
		}

		willShowWidgetType = WidgetType_Level.CHOOSETEAM;
		currentWidget = widgetChooseTeam;
		widgetChooseTeam.gameObject.SetActiveRecursively (true);
		widgetLevelQuest.gameObject.SetActiveRecursively (false);
		widgetChooseLevel.gameObject.SetActiveRecursively (false);
		// The top line is hidden only on the team panel.
		textureUpLine.gameObject.SetActiveRecursively (false);
		initCards ();
	}
	
	/// <summary>
	/// Fills cards from the East or West owned-team list, chosen by the location label text. Card 0
	/// (front) gets the first team, card 1 (left) the second, and card 3 (right) the last, so left
	/// is front+1 and right is front−1 in list order. Card 2 sits at the back and is loaded by
	/// towardLeft/towardRight just before it rotates in. The list is indexed at [0], so it must not
	/// be empty.
	/// </summary>
	public void initCards()
	{
		GameHelper.resetUserHaveTeam();

		if (labelLocation.text == Global.str_location [0]) 
		{
			cards_ChooseTeam[0].indexInTeamData = GameHelper.indexHaveTeam_East[0];
			if(GameHelper.indexHaveTeam_East.Count == 1)
			{
				cards_ChooseTeam[1].indexInTeamData = GameHelper.indexHaveTeam_East[0];
			}
			else
			{
				cards_ChooseTeam[1].indexInTeamData = GameHelper.indexHaveTeam_East[1];
			}
			cards_ChooseTeam[3].indexInTeamData = GameHelper.indexHaveTeam_East[GameHelper.indexHaveTeam_East.Count - 1];
		}
		else
		{
			cards_ChooseTeam[0].indexInTeamData = GameHelper.indexHaveTeam_West[0];
			
			if(GameHelper.indexHaveTeam_West.Count == 1)
			{
				cards_ChooseTeam[1].indexInTeamData = GameHelper.indexHaveTeam_West[0];
			}
			else
			{
				cards_ChooseTeam[1].indexInTeamData = GameHelper.indexHaveTeam_West[1];
			}
			
			cards_ChooseTeam[3].indexInTeamData = GameHelper.indexHaveTeam_West[GameHelper.indexHaveTeam_West.Count - 1];
		}
		
		for (int i = 0; i < cards_ChooseTeam.Length; i++) 
		{
			cards_ChooseTeam[i].refreshInfomation();
		}
		
		// Resets the slot mapping to identity so each card i goes to slot i.
		for (int i = 0; i < 4; i++) 
		{
			index[i] = i;
		}
		// A duration of one fixed timestep makes the cards settle almost at once instead of
		// animating.
		changeTeam (Time.fixedDeltaTime);

		for (int i = 0; i < cards_ChooseTeam.Length; i++) 
		{
			cards_ChooseTeam[i].OnUnFocus();
		}
	}
	/// <summary>
	/// Loads the back card with the team before the right card's team, wrapping to the list end.
	/// Subtracting one from each index (via +3 mod 4) turns [0,1,2,3] into [3,0,1,2]. The right
	/// card comes to the front, the front moves left, the left moves to the back, and the back card
	/// appears on the right.
	/// </summary>
	public void towardLeft()
	{
		if(labelLocation.text == Global.str_location [0])
		{
			int value = GameHelper.indexHaveTeam_East.IndexOf(cards_ChooseTeam[index[3]].indexInTeamData) - 1;
			if(value < 0)
			{
				value = GameHelper.indexHaveTeam_East.Count-1;
			}
			
			cards_ChooseTeam[index[2]].indexInTeamData = GameHelper.indexHaveTeam_East[value];
		}
		else
		{
			int value = GameHelper.indexHaveTeam_West.IndexOf(cards_ChooseTeam[index[3]].indexInTeamData) - 1;
			if(value < 0)
			{
				value = GameHelper.indexHaveTeam_West.Count-1;
			}
			
			cards_ChooseTeam[index[2]].indexInTeamData = GameHelper.indexHaveTeam_West[value];
		}
		
		
		cards_ChooseTeam[index[2]].refreshInfomation();
		for (int i = 0; i < index.Length; i++) 
		{
			index[i] = (index[i] + 3) % 4;
		}
		
		changeTeam (changeLogoSpeed);
		Instance<AudioController>.instance.play(AudioType.Sound_changeModeOrTeam);
	}
	/// <summary>
	/// The mirror of towardLeft: the back card gets the team after the left card's team, wrapping
	/// to 0. Adding one (via +5 mod 4) turns [0,1,2,3] into [1,2,3,0], so the left card comes to
	/// the front and the new card appears on the left.
	/// </summary>
	public void towardRight()
	{
		if(labelLocation.text == Global.str_location [0])
		{
			int value = GameHelper.indexHaveTeam_East.IndexOf(cards_ChooseTeam[index[1]].indexInTeamData) + 1;
			if(value == GameHelper.indexHaveTeam_East.Count)
			{
				value = 0;
			}
			
			cards_ChooseTeam[index[2]].indexInTeamData = GameHelper.indexHaveTeam_East[value];
		}
		else
		{
			int value = GameHelper.indexHaveTeam_West.IndexOf(cards_ChooseTeam[index[1]].indexInTeamData) + 1;
			if(value == GameHelper.indexHaveTeam_West.Count)
			{
				value = 0;
			}
			
			cards_ChooseTeam[index[2]].indexInTeamData = GameHelper.indexHaveTeam_West[value];
		}
		
		cards_ChooseTeam[index[2]].refreshInfomation();
		for (int i = 0; i < index.Length; i++) 
		{
			index[i] = (index[i] + 5) % 4;
		}
		
		changeTeam (changeLogoSpeed);
		Instance<AudioController>.instance.play(AudioType.Sound_changeModeOrTeam);
	}
	

	/// <summary>
	/// For each slot, tweens the card there from its current position, scale and sprite colour to
	/// that slot's targets. ResetToBeginning makes each tween restart from the freshly set starting
	/// values.
	/// </summary>
	private void changeTeam(float speed)
	{
		for (int i = 0; i < 4; i++) 
		{
			TweenPosition tweenPos = cards_ChooseTeam[index[i]].GetComponent<TweenPosition> ();
			tweenPos.enabled = true;
			tweenPos.from = cards_ChooseTeam [index [i]].transform.localPosition;
			tweenPos.to = pos_texture [i];
			tweenPos.method = UITweener.Method.EaseOut;
			
			tweenPos.duration = speed;
			tweenPos.ResetToBeginning ();
			tweenPos.PlayForward ();
			
			TweenScale tweenScale = cards_ChooseTeam[index[i]].GetComponent<TweenScale> ();
			tweenScale.enabled = true;
			tweenScale.from =  cards_ChooseTeam[index[i]].transform.localScale;
			tweenScale.to = scale_texture[i];
			tweenScale.method = UITweener.Method.EaseOut;
			
			tweenScale.duration = speed;
			tweenScale.ResetToBeginning ();
			tweenScale.PlayForward ();
			
			TweenColor tweenColor = cards_ChooseTeam[index[i]].GetComponent<TweenColor> ();
			tweenColor.enabled = true;
			tweenColor.from = cards_ChooseTeam[index[i]].GetComponent<UISprite>().color;
			tweenColor.to = color_texture[i];
			tweenColor.method = UITweener.Method.EaseOut;
			tweenColor.duration = speed;
			tweenColor.ResetToBeginning ();
			tweenColor.PlayForward ();
		}
	}
	/// <summary>
	/// The label text itself is the location state that initCards and the rotations read, so it is
	/// switched before the cards are rebuilt.
	/// </summary>
	private void changeLocation()
	{
		if (labelLocation.text == Global.str_location [0]) 
		{
			labelLocation.text = Global.str_location [1];
		} 
		else
		{
			labelLocation.text = Global.str_location [0];
		}
		initCards ();
	}

	/// <summary>
	/// Rotation applies only while the team panel is showing.
	/// </summary>
	public void ToLeft()
	{
		if (currentWidget == widgetChooseTeam) 
		{
			towardLeft();
		}
	}
	public void ToRight()
	{
		if (currentWidget == widgetChooseTeam) 
		{
			towardRight();
		}
	}

	public void handleClick(ButtonID id)
	{
		switch(id)
		{
		case ButtonID.BTN_UICHOOSELEVEL_NEXT:
			{
				if(currentWidget == widgetChooseLevel)
				{
					show_levelQuest();
				}
				else if(currentWidget == widgetLevelQuest)
				{
					if(isEndGame)
					{
						isEndGame = false;
						// After a win, Next advances to the following level's quest page, except
						// on level 39, where it only clears isEndGame. After a loss it goes to
						// team selection, matching the "Retry" label.
						if(Court.isUserWin)
						{
							if(currentSelectLevel < 39)
							{
								currentSelectLevel ++;
								show_levelQuest();
							}
						}
						else
						{
							show_chooseTeam();
						}
					}
					else
					{
						show_chooseTeam();
					}
				}
				else if(currentWidget == widgetChooseTeam)
				{
					UIChooseMode.gameMode = GameMode.LEVELMODE;
					// Hands the match setup to the next scene through UIChooseTeam statics; the
					// user's team is the front-slot card.
					UIChooseTeam.indexInTeamData_Com = LoadData.levelTeams[currentSelectLevel];
					UIChooseTeam.comLevel = Global.levelMode_TeamLevel[currentSelectLevel];
					UIChooseTeam.indexInTeamData_User = cards_ChooseTeam [index [0]].indexInTeamData;
					SceneController.loadNextScene(Global.sceneChooseClothe);
				}
			}
			break;
			
		case ButtonID.BTN_UICHOOSELEVEL_BACK:
			{
				if(currentWidget == widgetChooseLevel)
				{
					SceneController.loadNextScene(Global.sceneMainmenu);
				}
				else if(currentWidget == widgetLevelQuest)
				{
					show_chooseLevel();
					if(isEndGame)
					{
						isEndGame = false;
					}
				}
				else if(currentWidget == widgetChooseTeam)
				{
					show_levelQuest();
				}
			}
			break;
		// Both arrow buttons toggle between the two locations.
		case ButtonID.BTN_UICHOOSEMODE_SELECTTEAM_LEFF:
		case ButtonID.BTN_UICHOOSEMODE_SELECTTEAM_RIGHT:
			{
				changeLocation();
			}
			break;
		default:
			LogUtils.Error("not find id: " + id);
			break;
		}
	}
}
