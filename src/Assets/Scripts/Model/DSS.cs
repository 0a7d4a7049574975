/*
 * Static rules for a basketball match. Most checks take the squared ground distance from a player
 * to the hoop point on the side they attack, which is Global.posBallIn_Left_Ground or
 * posBallIn_Right_Ground as picked by getOffenseDirection, and compare it with the bands below.
 * The success checks build a percentage from player stats and team type and roll it with
 * MathHelper.isInPercent. Tutorial state from GameData and TutorialController decides many results
 * before any geometry or roll runs. IsCanDunk and IsCanLayUp try move types in a fixed order
 * through IsInDunkArea and IsInLayupArea, and IsWillScore also writes its chance into the Ball
 * instance's shootPercent.
 */
using UnityEngine;


public class DSS
{

	public const float ReboundDistance = 1;
	public const float DefenseArea_Angle = 50;
	/// <summary>
	/// Each Min/Max pair bounds a squared distance to the hoop point, so the Max of 9 for a normal
	/// dunk means within 3 units.
	/// </summary>
	public const float NPC_Dunk_SqrDistance_Min = 2.975625f;
	public const float NPC_Dunk_SqrDistance_Max = 9;
	
	public const float NPC_Dunk_CloseTwoHand_SqrDistance_Min = 1.265625f;
	public const float NPC_Dunk_CloseTwoHand_SqrDistance_Max = 4.84f;

	public const float NPC_Dunk_CloseOneHand_SqrDistance_Min = 1.21f;
	public const float NPC_Dunk_CloseOneHand_SqrDistance_Max = 4.4099994f;
	
	public const float NPC_Dunk_CrossLeg_SqrDistance_Min = 15.210001f;
	public const float NPC_Dunk_CrossLeg_SqrDistance_Max = 24.01f;
	
	public const float NPC_Dunk_TurnAround_SqrDistance_Min = 11.730624f;
	public const float NPC_Dunk_TurnAround_SqrDistance_Max = 19.580627f;
	
	public const float NPC_Dunk_Back_SqrDistance_Min = 22.325624f;
	public const float NPC_Dunk_BACK_SqrDistance_Max = 27.300625f;
	
	public const float NPC_Dunk_CrossLeg2_SqrDistance_Min = 15.405624f;
	public const float NPC_Dunk_CrossLeg2_SqrDistance_Max = 20.25f;
	
	public const float NPC_Dunk_FarOneHand_SqrDistance_Min = 11.055625f;
	public const float NPC_Dunk_FarOneHand_SqrDistance_Max = 16;
	
	public const float NPC_LayUp_SqrDistance_Stand = 24.01f;
	/// <summary>
	/// The normal layup band read by IsInLayupArea is this Sqrt-named pair, not the _Stand value.
	/// </summary>
	public const float NPC_LayUp_SqrtDistance_Min = 15.210001f;
	public const float NPC_LayUp_SqrtDistance_Max = 34.81f;
	
	public const float NPC_LayUp_Back_SqrDistance_Stand = 16f;
	public const float NPC_LayUp_Back_SqrDistance_Min = 10.240001f;
	public const float NPC_LayUp_Back_SqrDistance_Max = 23.04f;
	
	public const float NPC_LayUp_EuroStep_SqrDistance_Stand = 9f;
	public const float NPC_LayUp_EuroStep_SqrDistance_Min = 7.2900004f;
	public const float NPC_LayUp_EuroStep_SqrDistance_Max = 14.44f;
	
	public const float NPC_LayUp_TurnAround_SqrDistance_Stand = 16f;
	public const float NPC_LayUp_TurnAround_SqrDistance_Min = 12.25f;
	public const float NPC_LayUp_TurnAround_SqrDistance_Max = 20.25f;
	
	public const float NPC_LayUp_Throw_SqrDistance_Stand = 30.25f;
	public const float NPC_LayUp_Throw_SqrDistance_Min = 25f;
	public const float NPC_LayUp_Throw_SqrDistance_Max = 36;

	public const float NPC_RotateCrossing_Min = 30f;
	public const float NPC_RotateCrossing_Max = 89f;
	public const float NPC_WaitStealTime = 1.0f;
	public const float NPC_BlockSqrtDistance = 2.25f;
	public const float NPC_BallToJumpHeight = 2.5f;
	public const float NPC_GoBaseLineTime = 2.0f;
	public const float NPC_StealGrabSqrtDistance = 1f;
	public const float NPC_ChangeOffensePosSqrtDistance = 4f;
	public const float NPC_DefenseHandUpStopTime = 0.8f;
	public const float NPC_FindPosFrequency = 1f;

    #region for jumpShoot

    public const float sqrDistanceForTurn = 4f;

    #endregion


	/// <summary>
	/// Public and static, so other code can change it; IsSomeOneFront squares it before comparing,
	/// so the default 1 gives a 1-unit reach.
	/// </summary>
	public static float distance_sqrt_judge_someone_front = 1f;

	/// <summary>
	/// True when targetPos is less than DefenseArea_Angle degrees off the transform's forward and
	/// nearer than distance_sqrt_judge_someone_front; Vector3.Angle returns 0 to 180, so the test
	/// covers a cone of 50 degrees either side of forward.
	/// </summary>
	public static bool IsSomeOneFront(Transform myTrans, Vector3 targetPos)
	{
		Vector3 targetDis = targetPos - myTrans.position;
		
		if(Vector3.Angle(targetDis, myTrans.forward) < DefenseArea_Angle && Vector3.Angle(targetDis, myTrans.forward) > -50 && MathHelper.getSqrDistance(targetPos, myTrans.position) < distance_sqrt_judge_someone_front*distance_sqrt_judge_someone_front)
		{
			return true;
		}
		
		return false;		
	}

	/// <summary>
	/// Shooting range is a circle of radius 8.25 around the attacked hoop point, tested as squared
	/// distance against 68.0625.
	/// </summary>
	public static bool IsCanShoot(Player player)
	{
		float distance = MathHelper.getSqrDistance(player.getPosition(), player.getOffenseDirection() == OffenseDirection.LEFT ? Global.posBallIn_Left_Ground : Global.posBallIn_Right_Ground);
		if(distance < 8.25f * 8.25f)
		{
			return true;
		}
		
		return false; 
	}

	/// <summary>
	/// Refuses in the shooting tutorial, under defense, or for a user player not dragging the
	/// joystick once tutorials are done or in the real-game step; otherwise checks the NORMAL band
	/// and then the band of each dunk type the player has.
	/// </summary>
	public static bool IsCanDunk(Player player)
	{
		if(TutorialController.preTutorialType == TutorialType.Game_Shoot)
		{
			return false;			
		}
		
		if(player.IsBeingDefense() || (!MyJoystick.isDragging && player.teamType == TeamType.USER && (GameData.IsFinishTutorial || TutorialController.preTutorialType == TutorialType.Game_RealGame)))
		{
			return false;
		}

		// NORMAL needs no isHaveDunkType check. Bands overlap, so a squared distance of 4 fits
		// NORMAL, TWOHAND and ONEHAND, and the first match returns.
		if(IsInDunkArea(player, DunkType.NORMAL))
		{
			return true;
		}
		
		if(player.isHaveDunkType(DunkType.TWOHAND) && IsInDunkArea(player, DunkType.TWOHAND))
		{
			return true;
		}
		
		if(player.isHaveDunkType(DunkType.ONEHAND) && IsInDunkArea(player, DunkType.ONEHAND))
		{
			return true;
		}
		
		if(player.isHaveDunkType(DunkType.CROSSLEG) && IsInDunkArea(player, DunkType.CROSSLEG))
		{
			return true;
		}
		
		if(player.isHaveDunkType(DunkType.TURNAROUND) && IsInDunkArea(player, DunkType.TURNAROUND))
		{
			return true;
		}
		
		if(player.isHaveDunkType(DunkType.BACK) && IsInDunkArea(player, DunkType.BACK))
		{
			return true;
		}
		
		if(player.isHaveDunkType(DunkType.CROSSLEG2) && IsInDunkArea(player, DunkType.CROSSLEG2))
		{
			return true;
		}
		
		if(player.isHaveDunkType(DunkType.ONEHAND_FAR) && IsInDunkArea(player, DunkType.ONEHAND_FAR))
		{
			return true;
		}
		
		return false; 
	}

	/// <summary>
	/// Same gate as IsCanDunk, except that a user player must be dragging the joystick whatever the
	/// tutorial progress.
	/// </summary>
	public static bool IsCanLayUp(Player player)
	{
		if(TutorialController.preTutorialType == TutorialType.Game_Shoot)
		{
			return false;			
		}
		
		if(player.IsBeingDefense() || (!MyJoystick.isDragging && player.teamType == TeamType.USER))
		{
			return false;
		}

		// A squared distance of 20 fits the NORMAL band of 15.21 to 34.81, so true returns before
		// any other layup type is tried.
		if(IsInLayupArea(player, LayupType.NORMAL))
		{
			return true;
		}
		
		if(player.isHaveLayupType(LayupType.BACK) && IsInLayupArea(player, LayupType.BACK))
		{
			return true;
		}
		
		if(player.isHaveLayupType(LayupType.EUROSTEP) && IsInLayupArea(player, LayupType.EUROSTEP))
		{
			return true;
		}
		
		if(player.isHaveLayupType(LayupType.TURNAROUND) && IsInLayupArea(player, LayupType.TURNAROUND))
		{
			return true;
		}
		
		if(player.isHaveLayupType(LayupType.THROW) && IsInLayupArea(player, LayupType.THROW))
		{
			return true;
		}
		
		return false; 
	}

	/// <summary>
	/// Both bounds are inclusive, and a type with no case falls to default and returns false.
	/// </summary>
	public static bool IsInDunkArea(Player player, DunkType dunkType)
	{
		float distance = MathHelper.getSqrDistance(player.getPosition(), player.getOffenseDirection() == OffenseDirection.LEFT ? Global.posBallIn_Left_Ground : Global.posBallIn_Right_Ground);
		
		switch(dunkType)
		{
			case DunkType.NORMAL:
				return distance >= NPC_Dunk_SqrDistance_Min && distance <= NPC_Dunk_SqrDistance_Max;
			case DunkType.TWOHAND:
				return distance >= NPC_Dunk_CloseTwoHand_SqrDistance_Min && distance <= NPC_Dunk_CloseTwoHand_SqrDistance_Max;
			case DunkType.ONEHAND:
				return distance >= NPC_Dunk_CloseOneHand_SqrDistance_Min && distance <= NPC_Dunk_CloseOneHand_SqrDistance_Max;
			case DunkType.CROSSLEG:
				return distance >= NPC_Dunk_CrossLeg_SqrDistance_Min && distance <= NPC_Dunk_CrossLeg_SqrDistance_Max;
			case DunkType.TURNAROUND:
				return distance >= NPC_Dunk_TurnAround_SqrDistance_Min && distance <= NPC_Dunk_TurnAround_SqrDistance_Max;
			case DunkType.BACK:
				return distance >= NPC_Dunk_Back_SqrDistance_Min && distance <= NPC_Dunk_BACK_SqrDistance_Max;
			case DunkType.CROSSLEG2:
				return distance >= NPC_Dunk_CrossLeg2_SqrDistance_Min && distance <= NPC_Dunk_CrossLeg2_SqrDistance_Max;
			case DunkType.ONEHAND_FAR:
				return distance >= NPC_Dunk_FarOneHand_SqrDistance_Min && distance <= NPC_Dunk_FarOneHand_SqrDistance_Max;
			default:
				return false;
		}
	}

	/// <summary>
	/// Same inclusive band test as IsInDunkArea, keyed by layup type.
	/// </summary>
	public static bool IsInLayupArea(Player player, LayupType layupType)
	{
		float distance = MathHelper.getSqrDistance(player.getPosition(), player.getOffenseDirection() == OffenseDirection.LEFT ? Global.posBallIn_Left_Ground : Global.posBallIn_Right_Ground);
		
		switch(layupType)
		{
		case LayupType.NORMAL:
				return distance >= NPC_LayUp_SqrtDistance_Min && distance <= NPC_LayUp_SqrtDistance_Max;
		case LayupType.BACK:
				return distance >= NPC_LayUp_Back_SqrDistance_Min && distance <= NPC_LayUp_Back_SqrDistance_Max;
		case LayupType.EUROSTEP:
				return distance >= NPC_LayUp_EuroStep_SqrDistance_Min && distance <= NPC_LayUp_EuroStep_SqrDistance_Max;
		case LayupType.TURNAROUND:
				return distance >= NPC_LayUp_TurnAround_SqrDistance_Min && distance <= NPC_LayUp_TurnAround_SqrDistance_Max;
		case LayupType.THROW:
				return distance >= NPC_LayUp_Throw_SqrDistance_Min && distance <= NPC_LayUp_Throw_SqrDistance_Max;
			default:
				return false;
		}
	}

	/// <summary>
	/// Static overload, separate from the player.IsBeingDefense() called above: paraPos counts when
	/// it lies within 50 degrees of the player-to-hoop direction and its squared distance to the
	/// player is under 1.2.
	/// </summary>
	public static bool IsBeingDefense(Player player, Vector3 paraPos)
	{
		Vector3 targetDis = paraPos - player.getPosition();
		Vector3 currentDir = player.getOffenseDirection() == OffenseDirection.LEFT ? Global.posBallIn_Left_Ground - player.getPosition() : Global.posBallIn_Right_Ground - player.getPosition(); 
		
		if(Vector3.Angle(targetDis, currentDir) < DefenseArea_Angle && Vector3.Angle(targetDis, currentDir) > -50 && MathHelper.getSqrDistance(player.getPosition(), paraPos) < 1.2f)
		{
			return true;
		}
		
		return false;	
	}

	/// <summary>
	/// Returns the point one unit from targetPos toward the chosen hoop point; if targetPos is the
	/// hoop point, Unity's normalized gives a zero vector and targetPos comes back.
	/// </summary>
	public static Vector3 GetDefensePos(Vector3 targetPos, bool isLeft)
	{
		if(isLeft)
		{
			return (Global.posBallIn_Left_Ground - targetPos).normalized + targetPos;
		}
		else
		{
			return (Global.posBallIn_Right_Ground - targetPos).normalized + targetPos;
		}
	}

	/// <summary>
	/// Threat falls with squared distance to the hoop point: 50 at the hoop, 34 at 4 units, and
	/// negative beyond about 7.07 units.
	/// </summary>
	public static float GetThreaten(Vector3 pos, bool isLeft)
	{
		if(isLeft)
		{
			return 50 - MathHelper.getSqrDistance(pos, Global.posBallIn_Left_Ground);
		}
		else
		{
			return 50 - MathHelper.getSqrDistance(pos, Global.posBallIn_Right_Ground);
		}
	}

	/// <summary>
	/// Passes up to 7 units always succeed, up to 20 succeed at 70 + data_pass percent, and beyond
	/// that at half; with data_pass 10 a 25-unit pass has 40 percent.
	/// </summary>
	public static bool IsPassSuccess(float distance, int data_pass)
	{
		if(!GameData.IsFinishTutorial && TutorialController.preTutorialType != TutorialType.Game_RealGame)
		{
			return true;
		}
		
		if(distance <= 7)
		{
			return true;
		}
		else if(distance > 7 && distance <= 20)
		{
			return MathHelper.isInPercent(70 + data_pass);
		}
		else
		{
			return MathHelper.isInPercent((70 + data_pass)/2f);
		}
	}

	public static bool IsWillScore(Player player, bool isLayUp, bool isFreeThrow)
	{
		if(!GameData.IsFinishTutorial && TutorialController.preTutorialType != TutorialType.Game_RealGame)
		{
			Instance<Ball>.instance.shootPercent = 100;
			return true;
		}
		
		
		// The area from getShootDistanceArea is shifted down by one to index shootDistancePercent,
		// so area 1 reads element 0; this uses Vector3.Distance, not the squared distance used
		// elsewhere.
		float distancePercent = GameHelper.shootDistancePercent[GameHelper.getShootDistanceArea(Vector3.Distance(player.getPosition(), player.getOffenseDirection() == OffenseDirection.LEFT ? Global.posBallIn_Left_Ground : Global.posBallIn_Right_Ground)) - 1];
		float per = 0;
		per += distancePercent;
		
		// Free throws skip every later adjustment: base plus 0.7 times getData_Shoot(1), clamped
		// to 20..95.
		if(isFreeThrow)
		{
			per += player.getData_Shoot(1) * 0.7f;
			per = Mathf.Clamp(per, 20f, 95f);
			Instance<Ball>.instance.shootPercent = (int)per;
			return MathHelper.isInPercent(per);
		}
		else if(isLayUp)
		{
			per += 15;
		}
		else
		{	
			if(player.jumpShootLevel == 1 || player.jumpShootLevel == 3)
			{
				per -= 5;
			}
		}
		
		if(player.IsBeingDefense())
		{
			per -= 15;
		}
		else
		{
			// Random.Range with int arguments excludes its upper bound, so an open shooter gains 2
			// to 5.
			per += Random.Range(2, 6);
		}

		// Team data_type 1 adds 5 to shots, while data_type 2 adds 5 to the steal and block
		// chances below.
		if(player.team.data.data_type == 1)
		{
			per += 5;
		}

		if(GameHelper.IsInThreePointArea(player.getPosition(), player.getOffenseDirection() == OffenseDirection.LEFT))
		{
			per += player.getData_Shoot(3) * 0.7f;
			
			// Bonus when the player's z lies within 4 units of the court's side edge, since half
			// the width minus |z| is the gap to that edge.
			if(Global.rectCourt.width/2f - Mathf.Abs(player.getPosition().z) < 4)
			{
				per += 10;
			}
			
			per += Random.Range(-2, 3);
			
			per = Mathf.Clamp(per, 5f, 80f);
		}
		else
		{
			// Worked case: distancePercent 40, layup +15, open +3, shoot stat 50 adds 35, jitter
			// 0, giving 93, which stays inside 20..95.
			per += player.getData_Shoot(2) * 0.7f;
			
			
			per += Random.Range(-2, 3);
			per = Mathf.Clamp(per, 20f, 95f);
		}
		
		// The stored percent is truncated to int, but the roll uses the unrounded float.
		Instance<Ball>.instance.shootPercent = (int)per;
		return MathHelper.isInPercent(per);
	}

	public static bool IsStealSuccess(Player player, int data_steal, bool isGrabSteal)
	{
		
		// In the steal tutorial each call raises stealCount, and only the call that brings it to
		// exactly 3 succeeds.
		if(TutorialController.preTutorialType == TutorialType.Game_Steal)
		{
			
			Instance<Court>.instance.tutorial.stealCount++;
			if(Instance<Court>.instance.tutorial.stealCount == 3)
			{
				return true;
			}
			
			return false;
		}

		if(!GameData.IsFinishTutorial && TutorialController.preTutorialType != TutorialType.Game_RealGame)
		{
			return false;
		}
		
		int randomNum = 0;
		// Grab steals fail on PhoneType.LOW; otherwise stat tiers give 10, 20, 30 or 35, plus 5
		// for data_type 2, with no clamp.
		if(isGrabSteal)
		{
			if(MyScreen.phoneType == PhoneType.LOW)
			{
				return false;
			}
			else
			{
				if(data_steal <= 20)
				{
					randomNum = 10;
				}
				else if(data_steal > 20 && data_steal <= 40)
				{
					randomNum = 20;
				}
				else if(data_steal > 40 && data_steal <= 65)
				{
					randomNum = 30;
				}
				else
				{
					randomNum = 35;
				}
			}
			
			if(player.team.data.data_type == 2)
			{
				randomNum += 5;
			}
		}
		else
		{
			// Regular steals tier 25, 30, 35 or 50, plus 5 for data_type 2, then clamp to 30..70,
			// or to 50..80 when player is the user team's ball carrier.
			if(data_steal <= 20)
			{
				randomNum = 25;
			}
			else if(data_steal > 20 && data_steal <= 40)
			{
				randomNum = 30;
			}
			else if(data_steal > 40 && data_steal <= 65)
			{
				randomNum = 35;
			}
			else
			{
				randomNum = 50;
			}
			
			if(player.team.data.data_type == 2)
			{
				randomNum += 5;
			}
			
			if(Instance<Court>.instance.teamUser.getPlayer_ControlBall() != player)
			{
				randomNum = Mathf.Clamp(randomNum, 30, 70);
			}
			else
			{
				randomNum = Mathf.Clamp(randomNum, 50, 80);
			}
		}
		
		// The chance is halved before rolling: data_steal 50 on a regular steal, team data_type
		// not 2, player not the user's ball carrier, gives 35 and a 17.5 percent roll.
		return MathHelper.isInPercent(randomNum/2f);
	}

	/// <summary>
	/// Fails during tutorials and succeeds when player is the user team's ball carrier; otherwise a
	/// block stat of 40 gives 50, clamped to 45 percent.
	/// </summary>
	public static bool IsBlockSuccess(Player player)
	{
		if(!GameData.IsFinishTutorial && TutorialController.preTutorialType != TutorialType.Game_RealGame)
		{
			return false;
		}
		
		if(Instance<Court>.instance.teamUser.getPlayer_ControlBall() == player)
		{
			return true;
		}
		
		float randomNum = player.getData_Block() + 10;
		if(player.team.data.data_type == 2)
		{
			randomNum += 5;
		}
		
		randomNum = Mathf.Clamp(randomNum, 25, 45);
		return MathHelper.isInPercent(randomNum);
	}

	public static bool IsChargingFoul(Player player_offense, Player player_defense)
	{
		return false;
	}

	/// <summary>
	/// The defender is blamed with chance equal to the offense's share of both levels, so levels 30
	/// and 10 return player_defense 75 percent of the time.
	/// </summary>
	public static Player whoFoul(Player player_offense, Player player_defense)
	{
		if(MathHelper.isInPercent((player_offense.getData_Level() / (float)(player_offense.getData_Level() + player_defense.getData_Level())) * 100f))
		{
			return player_defense;
		}
		else
		{
			return player_offense;
		}
	}

	public static bool IsStealFoul(Player player_offense, Player player_defense)
	{
		return false;
	}

	public static bool IsBlockFoul(Player player_offense, Player player_defense)
	{
		if(!GameData.IsFinishTutorial && TutorialController.preTutorialType != TutorialType.Game_RealGame)
		{
			return false;
		}
		// Indexes blockFoulPercent by the absolute physical gap, so equal physical stats read
		// element 0 and the gap must stay within the table's length.
		return MathHelper.isInPercent(GameHelper.blockFoulPercent[Mathf.Abs(player_offense.getData_Physical() - player_defense.getData_Physical())]);
	}
}
