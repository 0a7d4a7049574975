/*
 * Draws one level tile in the level picker as locked, available with earned stars, or complete.
 * Stars come from GameData.LevelStars, one flag per quest. A tile unlocks when the previous tile's
 * first quest is done; tiles 10, 20 and 30 also need a total star count from UIChooseLevel. The
 * background is chosen by the rate group of the level's team.
 */
using UnityEngine;

public class LevelItem : MonoBehaviour {

	public int indexOfLevel;
	public UISprite spriteBlack;
	public UISprite spriteUpPart;
	public UISprite[] spriteStars;
	public UITexture textureCompletePart;
	public UITexture textureBg;
	public UILabel labelLevelValue;
	
	
	
	void Start()
	{
		// Runs the refresh again in Start, after every scene object has gone through Awake and
		// OnEnable.
		OnEnable();
	}
	
	void OnEnable()
	{
		textureBg.mainTexture = Instance<UIChooseLevel>.instance.textureBgs[getIndex()];
		
		labelLevelValue.text = (indexOfLevel + 1).ToString();
		
		// The first level is always available.
		if(indexOfLevel == 0)
		{
			changeToAvailable();
			
			if(getStarCount() == 3)
			{
				changeToComplete();
			}
		}
		else
		{
			if(getStarCount() == 3)
			{
				changeToComplete();
			}
			else
			{
				// A level needs the previous level's first quest done; a level with all three
				// stars is shown complete whatever state the level before it is in.
				if(Instance<UIChooseLevel>.instance.levelItems[indexOfLevel - 1].isCompleteQuest_1st())
				{
					if(indexOfLevel == 10)
					{
						// Levels 10, 20 and 30 also need a total of 21, 45 or 72 stars.
						if(Instance<UIChooseLevel>.instance.getTotalStarCount() >= 21)
						{
							changeToAvailable();
						}
						else
						{
							changeToLocked();
						}
					}
					else if(indexOfLevel == 20)
					{
						if(Instance<UIChooseLevel>.instance.getTotalStarCount() >= 45)
						{
							changeToAvailable();
						}
						else
						{
							changeToLocked();
						}
					}
					else if(indexOfLevel == 30)
					{
						if(Instance<UIChooseLevel>.instance.getTotalStarCount() >= 72)
						{
							changeToAvailable();
						}
						else
						{
							changeToLocked();
						}
					}
					else
					{
						changeToAvailable();
					}
				}
				else
				{
					changeToLocked();
				}
			}
		}
	}
	
	void OnClick()
	{
		// The black overlay is shown only while the tile is locked, so clicks on locked tiles are
		// ignored.
		if(spriteBlack.gameObject.active)
			return;
		
		Instance<UIChooseLevel>.instance.onClickItem(indexOfLevel);
		
		Instance<AudioController>.instance.play (AudioType.Sound_tag);
	}
	
	public void changeToComplete () {
		spriteBlack.gameObject.SetActiveRecursively(false);
		spriteUpPart.gameObject.SetActiveRecursively(true);
		
		for(int i=0;i<3;i++)
		{
			spriteStars[i].spriteName = "sprite_achievement_star";
		}
		
		textureCompletePart.gameObject.SetActiveRecursively(true);
		textureBg.mainTexture = Instance<UIChooseLevel>.instance.textureCompleteBg;
		
		
		
		
	}
	public void changeToLocked () {
		spriteBlack.gameObject.SetActiveRecursively(true);
		spriteUpPart.gameObject.SetActiveRecursively(false);
		textureCompletePart.gameObject.SetActiveRecursively(false);
		textureBg.mainTexture = Instance<UIChooseLevel>.instance.textureBgs[getIndex()];
		
	}
	 //change to available
	public void changeToAvailable () {
		spriteBlack.gameObject.SetActiveRecursively(false);
		spriteUpPart.gameObject.SetActiveRecursively(true);
		
		// Lit stars match getStarCount: quest 1 lights the first star, and the 2nd and 3rd quests
		// light the next stars in order, so quests 1 and 3 done light stars 0 and 1.
		if(isCompleteQuest_1st())
		{
			spriteStars[0].spriteName = "sprite_achievement_star";
			if(isCompleteQuest_2nd())
			{
				spriteStars[1].spriteName = "sprite_achievement_star";
				if(isCompleteQuest_3rd())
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
				spriteStars[2].spriteName = "sprite_achievement_star_gray";
				if(isCompleteQuest_3rd())
				{
					spriteStars[1].spriteName = "sprite_achievement_star";
				}
				else
				{	
					spriteStars[1].spriteName = "sprite_achievement_star_gray";
				}
			}
		}
		else
		{
			spriteStars[0].spriteName = "sprite_achievement_star_gray";
			spriteStars[1].spriteName = "sprite_achievement_star_gray";
			spriteStars[2].spriteName = "sprite_achievement_star_gray";
		}
		
		
		textureCompletePart.gameObject.SetActiveRecursively(false);
		textureBg.mainTexture = Instance<UIChooseLevel>.instance.textureBgs[getIndex()];
		

		
	}
	
	
	
	public int getStarCount()
	{
		// Later quests count only once the first quest is done, so quests 2 and 3 alone give 0.
		if(!isCompleteQuest_1st())
		{
			return 0;
		}
		
		
		int count = 1;
		if(isCompleteQuest_2nd())
			count++;
		if(isCompleteQuest_3rd())
			count++;
		return count;
		
	}
	
	public bool isCompleteQuest_1st()
	{
		return GameData.LevelStars[indexOfLevel,0] ;
	}
	
	public bool isCompleteQuest_2nd()
	{
		return GameData.LevelStars[indexOfLevel,1] ;
	}
	
	public bool isCompleteQuest_3rd()
	{
		return GameData.LevelStars[indexOfLevel,2] ;
	}
	
	/// <summary>
	/// Checks rate groups A to D in order and returns the first that contains the level's team; a
	/// team in none of them falls back to 0, the same as A.
	/// </summary>
	public int getIndex()
	{
		if(MathHelper.isArrayHaveNum(GameHelper.getRateATeam(),LoadData.levelTeams[indexOfLevel]))
		{
			return 0;
		}
		else if(MathHelper.isArrayHaveNum(GameHelper.getRateBTeam(),LoadData.levelTeams[indexOfLevel]))
		{
			return 1;
		}
		else if(MathHelper.isArrayHaveNum(GameHelper.getRateCTeam(),LoadData.levelTeams[indexOfLevel]))
		{
			return 2;
		}
		else if(MathHelper.isArrayHaveNum(GameHelper.getRateDTeam(),LoadData.levelTeams[indexOfLevel]))
		{
			return 3;
		}
		
		return 0;
	}
	
	
	
	
	
	
}
