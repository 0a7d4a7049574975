/*
 * Holds the player's saved game state in public static fields and mirrors each field to a
 * PlayerPrefs key of the same name. Arrays are stored as one key per element, with the index
 * appended to the name. load runs its body once per process in three steps: checkPreMode first
 * rewrites the first two team-choice flags, building a knockout bracket from season keys when one
 * is set; every field is then read with its own default; last come three GameHelper unlock checks.
 * save writes every field back, but only while IsFinishTutorial is true. Because every field is
 * public and static, any code can change it between load and save, and save stores whatever the
 * fields hold at that moment.
 */
using UnityEngine;

/// <summary>
/// All members are static, so the class holds a single shared copy of the data for the whole
/// process.
/// </summary>
public class GameData{

	//	BOOL_DATA data is sence game start.

	public static	bool			isMusicOn;				//is Music on or Off
	/// <summary>
	/// Read as true when no key exists yet, like isMusicOn; any stored value other than 1 reads as
	/// off.
	/// </summary>
	public static	bool			isSoundOn;				//is Sound on or Off
	/// <summary>
	/// Also defaults to on for a first run.
	/// </summary>
	public static	bool			isNotificationOn;		//is Notification on or off

	//	INT_DATA data is normal.

	public static	bool[]			IsUnLockMode 		= new bool[6];			//is this mode unlock
	/// <summary>
	/// Starts at 10 when the key is missing, so a new player begins with ten.
	/// </summary>
	public static	int				HeartCount;								//how many Heart you have															
	/// <summary>
	/// Defaults to 0 when no key is stored.
	/// </summary>
	public static	int				NormalPackageCount;						//normal package num
	/// <summary>
	/// Defaults to 0 when no key is stored.
	/// </summary>
	public static	int				AdvancePackageCount;					//advance package num

	//	TEAM_DATA data save the TEAM you choose and WIN.

	public static	bool[]			IsModeChooseTeam	= new bool[6];			//has choose a team
	/// <summary>
	/// Eight slots read from keys PlayOffsTeam_KnockJ0 to PlayOffsTeam_KnockJ7, defaulting to 0.
	/// When checkPreMode builds the bracket, slot 0 holds the user's team.
	/// </summary>
	public static	int[]			PlayOffsTeam_KnockJ	= new int[8];			//all teams in this league
	/// <summary>
	/// Same layout as the KnockJ teams, with slots spaced by 3 instead of 2 when checkPreMode fills
	/// them.
	/// </summary>
	public static	int[]			PlayOffsTeam_KnockS	= new int[8];			//all teams in this league
	/// <summary>
	/// Unlike the KnockJ and KnockS arrays, missing entries load as -1 rather than 0.
	/// </summary>
	public static	int[]			PlayOffsTeam_East	= new int[8];			//all teams in this league
	/// <summary>
	/// Missing entries load as -1, as for East.
	/// </summary>
	public static	int[]			PlayOffsTeam_West	= new int[8];			//all teams in this league

	/// <summary>
	/// checkPreMode writes 0, 1 or 2 per slot here, depending on how many season wins the user had;
	/// otherwise entries default to 0.
	/// </summary>
	public static	int[]			PlayOffsResult_KnockJ	= new int[8];		//all win or lose in this league
	/// <summary>
	/// Filled by checkPreMode with the same 0, 1 or 2 pattern as KnockJ, but using the long-season
	/// win thresholds.
	/// </summary>
	public static	int[]			PlayOffsResult_KnockS	= new int[8];		//all win or lose in this league
	/// <summary>
	/// Defaults to 0 per slot.
	/// </summary>
	public static	int[]			PlayOffsResult_East	= new int[8];			//all win or lose in this league
	/// <summary>
	/// Defaults to 0 per slot.
	/// </summary>
	public static	int[]			PlayOffsResult_West	= new int[8];			//all win or lose in this league

	/// <summary>
	/// checkPreMode fills each slot with a random value from 1 to 5; missing keys load as 0.
	/// </summary>
	public static	int[]			PlayOffsLevel_KnockJ	= new int[8];		//level of each team in this league
	/// <summary>
	/// checkPreMode fills each slot with a random value from 3 to 6; missing keys load as 0.
	/// </summary>
	public static	int[]			PlayOffsLevel_KnockS	= new int[8];		//level of each team in this league
	/// <summary>
	/// Defaults to 0 per slot.
	/// </summary>
	public static	int[]			PlayOffsLevel_East	= new int[8];			//level of each team in this league
	/// <summary>
	/// Defaults to 0 per slot.
	/// </summary>
	public static	int[]			PlayOffsLevel_West	= new int[8];			//level of each team in this league

	/// <summary>
	/// Both entries load as -1 when their keys are missing.
	/// </summary>
	public static	int[]			FinalsTeam			= new int[2];			//play with who?
	/// <summary>
	/// Both entries load as -1 when missing.
	/// </summary>
	public static	int[]			FinalsTeam_Level	= new int[2];			//play with which level?
	/// <summary>
	/// Both entries load as 0 when missing.
	/// </summary>
	public static	int[]			FinalsTeam_Result	= new int[2];			//Win or lose?

	/// <summary>
	/// Entries load as -1 when missing.
	/// </summary>
	public static	int[]			WorldCupTeam		= new int[8];			//teams in this challenge
	/// <summary>
	/// Entries load as 0 when missing.
	/// </summary>
	public static	int[]			WorldCupResult		= new int[8];			//how many game you have play
	/// <summary>
	/// Entries load as 0 when missing.
	/// </summary>
	public static	int[]			WorldCupLevel		= new int[8];			//how this play choose challege

	/// <summary>
	/// Set at the start of load and cleared nowhere in this class, so the body of load runs at most
	/// once per process.
	/// </summary>
	private static	bool			isLoaded			= false;				// has loaded?
	/// <summary>
	/// Loads as -1 when missing; checkPreMode sets it and its key to 0 when it builds the KnockJ
	/// bracket.
	/// </summary>
	public static	int				UserIndexInPlayOffs_KnockJ;					//index of user
	/// <summary>
	/// Loads as -1 when missing; checkPreMode sets it and its key to 0 when it builds the KnockS
	/// bracket.
	/// </summary>
	public static	int				UserIndexInPlayOffs_KnockS;					//index of user
	/// <summary>
	/// Loads as -1 when no key exists.
	/// </summary>
	public static	int				UserIndexInPlayOffs_East;					//index of user
	/// <summary>
	/// Loads as -1 when no key exists.
	/// </summary>
	public static	int				UserIndexInPlayOffs_West;					//index of user
	/// <summary>
	/// Loads as -1 when no key exists.
	/// </summary>
	public static	int				UserIndexInWorldCup;						//index of user
	/// <summary>
	/// Loads as 0 when missing; slot 0 of IsUnlockBall is always forced true on load.
	/// </summary>
	public static 	int				indexOfUseingBall;							//which ball?


	//	ADD_DATA data save the coach gave you what?

	public static	int[]			TeamLevel			= new int[Global.TeamCount];
	/// <summary>
	/// Sized by Global.TeamCount and stored as one key per team, defaulting to 0 each; the
	/// TeamLevel array above uses the same sizing but defaults to 1.
	/// </summary>
	public static	int[]			CardsCount			= new int[Global.TeamCount];
	/// <summary>
	/// Stored flattened under CoachAdd plus i*8+j, so entry [2,3] uses key CoachAdd19 and the keys
	/// run from CoachAdd0 to CoachAdd39.
	/// </summary>
	public static	int[,]			CoachAdd			= new int[5,8];
	/// <summary>
	/// Entry 0 is set to true after loading, whatever its stored value.
	/// </summary>
	public static 	bool[]			IsUnlockBall		= new bool[9];
	/// <summary>
	/// No entry is forced on load; all default to locked.
	/// </summary>
	public static 	bool[]			IsUnlockClothe		= new bool[13];
	/// <summary>
	/// No entry is forced on load; all default to locked.
	/// </summary>
	public static 	bool[]			IsUnlockAction		= new bool[11];
	/// <summary>
	/// Thirty entries, one key each, defaulting to 0.
	/// </summary>
	public static 	int[]			AchieveClaimCount	= new int[30];
	/// <summary>
	/// This counter and the Achieve_ counters below each load as 0 when their key is missing.
	/// </summary>
	public static 	int				Achieve_Win;
	public static 	int				Achieve_Score;
	public static 	int				Achieve_3Point;
	public static 	int				Achieve_Dunk;
	public static 	int				Achieve_Pass;
	public static 	int				Achieve_Steal;
	public static 	int				Achieve_Block;
	public static 	int				Achieve_Foul;
	public static 	int				Achieve_OpenPackage;
	/// <summary>
	/// Six entries, one key each, defaulting to 0.
	/// </summary>
	public static 	int[]			Achieve_WinLeagueCup = new int[6];
	public static 	int				Achieve_GetCoinCount;
	public static 	int				Achieve_GetGemCount;



	/// <summary>
	/// This and the three index fields below each load as 0 when missing.
	/// </summary>
	public static	int				indexInRateD;
	public static	int				indexInRateC;
	public static	int				indexInRateB;
	public static	int				indexInRateA;


	/// <summary>
	/// Ten entries that each default to 100 when their key is missing.
	/// </summary>
	public static	int[]			TodayCardLeft		= new int[10];			//how many cards package is left

	/// <summary>
	/// Loads as 0 when missing.
	/// </summary>
	public static	int				CurrentDay;
	/// <summary>
	/// Loads as -1 when missing, unlike CurrentDay.
	/// </summary>
	public static	int				CurrentMonth;
	/// <summary>
	/// Loads as false when missing.
	/// </summary>
	public static	bool			IsGetCurrentDayBonus;

	/// <summary>
	/// Gates save: while false, save returns before writing anything.
	/// </summary>
	public static	bool			IsFinishTutorial;
	/// <summary>
	/// This and the two time fields below load as 0 when missing.
	/// </summary>
	public static	int				TimeLackOfHeart;
	public static	int				TimeOfBuyPhysical;
	public static	int				TimeStartGameTimeLimit;
	/// <summary>
	/// Loads as 0 when missing.
	/// </summary>
	public static 	int				indexOfBuyPhysical;							//which early bird offer
	/// <summary>
	/// Loads as false when missing.
	/// </summary>
	public static	bool			IsTimeBonusWaitClaim;
	public static 	int				indexOfTimeBonus;							//which bonus
	/// <summary>
	/// Loads as 0 when missing.
	/// </summary>
	public static	int				TimeOfTimeBonusDay;
	/// <summary>
	/// Loads as false when missing.
	/// </summary>
	public static	bool			IsCloseLimitedTimeOffer;
	public static	bool			IsAddLimitedSuccess;
	/// <summary>
	/// Loads as 0 when missing.
	/// </summary>
	public static	int				TimeOfShopDay;

	/// <summary>
	/// Loads as false when missing.
	/// </summary>
	public static 	bool			IsFlurryAllTeam;
	public static 	int				indexOfLoadingTips;
	/// <summary>
	/// Defaults to true, so a first run treats it as set.
	/// </summary>
	public static	bool			IsFirstFinals;
	public static	bool			IsClickMoreGames;
	/// <summary>
	/// Loads as 0 when missing.
	/// </summary>
	public static	int				ADGemCount;

	/// <summary>
	/// This and the seven IsFirst flags below all default to true when their keys are missing.
	/// </summary>
	public static	bool			IsFirstEnterTeam;
	public static	bool			IsFirstEnterAction;
	public static	bool			IsFirstEnterClothe;
	public static	bool			IsFirstEnterBall;
	public static	bool			IsFirstEnterLeague;
	public static	bool			IsFirstEnterShopCard;
	public static	bool			IsFirstBuyNormal;
	public static	bool			IsFirstBuyAdvance;
	/// <summary>
	/// Loads as 0 when missing.
	/// </summary>
	public static 	int				CountOpenPackage;
	/// <summary>
	/// Forty rows of three flags, stored flattened under LevelStars plus i*3+j, so [5,2] uses key
	/// LevelStars17 and the keys run from LevelStars0 to LevelStars119.
	/// </summary>
	public static	bool[,]			LevelStars = new bool[40,3];
	/*
	******************************************************************
	do load when the game start
	******************************************************************
	*/
	public static void load(){

		// A second or later call returns here without touching any field.
		if(isLoaded){
			return;
		}

		// Set before any loading begins, so a nested call to load made during loading also returns
		// at once.
		isLoaded = true;

		// Must run before the load_ calls. It writes PlayerPrefs keys that those calls then read
		// back, so the fields end up matching what it stored.
		checkPreMode();

		// Each load_ call reads only its own keys, so the order of calls in this group has no
		// effect on the results.
		load_isMusicOn();
		load_isSoundOn();
		load_isNotificationOn();
		load_HeartCount();
		load_NormalPackageCount();
		load_AdvancePackageCount();
		load_IsUnLockMode();
		load_IsModeChooseTeam();

		load_UserIndexInPlayOffs_KnockJ();
		load_UserIndexInPlayOffs_KnockS();
		load_UserIndexInPlayOffs_East();
		load_UserIndexInPlayOffs_West();

		load_PlayOffsResult_KnockJ();
		load_PlayOffsResult_KnockS();
		load_PlayOffsResult_East();
		load_PlayOffsResult_West();

		load_PlayOffsTeam_KnockJ();
		load_PlayOffsTeam_KnockS();
		load_PlayOffsTeam_East();
		load_PlayOffsTeam_West();

		load_PlayOffsLevel_KnockJ();
		load_PlayOffsLevel_KnockS();
		load_PlayOffsLevel_East();
		load_PlayOffsLevel_West();

		load_FinalsTeam();
		load_FinalsTeam_Level();
		load_FinalsTeam_Result();

		load_WorldCupTeam();
		load_WorldCupResult();
		load_WorldCupLevel();
		load_UserIndexInWorldCup();

		// CardsCount and TeamLevel loop over Global.TeamCount, which also sizes their arrays.
		load_CardsCount();
		load_TeamLevel();
		load_CoachAdd();
		load_IsUnlockBall();
		load_indexOfUseingBall();
		load_IsUnlockClothe();
		load_IsUnlockAction();
		load_AchieveClaimCount();
		load_Achieve_3Point();
		load_Achieve_Block();
		load_Achieve_Dunk();
		load_Achieve_Foul();
		load_Achieve_GetCoinCount();
		load_Achieve_GetGemCount();
		load_Achieve_OpenPackage();
		load_Achieve_Pass();
		load_Achieve_Score();
		load_Achieve_Steal();
		load_Achieve_Win();
		load_Achieve_WinLeagueCup();

		load_indexInRateD();
		load_indexInRateC();
		load_indexInRateB();
		load_indexInRateA();

		load_TodayCardLeft();
		load_CurrentDay();
		load_CurrentMonth();
		load_IsGetCurrentDayBonus();

		load_IsFinishTutorial();

		load_TimeLackOfHeart();
		load_TimeOfBuyPhysical();
		load_TimeStartGameTimeLimit();
		load_indexOfBuyPhysical();
		load_IsTimeBonusWaitClaim();
		load_IsCloseLimitedTimeOffer();
		load_IsAddLimitedSuccess();
		load_indexOfTimeBonus();
		load_TimeOfShopDay();
		load_TimeOfTimeBonusDay();

		load_IsFlurryAllTeam();
		load_IsFirstFinals();
		load_IsClickMoreGames();
		load_indexOfLoadingTips();
		load_ADGemCount();

		load_IsFirstEnterTeam();
		load_IsFirstEnterAction();
		load_IsFirstEnterClothe();
		load_IsFirstEnterBall();
		load_IsFirstEnterLeague();
		load_IsFirstEnterShopCard();
		load_IsFirstBuyNormal();
		load_IsFirstBuyAdvance();
		load_CountOpenPackage();

		// Last load step; the GameHelper checks below run only after every field has been loaded.
		load_LevelStars();


		//	below is to check which is active;

		GameHelper.checkUnlockAction();
		// Called after all loads, so they run against the loaded values rather than the initial
		// array contents.
		GameHelper.checkUnlockClothe();
		GameHelper.checkUnlockBall();
	}

	/*
	******************************************************************
	save the datas 
	******************************************************************
	*/
	public static void save(){

		// Nothing is written until the tutorial is finished. If save is called before load,
		// IsFinishTutorial still holds its default of false, so the call returns here.
		if(!IsFinishTutorial){
			return ;
		}

		// Each save_ call writes only its own keys, so their order does not matter. Nothing here
		// calls PlayerPrefs.Save.
		save_isMusicOn();
		save_isSoundOn();
		save_isNotificationOn();
		save_HeartCount();
		save_NormalPackageCount();
		save_AdvancePackageCount();
		save_IsUnLockMode();
		save_IsModeChooseTeam();
		
		save_UserIndexInPlayOffs_KnockJ();
		save_UserIndexInPlayOffs_KnockS();
		save_UserIndexInPlayOffs_East();
		save_UserIndexInPlayOffs_West();
		
		save_PlayOffsResult_KnockJ();
		save_PlayOffsResult_KnockS();
		save_PlayOffsResult_East();
		save_PlayOffsResult_West();
		
		save_PlayOffsTeam_KnockJ();
		save_PlayOffsTeam_KnockS();
		save_PlayOffsTeam_East();
		save_PlayOffsTeam_West();
		
		save_PlayOffsLevel_KnockJ();
		save_PlayOffsLevel_KnockS();
		save_PlayOffsLevel_East();
		save_PlayOffsLevel_West();
		
		save_FinalsTeam();
		save_FinalsTeam_Level();
		save_FinalsTeam_Result();
		
		save_WorldCupTeam();
		save_WorldCupResult();
		save_WorldCupLevel();
		save_UserIndexInWorldCup();

		save_CardsCount();
		save_TeamLevel();
		save_CoachAdd();
		save_IsUnlockBall();
		save_indexOfUseingBall();
		save_IsUnlockClothe();
		save_IsUnlockAction();
		save_AchieveClaimCount();
		save_Achieve_3Point();
		save_Achieve_Block();
		save_Achieve_Dunk();
		save_Achieve_Foul();
		save_Achieve_GetCoinCount();
		save_Achieve_GetGemCount();
		save_Achieve_OpenPackage();
		save_Achieve_Pass();
		save_Achieve_Score();
		save_Achieve_Steal();
		save_Achieve_Win();
		save_Achieve_WinLeagueCup();
		
		save_indexInRateD();
		save_indexInRateC();
		save_indexInRateB();
		save_indexInRateA();
		
		save_TodayCardLeft();
		save_CurrentDay();
		save_CurrentMonth();
		save_IsGetCurrentDayBonus();
		
		// Always stores 1 here, since save has already returned when the flag is false.
		save_IsFinishTutorial();
		
		save_TimeLackOfHeart();
		save_TimeOfBuyPhysical();
		save_TimeStartGameTimeLimit();
		save_indexOfBuyPhysical();
		save_IsTimeBonusWaitClaim();
		save_IsCloseLimitedTimeOffer();
		save_IsAddLimitedSuccess();
		save_indexOfTimeBonus();
		save_TimeOfShopDay();
		save_TimeOfTimeBonusDay();
		
		save_IsFlurryAllTeam();
		save_IsFirstFinals();
		save_IsClickMoreGames();
		save_indexOfLoadingTips();
		save_ADGemCount();
		
		save_IsFirstEnterTeam();
		save_IsFirstEnterAction();
		save_IsFirstEnterClothe();
		save_IsFirstEnterBall();
		save_IsFirstEnterLeague();
		save_IsFirstEnterShopCard();
		save_IsFirstBuyNormal();
		save_IsFirstBuyAdvance();
		save_CountOpenPackage();

		// Writes 120 keys, one per star flag.
		save_LevelStars();
	}

	/// <summary>
	/// Acts on the stored flags IsModeChooseTeam0 and IsModeChooseTeam1. When a flag holds 1, it
	/// clears that key and sets the key that load_IsModeChooseTeam reads for the same slot. It then
	/// builds an eight-slot knockout bracket of teams, results and levels from the season keys,
	/// writing each value both to PlayerPrefs and to the field.
	/// </summary>
	private static void checkPreMode(){

		// GetInt returns the given 0 when the key is missing, so this branch runs only when key
		// IsModeChooseTeam0 holds 1.
		if(PlayerPrefs.GetInt("IsModeChooseTeam"+0, 0) == 1){
			//	KnockOut Mode one SHORT
			PlayerPrefs.SetInt( "IsModeChooseTeam"+0, 0 );
			// IsModeChooseTeam.Length is 6, so this sets key IsModeChooseTeam6, which
			// load_IsModeChooseTeam reads for slot 0. save_IsModeChooseTeam never writes keys 0 or
			// 1, so once key 0 has been cleared this branch does not run again.
			PlayerPrefs.SetInt( "IsModeChooseTeam"+IsModeChooseTeam.Length, 1 );
			// The user always takes slot 0 of the KnockJ bracket.
			PlayerPrefs.SetInt( "UserIndexInPlayOffs_KnockJ", 0 );
			UserIndexInPlayOffs_KnockJ = 0;
			// Both reads use GetInt without a default, so a missing season index or win count
			// counts as 0, which leads to the all-zero result branch.
			int userWins = PlayerPrefs.GetInt("SeasonTeam_Short_Win"+PlayerPrefs.GetInt("UserIndexInSeason_Short"));
			// Two or fewer season wins give every slot a result of 0.
			if(userWins <= 2){
				for(int i = 0; i < 8; i++){
					PlayerPrefs.SetInt("PlayOffsResult_KnockJ"+i, 0);
					PlayOffsResult_KnockJ[i] = 0;
				}
			}else if(userWins <= 4){
				// Three or four wins: the even slots get 1 and the odd slots get 0, giving
				// 1,0,1,0,1,0,1,0.
				for(int i = 0; i < 8; i++){
					if(i % 2 == 0){
						PlayerPrefs.SetInt("PlayOffsResult_KnockJ"+i, 1);
						PlayOffsResult_KnockJ[i] = 1;
					}else{
						PlayerPrefs.SetInt("PlayOffsResult_KnockJ"+i, 0);
						PlayOffsResult_KnockJ[i] = 0;
					}
				}
			}else{
				// Five or more wins: slots where i%4 is 0 get 2 and slots where i%4 is 3 get 1,
				// giving 2,0,0,1,2,0,0,1.
				for(int i = 0; i < 8; i++){
					if(i % 4 == 0){
						PlayerPrefs.SetInt("PlayOffsResult_KnockJ"+i, 2);
						PlayOffsResult_KnockJ[i] = 2;
					}else if(i % 4 == 3){
						PlayerPrefs.SetInt("PlayOffsResult_KnockJ"+i, 1);
						PlayOffsResult_KnockJ[i] = 1;
					}else{
						PlayerPrefs.SetInt("PlayOffsResult_KnockJ"+i, 0);
						PlayOffsResult_KnockJ[i] = 0;
					}
				}
			}
			// Slot 0 gets the user's season team, and every other slot i gets team i*2. If slot i
			// would repeat the user's team, it gets team 0 instead.
			for(int i = 0; i < 8; i++){
				if(i == 0){
					// The same season key is read twice, once for the stored value and once for
					// the field, so both hold the same team.
					PlayerPrefs.SetInt("PlayOffsTeam_KnockJ"+i, PlayerPrefs.GetInt("SeasonTeam_Short"+PlayerPrefs.GetInt("UserIndexInSeason_Short")));
					PlayOffsTeam_KnockJ[i] = PlayerPrefs.GetInt("SeasonTeam_Short"+PlayerPrefs.GetInt("UserIndexInSeason_Short"));
				}else{
					// Example: with user team 4, slot 2 would be 4 and gets 0 instead, so the
					// slots hold 4,2,0,6,8,10,12,14. With user team 0 or an odd team no swap
					// happens, and team 0 may be absent or repeated.
					int team = PlayOffsTeam_KnockJ[0] == i*2 ? 0 : i*2;
					PlayerPrefs.SetInt("PlayOffsTeam_KnockJ"+i, team);
					PlayOffsTeam_KnockJ[i] = team;
				}
			}
			// Each slot's level is drawn independently, so they can repeat.
			for(int i = 0; i < 8; i++){
				// The integer Random.Range excludes its upper bound, so levels fall between 1 and
				// 5.
				int level = UnityEngine.Random.Range(1, 6);
				PlayerPrefs.SetInt("PlayOffsLevel_KnockJ"+i, level);
				PlayOffsLevel_KnockJ[i] = level;
			}
		}
		
		// Long-season counterpart of the block above. It clears key IsModeChooseTeam1 and fills
		// the KnockS arrays from the Long season keys.
		if(PlayerPrefs.GetInt("IsModeChooseTeam"+1, 0) == 1){
			//	KnockOut Mode one LONG
			PlayerPrefs.SetInt( "IsModeChooseTeam"+1, 0 );
			// Sets key IsModeChooseTeam7, which load_IsModeChooseTeam reads for slot 1.
			PlayerPrefs.SetInt( "IsModeChooseTeam"+(IsModeChooseTeam.Length + 1), 1 );
			PlayerPrefs.SetInt( "UserIndexInPlayOffs_KnockS", 0 );
			UserIndexInPlayOffs_KnockS = 0;
			// As in the short branch, missing keys read as 0 here.
			int userWins = PlayerPrefs.GetInt("SeasonTeam_Long_Win"+PlayerPrefs.GetInt("UserIndexInSeason_Long"));
			// Thresholds for the longer season: three or fewer wins give all zeros, four to seven
			// give alternating 1 and 0, and eight or more give the 2,0,0,1 pattern.
			if(userWins <= 3){
				for(int i = 0; i < 8; i++){
					PlayerPrefs.SetInt("PlayOffsResult_KnockS"+i, 0);
					PlayOffsResult_KnockS[i] = 0;
				}
			}else if(userWins <= 7){
				for(int i = 0; i < 8; i++){
					if(i % 2 == 0){
						PlayerPrefs.SetInt("PlayOffsResult_KnockS"+i, 1);
						PlayOffsResult_KnockS[i] = 1;
					}else{
						PlayerPrefs.SetInt("PlayOffsResult_KnockS"+i, 0);
						PlayOffsResult_KnockS[i] = 0;
					}
				}
			}else{
				for(int i = 0; i < 8; i++){
					if(i % 4 == 0){
						PlayerPrefs.SetInt("PlayOffsResult_KnockS"+i, 2);
						PlayOffsResult_KnockS[i] = 2;
					}else if(i % 4 == 3){
						PlayerPrefs.SetInt("PlayOffsResult_KnockS"+i, 1);
						PlayOffsResult_KnockS[i] = 1;
					}else{
						PlayerPrefs.SetInt("PlayOffsResult_KnockS"+i, 0);
						PlayOffsResult_KnockS[i] = 0;
					}
				}
			}
			// Same slot rule as KnockJ, but with team i*3 for slot i.
			for(int i = 0; i < 8; i++){
				if(i == 0){
					PlayerPrefs.SetInt("PlayOffsTeam_KnockS"+i, PlayerPrefs.GetInt("SeasonTeam_Long"+PlayerPrefs.GetInt("UserIndexInSeason_Long")));
					PlayOffsTeam_KnockS[i] = PlayerPrefs.GetInt("SeasonTeam_Long"+PlayerPrefs.GetInt("UserIndexInSeason_Long"));
				}else{
					// Example: with user team 9, slot 3 would be 9 and gets 0 instead, so the
					// slots hold 9,3,6,0,12,15,18,21.
					int team = PlayOffsTeam_KnockS[0] == i*3 ? 0 : i*3;
					PlayerPrefs.SetInt("PlayOffsTeam_KnockS"+i, team);
					PlayOffsTeam_KnockS[i] = team;
				}
			}
			for(int i = 0; i < 8; i++){
				// The upper bound is excluded, so levels fall between 3 and 6.
				int level = UnityEngine.Random.Range(3, 7);
				PlayerPrefs.SetInt("PlayOffsLevel_KnockS"+i, level);
				PlayOffsLevel_KnockS[i] = level;
			}
		}
	}

	private static void load_isMusicOn(){
		// Defaults to 1, so music is on when no key exists.
		isMusicOn		= PlayerPrefs.GetInt("isMusicOn", 1) == 1;	
	}
	private static void save_isMusicOn(){
		PlayerPrefs.SetInt( "isMusicOn",isMusicOn		? 1 : 0 );
	}

	private static void load_isSoundOn(){
		isSoundOn		= PlayerPrefs.GetInt("isSoundOn", 1) == 1;
	}
	private static void save_isSoundOn(){
		PlayerPrefs.SetInt( "isSoundOn",isSoundOn		? 1 : 0 );
	}

	private static void load_isNotificationOn(){
		isNotificationOn= PlayerPrefs.GetInt("isNotificationOn", 1) == 1;
	}
	private static void save_isNotificationOn(){
		PlayerPrefs.SetInt( "isNotificationOn",	isNotificationOn? 1 : 0 );	
	}

	private static void load_HeartCount(){
		// A new player without a stored key gets 10 hearts.
		HeartCount = PlayerPrefs.GetInt( "HeartCount", 10 );												
	}
	private static void save_HeartCount(){
		PlayerPrefs.SetInt( "HeartCount", HeartCount );
	}

	private static void load_NormalPackageCount(){
		NormalPackageCount = PlayerPrefs.GetInt( "NormalPackageCount", 0 );
	}
	private static void save_NormalPackageCount(){
		PlayerPrefs.SetInt( "NormalPackageCount", NormalPackageCount );
	}

	private static void load_AdvancePackageCount(){
		AdvancePackageCount = PlayerPrefs.GetInt( "AdvancePackageCount", 0 );
	}
	private static void save_AdvancePackageCount(){
		PlayerPrefs.SetInt( "AdvancePackageCount", AdvancePackageCount );
	}

	private static void load_IsUnLockMode(){

		for(int i = 0; i < IsUnLockMode.Length; i++){
			// Any stored value other than 1 reads as locked.
			IsUnLockMode[i]	= PlayerPrefs.GetInt( "IsUnLockMode"+i, 0 ) == 1;

		}
		// Mode 0 is forced unlocked after reading, even if its stored value says otherwise.
		IsUnLockMode[0]	= true;
	}
	private static void save_IsUnLockMode(){

		for(int i = 0; i < IsUnLockMode.Length; i++){
			PlayerPrefs.SetInt( "IsUnLockMode"+i,   IsUnLockMode[i]? 1 : 0 );
		}
	}

	private static void load_IsModeChooseTeam(){

		// Slots 0 and 1 read keys 6 and 7 (i plus the array length of 6), while slots 2 to 5 read
		// keys 2 to 5. So slot 1 comes from IsModeChooseTeam7, and keys 0 and 1 are never read
		// here.
		for(int i = 0; i < 6; i++){
			if(i < 2){
				IsModeChooseTeam[i]	= PlayerPrefs.GetInt("IsModeChooseTeam"+(i + IsModeChooseTeam.Length), 0 ) == 1;
			}else{
				IsModeChooseTeam[i]	= PlayerPrefs.GetInt( "IsModeChooseTeam"+i, 0 ) == 1;
			}
		}
	}
	private static void save_IsModeChooseTeam(){
		
		for(int i = 0; i < 6; i++){
			if(i < 2){
				// Mirrors the load mapping: slots 0 and 1 go to keys 6 and 7, so keys 0 and 1 stay
				// as checkPreMode left them.
				PlayerPrefs.SetInt( "IsModeChooseTeam"+(i + IsModeChooseTeam.Length),  IsModeChooseTeam[i]	? 1 : 0 );
			}else{
				PlayerPrefs.SetInt( "IsModeChooseTeam"+i,  IsModeChooseTeam[i]	? 1 : 0 );
			}
		}
	}

	private static void load_PlayOffsTeam_KnockJ(){
		for(int i = 0; i < 8; i++){
			// A missing key gives team 0, the same value checkPreMode uses as its swap team.
			PlayOffsTeam_KnockJ[i] = PlayerPrefs.GetInt( "PlayOffsTeam_KnockJ"+i, 0 );
		}
	}
	private static void save_PlayOffsTeam_KnockJ(){
		for(int i = 0; i < 8; i++){
			PlayerPrefs.SetInt("PlayOffsTeam_KnockJ"+i, PlayOffsTeam_KnockJ[i]);
		}
	}
	private static void load_PlayOffsTeam_KnockS(){
		for(int i = 0; i < 8; i++){
			PlayOffsTeam_KnockS[i] = PlayerPrefs.GetInt( "PlayOffsTeam_KnockS"+i, 0 );
		}
	}
	private static void save_PlayOffsTeam_KnockS(){
		for(int i = 0; i < 8; i++){
			PlayerPrefs.SetInt("PlayOffsTeam_KnockS"+i, PlayOffsTeam_KnockS[i]);
		}
	}
	
	
	private static void load_PlayOffsTeam_East(){
		for(int i = 0; i < 8; i++){
			// A missing key gives -1 here, unlike the KnockJ and KnockS teams.
			PlayOffsTeam_East[i] = PlayerPrefs.GetInt( "PlayOffsTeam_East"+i, -1 );
		}
	}
	private static void save_PlayOffsTeam_East(){
		for(int i = 0; i < 8; i++){
			PlayerPrefs.SetInt("PlayOffsTeam_East"+i, PlayOffsTeam_East[i]);
		}
	}
	private static void load_PlayOffsResult_KnockJ(){
		for(int i = 0; i < 8; i++){
			// A missing key gives 0.
			PlayOffsResult_KnockJ[i] = PlayerPrefs.GetInt( "PlayOffsResult_KnockJ"+i, 0 );
		}
	}
	private static void save_PlayOffsResult_KnockJ(){
		for(int i = 0; i < 8; i++){
			PlayerPrefs.SetInt("PlayOffsResult_KnockJ"+i, PlayOffsResult_KnockJ[i]);
		}
	}
	private static void load_PlayOffsResult_KnockS(){
		for(int i = 0; i < 8; i++){
			PlayOffsResult_KnockS[i] = PlayerPrefs.GetInt( "PlayOffsResult_KnockS"+i, 0 );
		}
	}
	private static void save_PlayOffsResult_KnockS(){
		for(int i = 0; i < 8; i++){
			PlayerPrefs.SetInt("PlayOffsResult_KnockS"+i, PlayOffsResult_KnockS[i]);
		}
	}

	private static void load_PlayOffsResult_East(){
		for(int i = 0; i < 8; i++){
			PlayOffsResult_East[i] = PlayerPrefs.GetInt( "PlayOffsResult_East"+i, 0 );
		}
	}
	private static void save_PlayOffsResult_East(){
		for(int i = 0; i < 8; i++){
			PlayerPrefs.SetInt("PlayOffsResult_East"+i, PlayOffsResult_East[i]);
		}
	}
	private static void load_PlayOffsLevel_KnockJ(){
		for(int i = 0; i < 8; i++){
			PlayOffsLevel_KnockJ[i] = PlayerPrefs.GetInt( "PlayOffsLevel_KnockJ"+i, 0 );
		}
	}
	private static void save_PlayOffsLevel_KnockJ(){
		for(int i = 0; i < 8; i++){
			PlayerPrefs.SetInt("PlayOffsLevel_KnockJ"+i, PlayOffsLevel_KnockJ[i]);
		}
	}
	private static void load_PlayOffsLevel_KnockS(){
		for(int i = 0; i < 8; i++){
			PlayOffsLevel_KnockS[i] = PlayerPrefs.GetInt( "PlayOffsLevel_KnockS"+i, 0 );
		}
	}
	private static void save_PlayOffsLevel_KnockS(){
		for(int i = 0; i < 8; i++){
			PlayerPrefs.SetInt("PlayOffsLevel_KnockS"+i, PlayOffsLevel_KnockS[i]);
		}
	}

	private static void load_PlayOffsLevel_East(){
		for(int i = 0; i < 8; i++){
			PlayOffsLevel_East[i] = PlayerPrefs.GetInt( "PlayOffsLevel_East"+i, 0 );
		}
	}
	private static void save_PlayOffsLevel_East(){
		for(int i = 0; i < 8; i++){
			PlayerPrefs.SetInt("PlayOffsLevel_East"+i, PlayOffsLevel_East[i]);
		}
	}
	private static void load_PlayOffsTeam_West(){
		for(int i = 0; i < 8; i++){
			// A missing key gives -1, as for East.
			PlayOffsTeam_West[i] = PlayerPrefs.GetInt( "PlayOffsTeam_West"+i, -1 );
		}
	}
	private static void save_PlayOffsTeam_West(){
		for(int i = 0; i < 8; i++){
			PlayerPrefs.SetInt("PlayOffsTeam_West"+i, PlayOffsTeam_West[i]);
		}
	}
	private static void load_PlayOffsResult_West(){
		for(int i = 0; i < 8; i++){
			PlayOffsResult_West[i] = PlayerPrefs.GetInt( "PlayOffsResult_West"+i, 0 );
		}
	}
	private static void save_PlayOffsResult_West(){
		for(int i = 0; i < 8; i++){
			PlayerPrefs.SetInt("PlayOffsResult_West"+i, PlayOffsResult_West[i]);
		}
	}

	private static void load_PlayOffsLevel_West(){
		for(int i = 0; i < 8; i++){
			PlayOffsLevel_West[i] = PlayerPrefs.GetInt( "PlayOffsLevel_West"+i, 0 );
		}
	}
	private static void save_PlayOffsLevel_West(){
		for(int i = 0; i < 8; i++){
			PlayerPrefs.SetInt("PlayOffsLevel_West"+i, PlayOffsLevel_West[i]);
		}
	}

	private static void load_UserIndexInPlayOffs_KnockJ(){
		// A missing key gives -1; checkPreMode has already written 0 here when it built the
		// bracket.
		UserIndexInPlayOffs_KnockJ			= PlayerPrefs.GetInt( "UserIndexInPlayOffs_KnockJ", -1 );
	}
	private static void save_UserIndexInPlayOffs_KnockJ(){
		PlayerPrefs.SetInt( "UserIndexInPlayOffs_KnockJ",UserIndexInPlayOffs_KnockJ);
	}
	
	private static void load_UserIndexInPlayOffs_KnockS(){
		UserIndexInPlayOffs_KnockS			= PlayerPrefs.GetInt( "UserIndexInPlayOffs_KnockS", -1 );
	}
	private static void save_UserIndexInPlayOffs_KnockS(){
		PlayerPrefs.SetInt( "UserIndexInPlayOffs_KnockS",UserIndexInPlayOffs_KnockS);
	}

	private static void load_UserIndexInPlayOffs_East(){
		UserIndexInPlayOffs_East			= PlayerPrefs.GetInt( "UserIndexInPlayOffs_East", -1 );
	}
	private static void save_UserIndexInPlayOffs_East(){
		PlayerPrefs.SetInt( "UserIndexInPlayOffs_East",UserIndexInPlayOffs_East);
	}
	private static void load_UserIndexInPlayOffs_West(){
		UserIndexInPlayOffs_West			= PlayerPrefs.GetInt( "UserIndexInPlayOffs_West", -1 );
	}
	private static void save_UserIndexInPlayOffs_West(){
		PlayerPrefs.SetInt( "UserIndexInPlayOffs_West",UserIndexInPlayOffs_West);
	}

	private static void load_FinalsTeam(){
		for(int i = 0; i < FinalsTeam.Length; i++){
			// Loops over FinalsTeam.Length, which is 2.
			FinalsTeam[i]				= PlayerPrefs.GetInt( "FinalsTeam"+i, -1 );
		}
	}
	private static void save_FinalsTeam(){
		for(int i = 0; i < FinalsTeam.Length; i++){
			PlayerPrefs.SetInt("FinalsTeam"+i,FinalsTeam[i]);
		}
	}
	
	private static void load_FinalsTeam_Level(){
		for(int i = 0; i < FinalsTeam_Level.Length; i++){
			// A missing key gives -1.
			FinalsTeam_Level[i]			= PlayerPrefs.GetInt( "FinalsTeam_Level"+i, -1 );
		}
	}
	private static void save_FinalsTeam_Level(){
		for(int i = 0; i < FinalsTeam_Level.Length; i++){
			PlayerPrefs.SetInt("FinalsTeam_Level"+i,FinalsTeam_Level[i]);
		}
	}
	
	private static void load_FinalsTeam_Result(){
		for(int i = 0; i < FinalsTeam_Result.Length; i++){
			// A missing key gives 0.
			FinalsTeam_Result[i]			= PlayerPrefs.GetInt( "FinalsTeam_Result"+i, 0 );
		}
	}
	private static void save_FinalsTeam_Result(){
		for(int i = 0; i < FinalsTeam_Result.Length; i++){
			PlayerPrefs.SetInt("FinalsTeam_Result"+i,	FinalsTeam_Result[i]);
		}
	}

	private static void load_CardsCount(){
		for(int i = 0; i < Global.TeamCount; i++){
			// One key per team index, from CardsCount0 up to the last team index.
			CardsCount[i] 	= PlayerPrefs.GetInt( "CardsCount"+i, 0 );
		}
	}
	private static void save_CardsCount(){
		for(int i = 0; i < Global.TeamCount; i++){
			PlayerPrefs.SetInt( "CardsCount"+i,CardsCount[i] );
		}
	}

	private static void load_TeamLevel(){
		for(int i = 0; i < Global.TeamCount; i++){
			// Every team starts at level 1 when its key is missing.
			TeamLevel[i] 	= PlayerPrefs.GetInt( "TeamLevel"+i,1 );
		}
	}
	private static void save_TeamLevel(){
		for(int i = 0; i < Global.TeamCount; i++){
			PlayerPrefs.SetInt( "TeamLevel"+i,TeamLevel[i] );
		}
	}
	

	private static void load_WorldCupTeam(){
		for(int i = 0; i < 8; i++){
			// A missing key gives -1.
			WorldCupTeam[i] 	= PlayerPrefs.GetInt( "WorldCupTeam"+i, -1 );
		}
	}
	private static void save_WorldCupTeam(){
		for(int i = 0; i < 8; i++){
			PlayerPrefs.SetInt( "WorldCupTeam"+i,WorldCupTeam[i] );
		}
	}
	
	private static void load_WorldCupResult(){
		for(int i = 0; i < 8; i++){
			WorldCupResult[i] 	= PlayerPrefs.GetInt( "WorldCupResult"+i, 0 );
		}
	}
	private static void save_WorldCupResult(){
		for(int i = 0; i < 8; i++){
			PlayerPrefs.SetInt( "WorldCupResult"+i,WorldCupResult[i] );
		}
	}

	private static void load_WorldCupLevel(){
		for(int i = 0; i < 8; i++){
			WorldCupLevel[i] 	= PlayerPrefs.GetInt( "WorldCupLevel"+i, 0 );
		}
	}
	private static void save_WorldCupLevel(){
		for(int i = 0; i < 8; i++){
			PlayerPrefs.SetInt( "WorldCupLevel"+i,WorldCupLevel[i] );
		}
	}

	private static void load_UserIndexInWorldCup(){
		// A missing key gives -1.
		UserIndexInWorldCup			= PlayerPrefs.GetInt( "UserIndexInWorldCup", -1 );
	}
	private static void save_UserIndexInWorldCup(){
		PlayerPrefs.SetInt( "UserIndexInWorldCup",UserIndexInWorldCup);
	}

	private static void load_CoachAdd(){
		for(int i = 0; i < 5; i++){
			for(int j = 0; j < 8; j++){
				// Row i and column j map to key index i*8+j; for example, [4,7] uses CoachAdd39,
				// the last key.
				CoachAdd[i,j] 	= PlayerPrefs.GetInt( "CoachAdd"+(i*8+j), 0 );
			}
		}
	}

	private static void save_CoachAdd(){
		for(int i = 0; i < 5; i++){
			for(int j = 0; j < 8; j++){
				PlayerPrefs.SetInt( "CoachAdd"+(i*8+j),CoachAdd[i,j] );
			}
		}
	}

	private static void load_IsUnlockBall(){
		for(int i = 0; i < IsUnlockBall.Length; i++){
			// Any stored value other than 1 reads as locked.
			IsUnlockBall[i]	= PlayerPrefs.GetInt( "IsUnlockBall"+i, 0 ) == 1;
		}
		// Ball 0 is forced unlocked after reading.
		IsUnlockBall[0]	= true;
	}
	private static void save_IsUnlockBall(){
		
		for(int i = 0; i < IsUnlockBall.Length; i++){
			PlayerPrefs.SetInt( "IsUnlockBall"+i,   IsUnlockBall[i]? 1 : 0 );
		}
	}

	private static void load_indexOfUseingBall(){
		indexOfUseingBall			= PlayerPrefs.GetInt( "indexOfUseingBall", 0 );
	}
	private static void save_indexOfUseingBall(){
		PlayerPrefs.SetInt( "indexOfUseingBall",indexOfUseingBall);
	}

	private static void load_IsUnlockClothe(){
		for(int i = 0; i < IsUnlockClothe.Length; i++){
			// Unlike balls and modes, no clothe entry is forced unlocked.
			IsUnlockClothe[i]	= PlayerPrefs.GetInt( "IsUnlockClothe"+i, 0 ) == 1;
		}
	}
	private static void save_IsUnlockClothe(){
		
		for(int i = 0; i < IsUnlockClothe.Length; i++){
			PlayerPrefs.SetInt( "IsUnlockClothe"+i,   IsUnlockClothe[i]? 1 : 0 );
		}
	}

	private static void load_IsUnlockAction(){
		for(int i = 0; i < IsUnlockAction.Length; i++){
			// No action entry is forced unlocked.
			IsUnlockAction[i]	= PlayerPrefs.GetInt( "IsUnlockAction"+i, 0 ) == 1;
		}
	}
	private static void save_IsUnlockAction(){
		
		for(int i = 0; i < IsUnlockAction.Length; i++){
			PlayerPrefs.SetInt( "IsUnlockAction"+i,   IsUnlockAction[i]? 1 : 0 );
		}
	}

	private static void load_AchieveClaimCount(){
		for(int i = 0; i < 30; i++){
			// Thirty keys, from AchieveClaimCount0 to AchieveClaimCount29.
			AchieveClaimCount[i]			= PlayerPrefs.GetInt( "AchieveClaimCount"+i, 0 );
		}
	}
	private static void save_AchieveClaimCount(){
		for(int i = 0; i < 30; i++){
			PlayerPrefs.SetInt( "AchieveClaimCount"+i,AchieveClaimCount[i]);
		}
	}

	private static void load_Achieve_Win(){
		Achieve_Win			= PlayerPrefs.GetInt( "Achieve_Win", 0 );
	}
	private static void save_Achieve_Win(){
		PlayerPrefs.SetInt( "Achieve_Win",Achieve_Win);
	}

	private static void load_Achieve_Score(){
		Achieve_Score			= PlayerPrefs.GetInt( "Achieve_Score", 0 );
	}
	private static void save_Achieve_Score(){
		PlayerPrefs.SetInt( "Achieve_Score",Achieve_Score);
	}

	private static void load_Achieve_3Point(){
		Achieve_3Point			= PlayerPrefs.GetInt( "Achieve_3Point", 0 );
	}
	private static void save_Achieve_3Point(){
		PlayerPrefs.SetInt( "Achieve_3Point",Achieve_3Point);
	}

	private static void load_Achieve_Dunk(){
		Achieve_Dunk			= PlayerPrefs.GetInt( "Achieve_Dunk", 0 );
	}
	private static void save_Achieve_Dunk(){
		PlayerPrefs.SetInt( "Achieve_Dunk",Achieve_Dunk);
	}

	private static void load_Achieve_Pass(){
		Achieve_Pass			= PlayerPrefs.GetInt( "Achieve_Pass", 0 );
	}
	private static void save_Achieve_Pass(){
		PlayerPrefs.SetInt( "Achieve_Pass",Achieve_Pass);
	}

	private static void load_Achieve_Steal(){
		Achieve_Steal			= PlayerPrefs.GetInt( "Achieve_Steal", 0 );
	}
	private static void save_Achieve_Steal(){
		PlayerPrefs.SetInt( "Achieve_Steal",Achieve_Steal);
	}

	private static void load_Achieve_Block(){
		Achieve_Block			= PlayerPrefs.GetInt( "Achieve_Block", 0 );
	}
	private static void save_Achieve_Block(){
		PlayerPrefs.SetInt( "Achieve_Block",Achieve_Block);
	}

	private static void load_Achieve_Foul(){
		Achieve_Foul			= PlayerPrefs.GetInt( "Achieve_Foul", 0 );
	}
	private static void save_Achieve_Foul(){
		PlayerPrefs.SetInt( "Achieve_Foul",Achieve_Foul);
	}
	
	private static void load_Achieve_OpenPackage(){
		Achieve_OpenPackage			= PlayerPrefs.GetInt( "Achieve_OpenPackage", 0 );
	}
	private static void save_Achieve_OpenPackage(){
		PlayerPrefs.SetInt( "Achieve_OpenPackage",Achieve_OpenPackage);
	}

	private static void load_Achieve_WinLeagueCup(){
		for(int i = 0; i < 6; i++){
			// Six keys, one per entry of Achieve_WinLeagueCup.
			Achieve_WinLeagueCup[i]			= PlayerPrefs.GetInt( "Achieve_WinLeagueCup"+i, 0 );
		}
	}
	private static void save_Achieve_WinLeagueCup(){
		for(int i = 0; i < 6; i++){
			PlayerPrefs.SetInt( "Achieve_WinLeagueCup"+i,Achieve_WinLeagueCup[i]);
		}
	}

	private static void load_Achieve_GetCoinCount(){
		Achieve_GetCoinCount			= PlayerPrefs.GetInt( "Achieve_GetCoinCount", 0 );
	}
	private static void save_Achieve_GetCoinCount(){
		PlayerPrefs.SetInt( "Achieve_GetCoinCount",Achieve_GetCoinCount);
	}

	private static void load_Achieve_GetGemCount(){
		Achieve_GetGemCount			= PlayerPrefs.GetInt( "Achieve_GetGemCount", 0 );
	}
	private static void save_Achieve_GetGemCount(){
		PlayerPrefs.SetInt( "Achieve_GetGemCount",Achieve_GetGemCount);
	}
	


	private static void load_indexInRateD(){
		indexInRateD			= PlayerPrefs.GetInt( "indexInRateD", 0 );
	}
	private static void save_indexInRateD(){
		PlayerPrefs.SetInt( "indexInRateD",indexInRateD);
	}
	private static void load_indexInRateC(){
		indexInRateC			= PlayerPrefs.GetInt( "indexInRateC", 0 );
	}
	private static void save_indexInRateC(){
		PlayerPrefs.SetInt( "indexInRateC",indexInRateC);
	}
	private static void load_indexInRateB(){
		indexInRateB			= PlayerPrefs.GetInt( "indexInRateB", 0 );
	}
	private static void save_indexInRateB(){
		PlayerPrefs.SetInt( "indexInRateB",indexInRateB);
	}
	private static void load_indexInRateA(){
		indexInRateA			= PlayerPrefs.GetInt( "indexInRateA", 0 );
	}
	private static void save_indexInRateA(){
		PlayerPrefs.SetInt( "indexInRateA",indexInRateA);
	}


	private static void load_TodayCardLeft(){
		for(int i = 0; i < 10; i++){
			// Each of the ten entries defaults to 100 when its key is missing.
			TodayCardLeft[i]				= PlayerPrefs.GetInt( "TodayCardLeft"+i, 100 );
		}
	}
	private static void save_TodayCardLeft(){
		for(int i = 0; i < 10; i++){
			PlayerPrefs.SetInt("TodayCardLeft"+i,TodayCardLeft[i]);
		}
	}

	private static void load_CurrentDay(){
		CurrentDay = PlayerPrefs.GetInt( "CurrentDay", 0 );
	}
	private static void save_CurrentDay(){
		PlayerPrefs.SetInt( "CurrentDay", CurrentDay );
	}
	private static void load_CurrentMonth(){
		// A missing key gives -1, while CurrentDay defaults to 0.
		CurrentMonth = PlayerPrefs.GetInt( "CurrentMonth", -1 );
	}
	private static void save_CurrentMonth(){
		PlayerPrefs.SetInt( "CurrentMonth", CurrentMonth );
	}

	private static void load_IsGetCurrentDayBonus(){
		// A missing key reads as false.
		IsGetCurrentDayBonus		= PlayerPrefs.GetInt( "IsGetCurrentDayBonus", 0 ) == 1;	
	}
	private static void save_IsGetCurrentDayBonus(){
		PlayerPrefs.SetInt( "IsGetCurrentDayBonus", IsGetCurrentDayBonus ? 1 : 0 );	
	}







	private static void load_IsFinishTutorial(){
		// A missing key reads as false, which keeps save from writing anything until this flag
		// becomes true.
		IsFinishTutorial		= PlayerPrefs.GetInt( "IsFinishTutorial", 0 ) == 1;	
	}
	private static void save_IsFinishTutorial(){
		PlayerPrefs.SetInt( "IsFinishTutorial",IsFinishTutorial ? 1 : 0 );	
	}

	private static void load_TimeLackOfHeart(){
		// A missing key gives 0.
		TimeLackOfHeart = PlayerPrefs.GetInt( "TimeLackOfHeart", 0 );
	}
	private static void save_TimeLackOfHeart(){
		PlayerPrefs.SetInt( "TimeLackOfHeart", TimeLackOfHeart );
	}
	
	private static void load_TimeStartGameTimeLimit(){
		TimeStartGameTimeLimit = PlayerPrefs.GetInt( "TimeStartGameTimeLimit", 0 );
	}
	private static void save_TimeStartGameTimeLimit(){
		PlayerPrefs.SetInt( "TimeStartGameTimeLimit", TimeStartGameTimeLimit );
	}

	private static void load_TimeOfBuyPhysical(){
		TimeOfBuyPhysical = PlayerPrefs.GetInt( "TimeOfBuyPhysical", 0 );
	}
	private static void save_TimeOfBuyPhysical(){
		PlayerPrefs.SetInt( "TimeOfBuyPhysical", TimeOfBuyPhysical );
	}

	private static void load_indexOfBuyPhysical(){
		indexOfBuyPhysical					= PlayerPrefs.GetInt( "indexOfBuyPhysical", 0 );
	}
	private static void save_indexOfBuyPhysical(){
		PlayerPrefs.SetInt( "indexOfBuyPhysical",indexOfBuyPhysical );
	}

	private static void load_IsTimeBonusWaitClaim(){
		// A missing key reads as false.
		IsTimeBonusWaitClaim		= PlayerPrefs.GetInt( "IsTimeBonusWaitClaim", 0 ) == 1;	
	}
	private static void save_IsTimeBonusWaitClaim(){
		PlayerPrefs.SetInt( "IsTimeBonusWaitClaim",IsTimeBonusWaitClaim ? 1 : 0 );
	}

	private static void load_IsCloseLimitedTimeOffer(){
		IsCloseLimitedTimeOffer		= PlayerPrefs.GetInt( "IsCloseLimitedTimeOffer", 0 ) == 1;	
	}
	private static void save_IsCloseLimitedTimeOffer(){
		PlayerPrefs.SetInt( "IsCloseLimitedTimeOffer", IsCloseLimitedTimeOffer? 1 : 0 );
	}

	private static void load_IsAddLimitedSuccess(){
		IsAddLimitedSuccess		= PlayerPrefs.GetInt( "IsAddLimitedSuccess", 0 ) == 1;	
	}
	private static void save_IsAddLimitedSuccess(){
		PlayerPrefs.SetInt( "IsAddLimitedSuccess", IsAddLimitedSuccess? 1 : 0 );
	}
	
	private static void load_indexOfTimeBonus(){
		indexOfTimeBonus			= PlayerPrefs.GetInt( "indexOfTimeBonus", 0 );
	}
	private static void save_indexOfTimeBonus(){
		PlayerPrefs.SetInt( "indexOfTimeBonus", indexOfTimeBonus);
	}
	
	private static void load_TimeOfShopDay(){
		TimeOfShopDay = PlayerPrefs.GetInt( "TimeOfShopDay", 0 );
	}
	private static void save_TimeOfShopDay(){
		PlayerPrefs.SetInt( "TimeOfShopDay", TimeOfShopDay );
	}
	
	private static void load_TimeOfTimeBonusDay(){
		TimeOfTimeBonusDay = PlayerPrefs.GetInt( "TimeOfTimeBonusDay", 0 );
	}
	private static void save_TimeOfTimeBonusDay(){
		PlayerPrefs.SetInt( "TimeOfTimeBonusDay", TimeOfTimeBonusDay );
	}

	private static void load_IsFlurryAllTeam(){
		IsFlurryAllTeam		= PlayerPrefs.GetInt( "IsFlurryAllTeam", 0 ) == 1;	
	}
	private static void save_IsFlurryAllTeam(){
		PlayerPrefs.SetInt( "IsFlurryAllTeam", IsFlurryAllTeam ? 1 : 0 );
	}

	private static void load_IsFirstFinals(){
		// Defaults to 1, so a first run reads this flag as true.
		IsFirstFinals		= PlayerPrefs.GetInt( "IsFirstFinals", 1 ) == 1;	
	}
	private static void save_IsFirstFinals(){
		PlayerPrefs.SetInt( "IsFirstFinals", IsFirstFinals ? 1 : 0 );
	}
	private static void load_IsClickMoreGames(){
		IsClickMoreGames		= PlayerPrefs.GetInt( "IsClickMoreGames", 0 ) == 1;	
	}
	private static void save_IsClickMoreGames(){
		PlayerPrefs.SetInt( "IsClickMoreGames", IsClickMoreGames ? 1 : 0 );
	}
	private static void load_indexOfLoadingTips(){
		indexOfLoadingTips			= PlayerPrefs.GetInt( "indexOfLoadingTips", 0 );
	}
	private static void save_indexOfLoadingTips(){
		PlayerPrefs.SetInt( "indexOfLoadingTips", indexOfLoadingTips);
	}
	private static void load_ADGemCount(){
		ADGemCount			= PlayerPrefs.GetInt( "ADGemCount", 0 );
	}
	private static void save_ADGemCount(){
		PlayerPrefs.SetInt( "ADGemCount", ADGemCount);
	}
	
	
	private static void load_IsFirstEnterTeam(){
		// Defaults to 1, so the flag reads true until a 0 is saved.
		IsFirstEnterTeam		= PlayerPrefs.GetInt( "IsFirstEnterTeam", 1 ) == 1;	
	}
	private static void save_IsFirstEnterTeam(){
		PlayerPrefs.SetInt( "IsFirstEnterTeam", IsFirstEnterTeam ? 1 : 0 );
	}
	private static void load_IsFirstEnterAction(){
		IsFirstEnterAction		= PlayerPrefs.GetInt( "IsFirstEnterAction", 1 ) == 1;	
	}
	private static void save_IsFirstEnterAction(){
		PlayerPrefs.SetInt( "IsFirstEnterAction", IsFirstEnterAction ? 1 : 0 );
	}
	private static void load_IsFirstEnterClothe(){
		IsFirstEnterClothe		= PlayerPrefs.GetInt( "IsFirstEnterClothe", 1 ) == 1;	
	}
	private static void save_IsFirstEnterClothe(){
		PlayerPrefs.SetInt( "IsFirstEnterClothe", IsFirstEnterClothe ? 1 : 0 );
	}
	
	private static void load_IsFirstEnterBall(){
		IsFirstEnterBall		= PlayerPrefs.GetInt( "IsFirstEnterBall", 1 ) == 1;	
	}
	private static void save_IsFirstEnterBall(){
		PlayerPrefs.SetInt( "IsFirstEnterBall", IsFirstEnterBall ? 1 : 0 );
	}
	private static void load_IsFirstEnterLeague(){
		IsFirstEnterLeague		= PlayerPrefs.GetInt( "IsFirstEnterLeague", 1 ) == 1;	
	}
	private static void save_IsFirstEnterLeague(){
		PlayerPrefs.SetInt( "IsFirstEnterLeague", IsFirstEnterLeague ? 1 : 0 );
	}
	private static void load_IsFirstEnterShopCard(){
		IsFirstEnterShopCard		= PlayerPrefs.GetInt( "IsFirstEnterShopCard", 1 ) == 1;	
	}
	private static void save_IsFirstEnterShopCard(){
		PlayerPrefs.SetInt( "IsFirstEnterShopCard", IsFirstEnterShopCard ? 1 : 0 );
	}

	private static void load_IsFirstBuyNormal(){
		// Defaults to true when no key exists.
		IsFirstBuyNormal		= PlayerPrefs.GetInt( "IsFirstBuyNormal", 1 ) == 1;	
	}
	private static void save_IsFirstBuyNormal(){
		PlayerPrefs.SetInt( "IsFirstBuyNormal", IsFirstBuyNormal ? 1 : 0 );
	}
	private static void load_IsFirstBuyAdvance(){
		// Defaults to true when no key exists.
		IsFirstBuyAdvance		= PlayerPrefs.GetInt( "IsFirstBuyAdvance", 1 ) == 1;	
	}
	private static void save_IsFirstBuyAdvance(){
		PlayerPrefs.SetInt( "IsFirstBuyAdvance", IsFirstBuyAdvance ? 1 : 0 );
	}

	
	private static void load_CountOpenPackage(){
		// A missing key gives 0.
		CountOpenPackage = PlayerPrefs.GetInt( "CountOpenPackage", 0 );
	}
	private static void save_CountOpenPackage(){
		PlayerPrefs.SetInt( "CountOpenPackage", CountOpenPackage );
	}


	private static void load_LevelStars(){
		for(int i = 0; i < 40; i++){
			for(int j = 0; j < 3; j++){
				// Row i and column j map to key index i*3+j; for example, [39,2] uses
				// LevelStars119, the last key.
				LevelStars[i,j]	= PlayerPrefs.GetInt( "LevelStars"+(i*3+j), 0 ) == 1;
			}
		}
	}
	private static void save_LevelStars(){	
		for(int i = 0; i < 40; i++){
			for(int j = 0; j < 3; j++){
				// Stores 1 for a set star and 0 otherwise, matching the check against 1 used on
				// load.
				PlayerPrefs.SetInt( "LevelStars"+(i*3+j),   LevelStars[i,j]	? 1 : 0 );
			}
		}
	}





}
