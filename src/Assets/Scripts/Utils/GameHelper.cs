/*
 * Static helpers shared across the game: court bounds and grid mapping, per-step movement for
 * players, referees and the ball, team stat growth by level, card pack and opponent draws, unlock
 * flags and day-change checks. Nothing is held per instance; the methods read and write shared
 * static state in GameData, LoadData and Global. Movement methods advance by Time.fixedDeltaTime,
 * so they are meant to be called once per fixed step until they return true. Stat methods chain as
 * getData or getIncreaseData into getDataWillBe, which can call getData again for levels 9 and 10.
 * The rating lists from getRateATeam and its siblings are built on first call and cached, so
 * LoadData.teamDatas must be loaded before any draw or opponent pick.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GameHelper 
{
	//GameData
	public static string[] name_animation = new string[] {AnimationName.player_shoot_layup_throw, AnimationName.player_shoot_dunk_close_onehand,
		AnimationName.player_shoot_dunk_far_onehand, AnimationName.player_shoot_dunk_back, AnimationName.player_shoot_layup_back, AnimationName.player_shoot_dunk_close_twohand,
		AnimationName.player_shoot_layup_eurostep, AnimationName.player_shoot_dunk_turnaround, AnimationName.player_shoot_dunk_crossleg, AnimationName.player_shoot_layup_turnaround,
		AnimationName.player_shoot_dunk_crossleg2};

	/// <summary>
	/// 进球百分比增 中 减
	/// </summary>
	public static float[] shootDistancePercent = new float[7] { 25, 40, 60, 10, 0f, -20, -40 };
	/// <summary>
	/// The charge, steal and block tables hold the same six values, rising by 4 from 4 to 24.
	/// </summary>
	public static float[] chargeFoulPercent = new float[6] { 4, 8, 12, 16, 20, 24 };
	public static float[] stealFoulPercent = new float[6] { 4, 8, 12, 16, 20, 24 };
	public static float[] blockFoulPercent = new float[6] { 4, 8, 12, 16, 20, 24 };

	//按照顺序，7个维度
	public static int[] D_add = new int[7]{2,3,2,3,2,3,2};
	/// <summary>
	/// Each rating's table has seven entries, which getDataWillBe reads at index level - 2 for
	/// levels 2 to 8. Entry k is therefore the base gain from level k + 1 to level k + 2. The D and
	/// C tables are identical.
	/// </summary>
	public static int[] C_add = new int[7]{2,3,2,3,2,3,2};
	public static int[] B_add = new int[7]{3,4,3,4,3,4,3};
	public static int[] A_add = new int[7]{4,4,4,4,4,4,4};
	/// <summary>
	/// getData uses Legend_add only for a team whose rating is none of D, C, B or A and whose index
	/// is 30. Star_add covers every other such team.
	/// </summary>
	public static int[] Legend_add = new int[7] { 2, 3, 4, 5, 6, 7, 8 };
	public static int[] Star_add = new int[7] { 3, 4, 5, 3,4,5,4 };

	//地理位置标准格式化

	//边线
	public static void StandardPlayerPos(ref Vector3 pos)
	{
		// Players are held just inside the limits IsOutside tests (7.5 and 14), so a clamped
		// player never reads as out of bounds. Height is kept between 0 and 20.
		pos.x = Mathf.Clamp(pos.x, -7.49f, 7.49f);
		pos.z = Mathf.Clamp(pos.z, -13.9f, 13.9f);
		pos.y = Mathf.Clamp(pos.y, 0, 20);
	}

	public static void StandardBallPos(ref Vector3 pos)
	{
		// The ball gets one extra unit of margin on x and z. A clamped ball can therefore still
		// count as outside under IsOutside.
		pos.x = Mathf.Clamp(pos.x, -8.49f, 8.49f);
		pos.z = Mathf.Clamp(pos.z, -14.9f, 14.9f);
		pos.y = Mathf.Clamp(pos.y, 0, 20);
	}

	//判断是否出界
	public static bool IsOutside(Vector3 pos)
	{
		// The tests use >=, so a position exactly on a line counts as outside.
		if(Mathf.Abs(pos.x) >= 7.5f)
		{
			return true;
		}
		else if(Mathf.Abs(pos.z) >= 14f)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// 是否在3分线外
	/// </summary>
	/// <returns><c>true</c>, if in three point area was ised, <c>false</c> otherwise.</returns>
	/// <param name="myPos">My position.</param>
	/// <param name="isLeft">If set to <c>true</c> is left.</param>
	public static bool IsInThreePointArea(Vector3 myPos, bool isLeft)
	{
		// 52.5625 is 7.25 squared, so this compares the squared distance to the chosen side's
		// ground point with a radius of 7.25 and avoids a square root. A point exactly at 7.25 is
		// not outside the arc.
		return isLeft? MathHelper.getSqrDistance(myPos, Global.posBallIn_Left_Ground) > 52.5625f : MathHelper.getSqrDistance(myPos, Global.posBallIn_Right_Ground) > 52.5625f;
	}

	//世界位置转网格位置
	public static Vector2 WorldPosToGridPos(Vector3 pos)
	{
		// The first component is a row taken from z and the second a column taken from x. For (0,
		// 0, 0): 13 - floor(0) = 13, and 6.5 - 0 = 6.5 truncates to 6, giving (13, 6). For x =
		// 7.2, floor gives 7 and 6.5 - 7 = -0.5 truncates toward zero to 0.
		return new Vector2(13f - Mathf.Floor(pos.z), (int)(6.5f - Mathf.Floor(pos.x)));
	}

	//网格位置转世界位置
	public static Vector3 GridPosToWorldPos(Vector2 pos)
	{
		// The inverse direction reads the column from y and the row from x, and places the point
		// at height 0. Grid (13, 6) maps to world (1.5, 0, 1).
		return new Vector3(7.5f - pos.y, 0, 14f - pos.x);
	}

	//判断2个网格在不在同一网格中
	public static bool IsInSameGrid(Vector3 pos1, Vector3 pos2)
	{
		// Two positions match when both map to the same row and column under WorldPosToGridPos.
		return MathHelper.isVector2Equal(GameHelper.WorldPosToGridPos(pos1), GameHelper.WorldPosToGridPos(pos2));
	}

	public static void checkUnlockClothe()
	{
		// Outfit i unlocks once the highest owned team level reaches 2, 4, 6, 8 or 10. Each flag
		// is set or cleared on every call, so a drop in level locks it again.
		for(int i = 0;i < 5; i++)
		{
			if(GameHelper.getMaxLevel_AllTeam() >= (i + 1) * 2)
			{
				GameData.IsUnlockClothe[i] = true;
			}
			else
			{
				GameData.IsUnlockClothe[i] = false;
			}
		}
	}

	public static string getActionAnimationName(int indexOfTeamManage)
	{
		// The index is not checked; name_animation has eleven entries, so valid inputs are 0 to
		// 10.
		return name_animation[indexOfTeamManage];
	}

	public static void checkUnlockAction()
	{
		// Action flags unlock one by one: flag 0 at level 2, flag 1 at level 3, flag 2 at level 9
		// and flag 3 at level 10. Each branch calls getMaxLevel_AllTeam again, which rescans every
		// team.
		if(GameHelper.getMaxLevel_AllTeam() >= 10)
		{
			GameData.IsUnlockAction[0] = true;
			GameData.IsUnlockAction[1] = true;
			GameData.IsUnlockAction[2] = true;
			GameData.IsUnlockAction[3] = true;
		}
		else if(GameHelper.getMaxLevel_AllTeam() >= 9)
		{
			GameData.IsUnlockAction[0] = true;
			GameData.IsUnlockAction[1] = true;
			GameData.IsUnlockAction[2] = true;
			GameData.IsUnlockAction[3] = false;
		}
		else if(GameHelper.getMaxLevel_AllTeam() >= 3)
		{
			GameData.IsUnlockAction[0] = true;
			GameData.IsUnlockAction[1] = true;
			GameData.IsUnlockAction[2] = false;
			GameData.IsUnlockAction[3] = false;
		}
		else if(GameHelper.getMaxLevel_AllTeam() >= 2)
		{
			GameData.IsUnlockAction[0] = true;
			GameData.IsUnlockAction[1] = false;
			GameData.IsUnlockAction[2] = false;
			GameData.IsUnlockAction[3] = false;
		}
		else
		{
			GameData.IsUnlockAction[0] = false;
			GameData.IsUnlockAction[1] = false;
			GameData.IsUnlockAction[2] = false;
			GameData.IsUnlockAction[3] = false;
		}
	}

	public static void checkUnlockBall()
	{
		// At level 9 or more both ball flags 1 and 2 are set, and at 5 to 8 only flag 1 is. Below
		// 5 neither flag is written and they keep their earlier values. Flag 0 is not touched
		// here.
		if(GameHelper.getMaxLevel_AllTeam() >= 9)
		{
			GameData.IsUnlockBall[1] = true;
			GameData.IsUnlockBall[2] = true;
		}
		else if(GameHelper.getMaxLevel_AllTeam() >= 5)
		{
			GameData.IsUnlockBall[1] = true;
			GameData.IsUnlockBall[2] = false;
		}
	}

	/// <summary>
	/// Returns true once the player is within reach (see isReachTargetPos). Otherwise it makes one
	/// step of at most speed * fixedDeltaTime and returns false. Before the first move the target
	/// is clamped to court limits, except when it equals bassline_targetPos or the ball sits within
	/// 0.1 squared distance of it; in those cases the target may lie off court.
	/// </summary>
	public static bool MoveTo(Player player, Vector3 targetPos, float speed, bool isLookAtTargetPos = true)
	{
		if (isReachTargetPos(player, targetPos))
			return true;
		//标准化自己的移动目标
		if (!MathHelper.isVector3Equal(targetPos, player.bassline_targetPos) && MathHelper.getSqrDistance_vec2(Instance<Ball>.instance.getPosition(), targetPos) > 0.1f)
			StandardPlayerPos(ref targetPos);
		//转身
		if (isLookAtTargetPos)
			player.LookAtSmooth(targetPos);
		// A ray from the player at height 1 toward the target, 0.9 units long, detects something
		// in the way. When hit, and the player is not driven by root motion, a sidestep replaces
		// the target for this step.
		if (Physics.Raycast(MathHelper.setY(player.getPosition(), 1f), targetPos - player.getPosition(), 0.9f) && !player.isRootMotion)
		{
			// timeGoRight acts as a sidestep timer and drops by fixedDeltaTime on each blocked
			// step. Above 1, or in (-1, 0], the player steps right; in (0, 1] the player steps
			// left; at -1 or below it is reset to a random 1 to 5 and the original target is kept.
			// Starting at 3, the player goes right until the timer reaches 1, left until 0, right
			// again until -1, and then the timer resets.
			if (player.timeGoRight > 1 || (player.timeGoRight > -1 && player.timeGoRight <= 0))
			{
				player.timeGoRight -= Time.fixedDeltaTime;
				targetPos = player.getPosition() + player.myTransform.right;
			}
			else if(player.timeGoRight <= 1 && player.timeGoRight > 0)
			{
				targetPos = player.getPosition() - player.myTransform.right;
				player.timeGoRight -= Time.fixedDeltaTime;
			}
			else if(player.timeGoRight <= -1)
			{
				player.timeGoRight = UnityEngine.Random.Range(1f, 5f);
				// After a reset, a blocked player within squared distance 1 of the target counts
				// as arrived.
				if (MathHelper.getSqrDistance(player.getPosition(), targetPos) <= 1)
					return true;
			}
			//标准化自己的移动目标
			if (!MathHelper.isVector3Equal(targetPos, player.bassline_targetPos) && MathHelper.getSqrDistance_vec2(Instance<Ball>.instance.getPosition(), targetPos) > 0.1f)
				StandardPlayerPos(ref targetPos);
			// The sidestep target is clamped again just above, because a step to either side can
			// leave the court.
			player.setPosition(Vector3.MoveTowards(player.getPosition(), targetPos, (Time.fixedDeltaTime * speed)));	
		}
		else
		{
			player.setPosition(Vector3.MoveTowards(player.getPosition(), targetPos, (Time.fixedDeltaTime * speed)));
		}
		// A step that lands on the target still returns false; arrival is reported on the next
		// call.
		return false;
	}

	public static bool isReachTargetPos(Player player, Vector3 targetPos)
	{
		// The threshold 0.1 is a squared distance, so arrival means being within about 0.316
		// units, measured by MathHelper.getSqrDistance_vec2.
		if (MathHelper.getSqrDistance_vec2(player.getPosition(), targetPos) < 0.1f)
		{
			return true;
		}
		return false;
	}


	public static bool MoveTo(Referee referee, Vector3 targetPos, float speed, bool isLookAtTargetPos)
	{
		// Referees only stop on an exact match under isVector3Equal. They are not clamped to the
		// court and turn with LookAt rather than LookAtSmooth.
		if (MathHelper.isVector3Equal(referee.getPosition(), targetPos))
		{
			return true;
		}
		if (isLookAtTargetPos)
			referee.LookAt(targetPos);
		referee.setPosition(Vector3.MoveTowards(referee.getPosition(), targetPos, (Time.fixedDeltaTime * speed)));
		return false;
	}

	public static bool MoveTo(Transform ball, Vector3 targetPos, float speed)
	{
		if (MathHelper.isVector3Equal(ball.position, targetPos))
		{			
			return true;
		}
		// The ball's target is clamped to ball limits after the equality check and before the
		// step.
		StandardBallPos(ref targetPos);
		ball.position = Vector3.MoveTowards(ball.position, targetPos, (Time.fixedDeltaTime * speed));
		return false;
	}

	public static bool RotateTo(Transform trans, Vector3 targetAngle, float speed)
	{
		if (MathHelper.isVector3Equal(trans.eulerAngles, targetAngle))
		{			
			return true;
		}
		// Vector3.RotateTowards treats the Euler angles as a plain vector. Each call turns its
		// direction by up to 10 radians and changes its length by up to speed.
		trans.eulerAngles = Vector3.RotateTowards(trans.eulerAngles, targetAngle, 10f , speed);
		return false;
	}

	/// <summary>
	/// Area codes by distance: 3 up to 2.5, 2 up to 5, 1 up to Global.ThreePointRadius, 4 up to 9,
	/// 5 up to 11, 6 up to 13 and 7 beyond. The first test has to come before the 2.5 to 5 test for
	/// area 1 to sit between 5 and the arc.
	/// </summary>
	public static int getShootDistanceArea(float distance)
	{
		if(distance > 5f && distance <= Global.ThreePointRadius)
		{
			return 1;
		}
		else if(distance > 2.5f && distance <= 5f)
		{
			return 2;
		}
		else if(distance <= 2.5f)
		{
			return 3;
		}
		else if(distance > Global.ThreePointRadius && distance <= 9f)
		{
			return 4;
		}
		else if(distance > 9f && distance <= 11f)
		{
			return 5;
		}
		else if(distance > 11f && distance <= 13f)
		{
			return 6;
		}
		else if(distance > 13f)
		{
			return 7;
		}
		// Every finite distance matches one branch above. NaN fails every comparison, so it lands
		// here and gets 0.
		Debug.LogError("not find distance");
		return 0;
	}

	public static int getDailyBonusTeamIndex()
	{
		// A month outside the rate-A list is written back to GameData as 0 before indexing. The
		// rate-A list holds six entries, so month 6 becomes 0.
		if(GameData.CurrentMonth >= GameHelper.getRateATeam().Length || GameData.CurrentMonth < 0)
			GameData.CurrentMonth = 0;
		return GameHelper.getRateATeam()[GameData.CurrentMonth];
	}

	public static int[] getData(string rate, int level, int index)
	{
		int[] datas;
		// The rating string only chooses the increment table. Level 9 and 10 growth and the final
		// speed and physical bumps in getDataWillBe use the team's own data_rate.
		if(rate == "D")
		{
			datas = getDataWillBe(level, index, D_add);
		}
		else if(rate == "C")
		{
			datas = getDataWillBe(level, index, C_add);
		}
		else if(rate == "B")
		{
			datas = getDataWillBe(level, index, B_add);
		}
		else if(rate == "A")
		{
			datas = getDataWillBe(level, index, A_add);
		}
		else if(index == 30)
		{
			datas = getDataWillBe(level, index, Legend_add);
		}
		else//科怀
		{
			datas = getDataWillBe(level, index, Star_add);
		}

		return datas;
	}

	//在level球队能力的基础上升到下一个能力高了多少
	public static int[] getIncreaseData(string rate, int level, int index)
	{
		// Each entry is the rise from level - 1 to level, found by computing both full stat sets
		// and subtracting. At level 1 both sides are the base stats, so every entry is 0.
		int[] datas_increase = new int[8];
		int[] raise;
		if(rate == "D")
		{
			raise = getDataWillBe(level, index, D_add);
		}
		else if(rate == "C")
		{
			raise = getDataWillBe(level, index, C_add);
		}
		else if(rate == "B")
		{
			raise = getDataWillBe(level, index, B_add);
		}
		else if(rate == "A")
		{
			raise = getDataWillBe(level, index, A_add);
		}
		else if(index == 30)
		{
			raise = getDataWillBe(level, index, Legend_add);
		}
		else//科怀
		{
			raise = getDataWillBe(level, index, Star_add);
		}
		for(int i = 0; i < 8; i++)
		{
			// getData for level - 1 is recomputed once per attribute inside this loop.
			datas_increase[i] = raise[i] - getData(rate, level - 1, index)[i];
		}
		// getDataWillBe resets speed (3) and physical (7) to base before its level 9 and 10 bumps.
		// So these two rise only at those levels, as set below. At level 9 speed gains 1, and
		// physical gains 1 for C or D teams. At level 10 physical gains 1, and speed gains 1 for C
		// or D teams.
		datas_increase[3] = 0;
		datas_increase[7] = 0;
		if(level == 9)
		{
			datas_increase[3] = 1;
			if(rate == "C" || rate == "D")
			{
				datas_increase[7] = 1;
			}
		}
		else if(level == 10)
		{
			datas_increase[7] = 1;
			if(rate == "C" || rate == "D")
			{
				datas_increase[3] = 1;
			}
		}

		return datas_increase;
	}

	static int[] getDataWillBe(int level, int index, int[] rate_add)
	{
		// Stats start from the team's eight base values in the order 2-point, 3-point, pass,
		// speed, rebound, steal, block, physical. Each level from 2 up to the requested one adds a
		// gain on top.
		TeamData teamData = LoadData.teamDatas[index];
		string _rate = teamData.data_rate;
		float[] datas = new float[8]{teamData.data_point2, teamData.data_point3, teamData.data_pass, teamData.data_speed,
			teamData.data_rebound, teamData.data_steal, teamData.data_block, teamData.data_physical};

		for (int i = 2; i <= level; i++)
		{			
			// Levels 2 to 8 add rate_add[i - 2] to every attribute. Type 1 scales the first two
			// attributes by 1.15 and 4 to 6 by 0.85; type 2 does the reverse; type 3 scales all by
			// 1.1; any other type adds nothing. For a type 1 team on D_add at level 3, the 2-point
			// value gains 2 * 1.15 + 3 * 1.15 = 5.75.
			if(i <= 8)//8级以下
			{
				for(int j = 0; j < 8; j++)
				{
					if(teamData.data_type == 1)
					{
						if(j == 0 || j == 1)//攻击
						{
							datas[j] += rate_add[i - 2] + rate_add[i - 2] * 0.15f;
						}
						else if(j == 4 || j == 5 || j == 6)//防守
						{
							datas[j] += rate_add[i - 2] - rate_add[i - 2] * 0.15f;
						}
						else//均衡
						{
							datas[j] += rate_add[i - 2];
						}
					}
					else if(teamData.data_type == 2)
					{
						if(j == 0 || j == 1)//攻击
						{
							datas[j] += rate_add[i - 2] - rate_add[i - 2] * 0.15f;
						}
						else if(j == 4 || j ==5 || j == 6)//防守
						{
							datas[j] += rate_add[i - 2] + rate_add[i - 2] * 0.15f;
						}
						else//均衡
						{
							datas[j] += rate_add[i - 2];
						}
					}
					else if(teamData.data_type == 3)
					{
						datas[j] += rate_add[i - 2] + rate_add[i - 2] * 0.1f;
					}
				}
			}
			else if(i == 9)
			{
				// A rating-S team at index 30 gets fixed gains at level 9: 15 scaled by type,
				// giving 17.25, 12.75 or 15 for type 1 and 16.5 for type 3. The continue skips the
				// percentage growth below.
				if(_rate == "S" && index == 30)//怪物特殊处理 - 间距离怪物有10点
				{
					for(int j = 0; j < 8; j++)
					{
						if(teamData.data_type == 1)
						{
							if(j == 0 || j == 1)
							{
								datas[j] += 17.25f;
							}
							else if(j == 4 || j == 5 || j == 6)
							{
								datas[j] += 12.75f;
							}
							else
							{
								datas[j] += 15f;
							}
						}
						else if(teamData.data_type == 2)
						{
							if(j == 0 || j == 1)
							{
								datas[j] += 12.75f;
							}
							else if(j == 4 || j == 5 || j == 6)
							{
								datas[j] += 17.25f;
							}
							else
							{
								datas[j] += 15f;
							}
						}
						else if(teamData.data_type == 3)
						{
							datas[j] += 16.5f;
						}
					}
					continue;
				}
				// Other teams gain 30% of their rounded level-8 stat, found by calling getData
				// recursively, with the same type scaling. A type 1 team whose level-8 2-point is
				// 60 gains 60 * 0.3 * 1.15 = 20.7 here.
				for(int j = 0; j < 8; j++)
				{
					if(teamData.data_type == 1)
					{
						if(j == 0 || j == 1)
						{
							datas[j] += getData(_rate, 8, index)[j] * 0.3f + (getData(_rate, 8, index)[j] * 0.3f) * 0.15f;
						}
						else if(j == 4 || j == 5 || j == 6)
						{
							datas[j] += getData(_rate, 8, index)[j] * 0.3f - (getData(_rate, 8, index)[j] * 0.3f) * 0.15f;
						}
						else
						{
							datas[j] += getData(_rate, 8, index)[j] * 0.3f;
						}
					}
					else if(teamData.data_type == 2)
					{
						if(j == 0 || j == 1)
						{
							datas[j] += getData(_rate, 8, index)[j] * 0.3f - (getData(_rate, 8, index)[j] * 0.3f) * 0.15f;
						}
						else if(j == 4 || j == 5 || j == 6)
						{
							datas[j] += getData(_rate, 8, index)[j] * 0.3f + (getData(_rate, 8, index)[j] * 0.3f) * 0.15f;
						}
						else
						{
							datas[j] += getData(_rate, 8, index)[j] * 0.3f;
						}
					}
					else if(teamData.data_type == 3)
					{
						datas[j] += getData(_rate, 8, index)[j] * 0.3f + (getData(_rate, 8, index)[j] * 0.3f) * 0.1f;
					}
				}
			}
			else if(i == 10)
			{
				// The fixed level-10 gains for the same team are 20 scaled by type: 23, 17 or 20
				// for types 1 and 2, and 22 for type 3.
				if(_rate == "S" && index == 30)//怪物特殊处理 - 间距离怪物有10点
				{
					for(int j = 0; j < 8; j++)
					{
						if(teamData.data_type == 1)
						{
							if(j == 0 || j == 1)
							{
								datas[j] += 23f;
							}
							else if(j == 4 || j == 5 || j == 6)
							{
								datas[j] += 17;
							}
							else
							{
								datas[j] += 20f;
							}
						}
						else if(teamData.data_type == 2)
						{
							if(j == 0 || j == 1)
							{
								datas[j] += 17;
							}
							else if(j == 4 || j == 5 || j == 6)
							{
								datas[j] += 23;
							}
							else
							{
								datas[j] += 20f;
							}
						}
						else if(teamData.data_type == 3)
						{
							datas[j] += 22f;
						}
					}
					continue;
				}
				// Level 10 adds 50% of the rounded level-9 stat, so a level-10 result rebuilds
				// level 9, and through it level 8, many times over.
				for(int j = 0; j < 8; j++)
				{
					if(teamData.data_type == 1)
					{
						if(j == 0 || j == 1)
						{
							datas[j] += getData(_rate, 9, index)[j] * 0.5f + (getData(_rate, 9, index)[j] * 0.5f) * 0.15f;
						}
						else if(j == 4 || j == 5 || j == 6)
						{
							datas[j] += getData(_rate, 9, index)[j] * 0.5f - (getData(_rate, 9, index)[j] * 0.5f) * 0.15f;
						}
						else
						{
							datas[j] += getData(_rate, 9, index)[j] * 0.5f;
						}
					}
					else if(teamData.data_type == 2)
					{
						if(j == 0 || j == 1)
						{
							datas[j] += getData(_rate, 9, index)[j] * 0.5f - (getData(_rate, 9, index)[j] * 0.5f) * 0.15f;
						}
						else if(j == 4 || j == 5 || j == 6)
						{
							datas[j] += getData(_rate, 9, index)[j] * 0.5f + (getData(_rate, 9, index)[j] * 0.5f) * 0.15f;
						}
						else
						{
							datas[j] += getData(_rate, 9, index)[j] * 0.5f;
						}
					}
					else if(teamData.data_type == 3)
					{
						datas[j] += getData(_rate, 9, index)[j] * 0.5f + (getData(_rate, 9, index)[j] * 0.5f) * 0.1f;
					}
				}
			}
		}

		// Speed and physical drop every level gain and return to base. Only the fixed bumps below
		// apply. At level 10 a C or D team ends at base + 2 for both, and other teams at base + 1
		// for both.
		datas[3] = teamData.data_speed;
		datas[7] = teamData.data_physical;

		if(level == 9)
		{
			datas[3] ++;
			if(_rate == "C" || _rate == "D")
			{
				datas[7] += 1;
			}
		}
		else if(level == 10)
		{
			datas[3] ++;
			if(_rate == "C" || _rate == "D")
			{
				datas[7] += 1;
			}
			datas[7] ++;
			if(_rate == "C" || _rate == "D")
			{
				datas[3] ++;
			}
		}
		// Mathf.Round sends halves to the even integer, so 62.5 becomes 62 and 63.5 becomes 64.
		return new int[8] {(int)Mathf.Round(datas[0]), (int)Mathf.Round(datas[1]), (int)Mathf.Round(datas[2]), (int)Mathf.Round(datas[3]), (int)Mathf.Round(datas[4]),
			(int)Mathf.Round(datas[5]), (int)Mathf.Round(datas[6]), (int)Mathf.Round(datas[7])};
	}
		

	/// <summary>
	/// Each category helper starts from 1, so the result is at least 1 even with no owned teams.
	/// </summary>
	public static int getMaxLevel_AllTeam()
	{
		int maxLevel = 0;
		if(GameHelper.getMaxLevel_BalanceTeam() > maxLevel)
		{
			maxLevel = GameHelper.getMaxLevel_BalanceTeam();
		}
		if(GameHelper.getMaxLevel_ControlTeam() > maxLevel)
		{
			maxLevel = GameHelper.getMaxLevel_ControlTeam();
		}
		if(GameHelper.getMaxLevel_OffensiveTeam() > maxLevel)
		{
			maxLevel = GameHelper.getMaxLevel_OffensiveTeam();
		}
		return maxLevel;
	}
	public static int getMaxLevel_OffensiveTeam()
	{
		// Only owned teams (see isUserHaveTeam) of data_type 1 count. The next two methods do the
		// same scan for types 2 and 3.
		int maxLevel = 1;
		for(int i = 0; i < Global.TeamCount; i++)
		{
			if(isUserHaveTeam(i) && LoadData.teamDatas[i].data_type == 1 && GameData.TeamLevel[i] > maxLevel)
			{
				maxLevel = GameData.TeamLevel[i];
			}
		}
		return maxLevel;
	}
	public static int getMaxLevel_ControlTeam()
	{
		int maxLevel = 1;
		for(int i = 0; i < Global.TeamCount; i++)
		{
			if(isUserHaveTeam(i) && LoadData.teamDatas[i].data_type == 2 && GameData.TeamLevel[i] > maxLevel)
			{
				maxLevel = GameData.TeamLevel[i];
			}
		}
		return maxLevel;
	}
	public static int getMaxLevel_BalanceTeam()
	{
		int maxLevel = 1;
		for(int i = 0; i < Global.TeamCount; i++)
		{
			if(isUserHaveTeam(i) && LoadData.teamDatas[i].data_type == 3 && GameData.TeamLevel[i] > maxLevel)
			{
				maxLevel = GameData.TeamLevel[i];
			}
		}
		return maxLevel;
	}

	/// <summary>
	/// 暂存用户现在的球队索引
	/// </summary>
	public static List<int> indexHaveTeam_East = new List<int>();
	public static List<int> indexHaveTeam_West = new List<int>();
	/// <summary>
	/// The lists are cleared first so repeated calls don't duplicate entries. Indices 0 to 14 go
	/// east, 15 to 29 go west, and anything from 30 up is added to both.
	/// </summary>
	public static void resetUserHaveTeam()
	{
		indexHaveTeam_East.Clear();
		indexHaveTeam_West.Clear();

		for(int i = 0; i < Global.TeamCount; i++)
		{
			if(isUserHaveTeam(i))
			{
				if(i < 15)
				{
					indexHaveTeam_East.Add(i);
				}
				else if(i >= 15 && i < 30)
				{
					indexHaveTeam_West.Add(i);
				}
				else
				{
					indexHaveTeam_East.Add(i);
					indexHaveTeam_West.Add(i);
				}
			}
		}
	}

	/// <summary>
	/// A level-10 team always has too many cards. Otherwise the cards still needed for level 10 are
	/// the sum of card_upgrade_total from index TeamLevel - 1 to 8. A level-8 team sums entries 7
	/// and 8. A count equal to the requirement is not too many.
	/// </summary>
	public static bool isCardTooMuch(int cardCount, int index)
	{
		if(GameData.TeamLevel[index] == 10)
			return true;
		int requestCardCount = 0;
		for(int i = GameData.TeamLevel[index] - 1; i < 9; i++)
		{
			requestCardCount += Global.card_upgrade_total[i];
		}
		if(cardCount > requestCardCount)
			return true;
		else
			return false;
	}

	public static int[] getCards_NormalPackage()
	{
		// -1 marks an empty slot; both draw paths fill all ten slots.
		int[] indexs = new int[10]{-1,-1,-1,-1,-1,-1,-1,-1,-1,-1};
		int countA = 0;
		int countB = 0;
		int countC = 0;
		int countD = 0;
		// The tutorial pack takes three teams each from the D, C and B lists, with no repeats,
		// then draws slots 8 and 9 together. indexInData starts at 0 and is redrawn only if team 0
		// is already in the pack. The retry loop below keeps a pack only when it has a team under
		// 15, a team from 15 to 29 and team 0 in slot 8. An accepted pack therefore holds team 0
		// twice and team 0 nowhere else. The result is then shuffled.
		if(!GameData.IsFinishTutorial)
		{
			while(true)
			{
				for(int i = 0; i < 10; i++)
				{
					indexs[i] = -1;
				}

				indexs[0] = getRateDTeam()[UnityEngine.Random.Range(0, getRateDTeam().Length)];
				int indexInData = getRateDTeam()[UnityEngine.Random.Range(0, getRateDTeam().Length)];
				while(MathHelper.isArrayHaveNum(indexs, indexInData))
				{
					indexInData = getRateDTeam()[UnityEngine.Random.Range(0, getRateDTeam().Length)];
				}
				indexs[1] = indexInData;

				indexInData = getRateDTeam()[UnityEngine.Random.Range(0, getRateDTeam().Length)];
				while(MathHelper.isArrayHaveNum(indexs, indexInData))
				{
					indexInData = getRateDTeam()[UnityEngine.Random.Range(0, getRateDTeam().Length)];
				}
				indexs[2] = indexInData;

				indexs[3] = getRateCTeam()[UnityEngine.Random.Range(0, getRateCTeam().Length)];

				indexInData = getRateCTeam()[UnityEngine.Random.Range(0, getRateCTeam().Length)];
				while(MathHelper.isArrayHaveNum(indexs, indexInData))
				{
					indexInData = getRateCTeam()[UnityEngine.Random.Range(0, getRateCTeam().Length)];
				}
				indexs[4] = indexInData;
				indexInData = getRateCTeam()[UnityEngine.Random.Range(0, getRateCTeam().Length)];
				while(MathHelper.isArrayHaveNum(indexs, indexInData))
				{
					indexInData = getRateCTeam()[UnityEngine.Random.Range(0, getRateCTeam().Length)];
				}
				indexs[5] = indexInData;

				indexs[6] = getRateBTeam()[UnityEngine.Random.Range(0, getRateBTeam().Length)];

				indexInData = getRateBTeam()[UnityEngine.Random.Range(0, getRateBTeam().Length)];
				while(MathHelper.isArrayHaveNum(indexs, indexInData))
				{
					indexInData = getRateBTeam()[UnityEngine.Random.Range(0, getRateBTeam().Length)];
				}
				indexs[7] = indexInData;

				indexInData = 0;
				while(MathHelper.isArrayHaveNum(indexs, indexInData))
				{
					indexInData = getRateBTeam()[UnityEngine.Random.Range(0, getRateBTeam().Length)];
				}
				indexs[8] = indexInData;
				indexs[9] = indexInData;

				bool hasEastTeam = false;
				bool hasWestTeam = false;
				// The scan stops as soon as both an east and a west team have been seen.
				for(int i = 0; i < 10; i++)
				{
					if(indexs[i] < 15)
					{
						hasEastTeam = true;
						if(hasWestTeam)
							break;
					}
					else if(indexs[i] >= 15 && indexs[i] < 30)
					{
						hasWestTeam = true;
						if(hasEastTeam)
							break;
					}
				}
				if(hasEastTeam && hasWestTeam && indexs[8] == 0)
					break;
			}
			return MathHelper.setArrayToRandomOrder(indexs);
		}

		// Each card first picks a rating band from an integer 0 to 99: 0 to 39 is D (40%), 40 to
		// 69 is C (30%), 70 to 89 is B (20%) and 90 to 99 is A (10%). Within the band, a team is
		// weighted by its rank in owned card counts from MathHelper.getIndexInRankOrder.
		int length = indexs.Length;
		while(length > 0)
		{
			int index = UnityEngine.Random.Range(0, 100);
			List<int> cardCounts = new List<int>();
			int[] current_rateData;
			if(index < 40)
			{
				for(int i = 0; i < GameHelper.getRateDTeam().Length; i++)
				{
					cardCounts.Add(GameData.CardsCount[GameHelper.getRateDTeam()[i]]);
				}
				current_rateData = GameHelper.getRateDTeam();
				countD++;
			}
			else if(index >= 40 && index < 70)
			{
				for(int i = 0; i < GameHelper.getRateCTeam().Length; i++)
				{
					cardCounts.Add(GameData.CardsCount[GameHelper.getRateCTeam()[i]]);
				}
				current_rateData = GameHelper.getRateCTeam();
				countC++;
			}
			else if(index >= 70 && index < 90)
			{
				for(int i = 0; i < GameHelper.getRateBTeam().Length; i++)
				{
					cardCounts.Add(GameData.CardsCount[GameHelper.getRateBTeam()[i]]);
				}
				current_rateData = GameHelper.getRateBTeam();
				countB++;
			}
			else
			{
				for(int i = 0; i < GameHelper.getRateATeam().Length; i++)
				{
					cardCounts.Add(GameData.CardsCount[GameHelper.getRateATeam()[i]]);
				}
				current_rateData = GameHelper.getRateATeam();
				countA++;
			}
			
			int[] indexInRateCardList = MathHelper.getIndexInRankOrder(cardCounts.ToArray());

			float[] rates = new float[indexInRateCardList.Length];
			
			// With n teams in the band, the first n/2 ranks get 100/n - 5 and the rest get 100/n +
			// 5. For odd n the middle rank is left at 0. With n = 8 the weights are 7.5 and 17.5,
			// summing to 100. With n = 9 they are about 6.11 and 16.11, summing to about 88.9; any
			// roll above that matches nothing, and rateIndex stays 0.
			for(int i = 0; i < indexInRateCardList.Length; i++)
			{
				//前一半
				if(i < indexInRateCardList.Length/2)
				{
					rates[i] = 100f/indexInRateCardList.Length - 5;
				}
				//后一半 且长度为偶数
				else if(indexInRateCardList.Length%2 == 0)
				{
					rates[i] = 100f/indexInRateCardList.Length + 5;
				}
				//后一半 且长度不为偶数
				else if(i != indexInRateCardList.Length/2)
				{
					rates[i] = 100f/indexInRateCardList.Length + 5;
				}
			} 
			
			float randomIndex = UnityEngine.Random.Range(0.0f, 100f);
			float tempRate = 0;
			int rateIndex = 0;
			for(int i = 0; i < rates.Length; i++)
			{
				tempRate += rates[i];
				if(randomIndex < tempRate)
				{
					rateIndex = i;
					break;
				}
			}
			// Empty slots are found by retrying random positions, so cards land in random order.
			int rate_index_index = UnityEngine.Random.Range(0, indexs.Length);
			while(indexs[rate_index_index] != -1)
			{
				rate_index_index = UnityEngine.Random.Range(0, indexs.Length);
			}
			indexs[rate_index_index] = current_rateData[indexInRateCardList[rateIndex]];
			length -= 1;
			//检查是否可以发出
			if(length == 0)
			{
				// Once all ten slots are filled, the pack is kept only with 2 to 6 D, 1 to 5 C, 1
				// to 4 B and at most 3 A. Otherwise every slot and counter is cleared, and the
				// whole pack is drawn again.
				if(countD < 2 || countD > 6 || countC < 1 || countC > 5 || countB < 1 || countB > 4 || countA > 3)
				{
					length = indexs.Length;
					countA = 0;
					countB = 0;
					countC = 0;
					countD = 0;
					for(int i = 0; i < 10; i++)
					{
						indexs[i] = -1;
					}
				}
			}
		}
		return indexs;
	}

	public static int[] getCards_AdvancePackage()
	{
		int[] indexs = new int[10]{-1,-1,-1,-1,-1,-1,-1,-1,-1,-1};
		int countA = 0;
		int countB = 0;
		int countC = 0;
		int countD = 0;
		int countS = 0;

		int length = indexs.Length;

		while(length > 0)
		{
			// Advanced bands: 0 to 9 is D (10%), 10 to 26 is C (17%), 27 to 51 is B (25%), 52 to
			// 96 is A (45%) and 97 to 99 is S (3%). The S list has two teams, weighted 45 and 55.
			int index = UnityEngine.Random.Range(0, 100);
			List<int> cardCounts = new List<int>();
			int[] current_rateData;
			if(index < 10)
			{
				for(int i = 0; i < GameHelper.getRateDTeam().Length; i++)
				{
					cardCounts.Add(GameData.CardsCount[GameHelper.getRateDTeam()[i]]);
				}
				current_rateData = GameHelper.getRateDTeam();
				countD++;
			}
			else if(index >= 10 && index < 27)
			{
				for(int i = 0; i < GameHelper.getRateCTeam().Length; i++)
				{
					cardCounts.Add(GameData.CardsCount[GameHelper.getRateCTeam()[i]]);
				}
				current_rateData = GameHelper.getRateCTeam();
				countC++;
			}
			else if(index >= 27 && index < 52)
			{
				for(int i = 0; i < GameHelper.getRateBTeam().Length; i++)
				{
					cardCounts.Add(GameData.CardsCount[GameHelper.getRateBTeam()[i]]);
				}
				current_rateData = GameHelper.getRateBTeam();
				countB++;
			}
			else if(index >= 52 && index < 97)
			{
				for(int i = 0; i < GameHelper.getRateATeam().Length; i++)
				{
					cardCounts.Add(GameData.CardsCount[GameHelper.getRateATeam()[i]]);
				}
				current_rateData = GameHelper.getRateATeam();
				countA++;
			}
			else
			{
				for(int i = 0; i < GameHelper.getRateSTeam().Length; i++)
				{
					cardCounts.Add(GameData.CardsCount[GameHelper.getRateSTeam()[i]]);
				}
				current_rateData = GameHelper.getRateSTeam();
				countS++;
			}
			
			int[] indexInRateCardList = MathHelper.getIndexInRankOrder(cardCounts.ToArray());
			
			float[] rates = new float[indexInRateCardList.Length];
			
			for(int i = 0; i < indexInRateCardList.Length; i++)
			{
				//前一半
				if(i < indexInRateCardList.Length/2)
				{
					rates[i] = 100f/indexInRateCardList.Length - 5;
				}
				//后一半 且长度为偶数
				else if(indexInRateCardList.Length%2 == 0)
				{
					rates[i] = 100f/indexInRateCardList.Length + 5;
				}
				//后一半 且长度不为偶数
				else if(i != indexInRateCardList.Length/2)
				{
					rates[i] = 100f/indexInRateCardList.Length + 5;
				}
			} 
			
			float randomIndex = UnityEngine.Random.Range(0.0f, 100f);
			float tempRate = 0;
			int rateIndex = 0;
			for(int i = 0; i < rates.Length; i++)
			{
				tempRate += rates[i];
				if(randomIndex < tempRate)
				{
					rateIndex = i;
					break;
				}
			}
			int rate_index_index = UnityEngine.Random.Range(0, indexs.Length);
			while(indexs[rate_index_index] != -1)
			{
				rate_index_index = UnityEngine.Random.Range(0, indexs.Length);
			}
			indexs[rate_index_index] = current_rateData[indexInRateCardList[rateIndex]];
			length -= 1;
			//检查是否可以发出
			if(length == 0)
			{
				// The lower bounds of 0 on D and C allow any count. A kept pack has at most 2 D,
				// at most 3 C, 1 to 4 B, 2 to 5 A and at most 3 S.
				if(countD < 0 || countD > 2 || countC < 0 || countC > 3 || countB < 1 || countB > 4 || countA < 2 || countA > 5 || countS > 3)
				{
					length = indexs.Length;
					countA = 0;
					countB = 0;
					countC = 0;
					countD = 0;
					countS = 0;
					for(int i = 0; i < 10; i++)
					{
						indexs[i] = -1;
					}
					
				}
			}
		}		
		return indexs;
	}

	public static bool isUserHaveTeam(int indexInData)
	{
		// A team counts as owned unless it is still level 1 with zero cards.
		if(GameData.TeamLevel[indexInData] == 1 && GameData.CardsCount[indexInData] == 0)
		{
			return false;
		}
		else
		{
			return true;
		}
	}

	public static int getUserHaveTeamCount()
	{
		int count = 0;
		for(int i = 0; i < Global.TeamCount; i++)
		{
			if(isUserHaveTeam(i))
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// One shared array is refilled and returned on each call, so earlier results change too.
	/// Integer Random.Range excludes its top, so levels fall from userLevel - 3 to userLevel + 3
	/// and are then clamped to 1 to 10. For userLevel 9 the draw is 6 to 12, and 11 or 12 become
	/// 10.
	/// </summary>
	public static int[] quickplay_para_level = new int[Global.TeamCount];
	public static int[] setParaTeam_QuickPlay(int userLevel)
	{
		for(int i = 0; i < quickplay_para_level.Length; i++)
		{
			quickplay_para_level[i] = UnityEngine.Random.Range(userLevel - 3, userLevel + 4);
			quickplay_para_level[i] = Mathf.Clamp(quickplay_para_level[i], 1, 10);
		}
		return quickplay_para_level;
	}

	/// <summary>
	/// Seven opponent slots are filled. D, C and B counts are each drawn from 0 to 3. When their
	/// sum is at most 7, A takes the rest of the seven, and the draw is kept if A is 1 to 3. Each
	/// pick goes to a random empty slot and is redrawn while it repeats a chosen team or equals
	/// userTeam.
	/// </summary>
	public static int[] getParaTeam_ShortSeason(int userTeam)
	{
		int[] rateTeam = new int[]{-1,-1,-1,-1,-1,-1,-1};
		int level_A = -1;
		int level_B = -1;
		int level_C = -1;
		int level_D = -1;
		
		while(true)
		{
			//-----------不支持S级-----------
			level_D = UnityEngine.Random.Range(0,4);
			level_C = UnityEngine.Random.Range(0,4);
			level_B = UnityEngine.Random.Range(0,4);
			if(level_B + level_C + level_D <= 7)
			{
				level_A = 7 - level_B - level_C  - level_D;
			}
			if(level_A >= 1 && level_A <=3)
				break;
		}
		
		int[] teamIndex_A = GameHelper.getRateATeam();
		for(int i = 0; i < level_A; i++)
		{
			int index = UnityEngine.Random.Range(0, 7);
			while(rateTeam[index] != -1)
			{
				index = UnityEngine.Random.Range(0, 7);
			}
			int teamIndex = teamIndex_A[UnityEngine.Random.Range(0, teamIndex_A.Length)];
			while(MathHelper.isArrayHaveNum(rateTeam, teamIndex) || teamIndex == userTeam)
			{
				teamIndex = teamIndex_A[UnityEngine.Random.Range(0, teamIndex_A.Length)];
			}
			rateTeam[index] = teamIndex;
		}
		int[] teamIndex_B = GameHelper.getRateBTeam();
		for(int i = 0; i < level_B; i++)
		{
			int index = UnityEngine.Random.Range(0, 7);
			while(rateTeam[index] != -1)
			{
				index = UnityEngine.Random.Range(0, 7);
			}
			int teamIndex = teamIndex_B[UnityEngine.Random.Range(0, teamIndex_B.Length)];
			while(MathHelper.isArrayHaveNum(rateTeam, teamIndex) || teamIndex == userTeam)
			{
				teamIndex = teamIndex_B[UnityEngine.Random.Range(0, teamIndex_B.Length)];
			}
			rateTeam[index] = teamIndex;
		}
		int[] teamIndex_C = GameHelper.getRateCTeam();
		for(int i = 0; i < level_C; i++)
		{
			int index = UnityEngine.Random.Range(0, 7);
			while(rateTeam[index] != -1)
			{
				index = UnityEngine.Random.Range(0, 7);
			}
			int teamIndex = teamIndex_C[UnityEngine.Random.Range(0, teamIndex_C.Length)];
			while(MathHelper.isArrayHaveNum(rateTeam, teamIndex) || teamIndex == userTeam)
			{
				teamIndex = teamIndex_C[UnityEngine.Random.Range(0, teamIndex_C.Length)];
			}
			rateTeam[index] = teamIndex;
		}
		int[] teamIndex_D = GameHelper.getRateDTeam();
		for(int i = 0; i < level_D; i++)
		{
			int index = UnityEngine.Random.Range(0, 7);
			while(rateTeam[index] != -1)
			{
				index = UnityEngine.Random.Range(0, 7);
			}
			int teamIndex = teamIndex_D[UnityEngine.Random.Range(0, teamIndex_D.Length)];
			while(MathHelper.isArrayHaveNum(rateTeam, teamIndex) || teamIndex == userTeam)
			{
				teamIndex = teamIndex_D[UnityEngine.Random.Range(0, teamIndex_D.Length)];
			}
			rateTeam[index] = teamIndex;
		}
		
		return rateTeam;
	}
	/// <summary>
	/// The draw is the same as for the short season: seven slots, B, C and D each 0 to 3, and A
	/// from 1 to 3.
	/// </summary>
	public static int[] getParaTeam_LongSeason(int userTeam)
	{
		int[] rateTeam = new int[]{-1,-1,-1,-1,-1,-1,-1};
		int level_A = -1;
		int level_B = -1;
		int level_C = -1;
		int level_D = -1;
		while(true)
		{
			//-----------不支持S级-----------
			level_D = UnityEngine.Random.Range(0,4);
			level_C = UnityEngine.Random.Range(0,4);
			level_B = UnityEngine.Random.Range(0,4);
			if(level_B + level_C + level_D <= 7)
			{
				level_A = 7 - level_B - level_C  - level_D;
			}
			if(level_A >= 1 && level_A <=3)
				break;
		}
		
		int[] teamIndex_A = GameHelper.getRateATeam();
		for(int i = 0; i < level_A; i++)
		{
			int index = UnityEngine.Random.Range(0, 7);
			while(rateTeam[index] != -1)
			{
				index = UnityEngine.Random.Range(0, 7);
			}
			int teamIndex = teamIndex_A[UnityEngine.Random.Range(0, teamIndex_A.Length)];
			while(MathHelper.isArrayHaveNum(rateTeam, teamIndex) || teamIndex == userTeam)
			{
				teamIndex = teamIndex_A[UnityEngine.Random.Range(0, teamIndex_A.Length)];
			}
			rateTeam[index] = teamIndex;
		}
		int[] teamIndex_B = GameHelper.getRateBTeam();
		for(int i = 0; i < level_B; i++)
		{
			int index = UnityEngine.Random.Range(0, 7);
			while(rateTeam[index] != -1)
			{
				index = UnityEngine.Random.Range(0, 7);
			}
			int teamIndex = teamIndex_B[UnityEngine.Random.Range(0, teamIndex_B.Length)];
			while(MathHelper.isArrayHaveNum(rateTeam, teamIndex) || teamIndex == userTeam)
			{
				teamIndex = teamIndex_B[UnityEngine.Random.Range(0, teamIndex_B.Length)];
			}
			rateTeam[index] = teamIndex;
		}
		int[] teamIndex_C = GameHelper.getRateCTeam();
		for(int i = 0; i < level_C; i++)
		{
			int index = UnityEngine.Random.Range(0, 7);
			while(rateTeam[index] != -1)
			{
				index = UnityEngine.Random.Range(0, 7);
			}
			int teamIndex = teamIndex_C[UnityEngine.Random.Range(0, teamIndex_C.Length)];
			while(MathHelper.isArrayHaveNum(rateTeam, teamIndex) || teamIndex == userTeam)
			{
				teamIndex = teamIndex_C[UnityEngine.Random.Range(0, teamIndex_C.Length)];
			}
			rateTeam[index] = teamIndex;
		}
		int[] teamIndex_D = GameHelper.getRateDTeam();
		for(int i = 0; i < level_D; i++)
		{
			int index = UnityEngine.Random.Range(0, 7);
			while(rateTeam[index] != -1)
			{
				index = UnityEngine.Random.Range(0, 7);
			}
			int teamIndex = teamIndex_D[UnityEngine.Random.Range(0, teamIndex_D.Length)];
			while(MathHelper.isArrayHaveNum(rateTeam, teamIndex) || teamIndex == userTeam)
			{
				teamIndex = teamIndex_D[UnityEngine.Random.Range(0, teamIndex_D.Length)];
			}
			rateTeam[index] = teamIndex;
		}
		
		return rateTeam;
	}
	public static int[] getParaTeam_PlayOffs(bool isEast, int userTeam)
	{
		int[] rateTeam = new int[]{-1,-1,-1,-1,-1,-1,-1};
		int level_A = -1;
		int level_B = -1;
		int level_C = -1;
		int level_D = -1;
		// East opponents come only from teams whose data_location equals Global.str_location[0],
		// with D 0 to 2, C 1 to 3 and B 1 to 3. A rate-A user team allows exactly one A opponent;
		// others allow one or two.
		if(isEast)
		{
			while(true)
			{
				
				level_D = UnityEngine.Random.Range(0,3);
				level_C = UnityEngine.Random.Range(1,4);
				level_B = UnityEngine.Random.Range(1,4);
				if(level_C + level_B + level_D <= 7)
				{
					level_A = 7 - level_C - level_B  - level_D;
				}
				//A级必须要有1个 不是A级则 1或2个
				if(LoadData.teamDatas[userTeam].data_rate == "A")
				{
					if(level_A == 1)
						break;
				}
				else
				{
					if(level_A >= 1 && level_A <=2)
						break;
				}
			}
			
			int[] teamIndex_A = GameHelper.getRateATeam();
			for(int i = 0; i < level_A; i++)
			{
				int index = UnityEngine.Random.Range(0, 7);
				while(rateTeam[index] != -1)
				{
					index = UnityEngine.Random.Range(0, 7);
				}
				int teamIndex = teamIndex_A[UnityEngine.Random.Range(0, teamIndex_A.Length)];
				while(MathHelper.isArrayHaveNum(rateTeam, teamIndex) || teamIndex == userTeam || LoadData.teamDatas[teamIndex].data_location != Global.str_location[0])
				{
					teamIndex = teamIndex_A[UnityEngine.Random.Range(0, teamIndex_A.Length)];
				}
				rateTeam[index] = teamIndex;
			}
			int[] teamIndex_B = GameHelper.getRateBTeam();
			for(int i = 0; i < level_B; i++)
			{
				int index = UnityEngine.Random.Range(0, 7);
				while(rateTeam[index] != -1)
				{
					index = UnityEngine.Random.Range(0, 7);
				}
				int teamIndex = teamIndex_B[UnityEngine.Random.Range(0, teamIndex_B.Length)];
				while(MathHelper.isArrayHaveNum(rateTeam, teamIndex) || teamIndex == userTeam || LoadData.teamDatas[teamIndex].data_location != Global.str_location[0])
				{
					teamIndex = teamIndex_B[UnityEngine.Random.Range(0, teamIndex_B.Length)];
				}
				rateTeam[index] = teamIndex;
			}
			int[] teamIndex_C = GameHelper.getRateCTeam();
			for(int i = 0; i < level_C; i++)
			{
				int index = UnityEngine.Random.Range(0, 7);
				while(rateTeam[index] != -1)
				{
					index = UnityEngine.Random.Range(0, 7);
				}
				int teamIndex = teamIndex_C[UnityEngine.Random.Range(0, teamIndex_C.Length)];
				while(MathHelper.isArrayHaveNum(rateTeam, teamIndex) || teamIndex == userTeam || LoadData.teamDatas[teamIndex].data_location != Global.str_location[0])
				{
					teamIndex = teamIndex_C[UnityEngine.Random.Range(0, teamIndex_C.Length)];
				}
				rateTeam[index] = teamIndex;
			}
			int[] teamIndex_D = GameHelper.getRateDTeam();
			for(int i = 0; i < level_D; i++)
			{
				int index = UnityEngine.Random.Range(0, 7);
				while(rateTeam[index] != -1)
				{
					index = UnityEngine.Random.Range(0, 7);
				}
				int teamIndex = teamIndex_D[UnityEngine.Random.Range(0, teamIndex_D.Length)];
				while(MathHelper.isArrayHaveNum(rateTeam, teamIndex) || teamIndex == userTeam || LoadData.teamDatas[teamIndex].data_location != Global.str_location[0])
				{
					teamIndex = teamIndex_D[UnityEngine.Random.Range(0, teamIndex_D.Length)];
				}
				rateTeam[index] = teamIndex;
			}
		}
		else
		{
			// West opponents come from Global.str_location[1], with exactly one B, C 1 to 2, D 0
			// to 2 and A filling the rest. For example D = 2 and C = 2 leave A = 7 - 2 - 1 - 2 =
			// 2.
			while(true)
			{
				level_D = UnityEngine.Random.Range(0,3);
				level_C = UnityEngine.Random.Range(1,3);
				level_B = 1;
				if(level_C + level_B + level_D <= 7)
				{
					level_A = 7 - level_C - level_B  - level_D;
				}
				if(level_A >= 1 && level_A <=3)
					break;
			}
			
			int[] teamIndex_A = GameHelper.getRateATeam();
			for(int i = 0; i < level_A; i++)
			{
				int index = UnityEngine.Random.Range(0, 7);
				while(rateTeam[index] != -1)
				{
					index = UnityEngine.Random.Range(0, 7);
				}
				int teamIndex = teamIndex_A[UnityEngine.Random.Range(0, teamIndex_A.Length)];
				while(MathHelper.isArrayHaveNum(rateTeam, teamIndex) || teamIndex == userTeam || LoadData.teamDatas[teamIndex].data_location != Global.str_location[1])
				{
					teamIndex = teamIndex_A[UnityEngine.Random.Range(0, teamIndex_A.Length)];
				}
				rateTeam[index] = teamIndex;
			}
			int[] teamIndex_B = GameHelper.getRateBTeam();
			for(int i = 0; i < level_B; i++)
			{
				int index = UnityEngine.Random.Range(0, 7);
				while(rateTeam[index] != -1)
				{
					index = UnityEngine.Random.Range(0, 7);
				}
				int teamIndex = teamIndex_B[UnityEngine.Random.Range(0, teamIndex_B.Length)];
				while(MathHelper.isArrayHaveNum(rateTeam, teamIndex) || teamIndex == userTeam || LoadData.teamDatas[teamIndex].data_location != Global.str_location[1])
				{
					teamIndex = teamIndex_B[UnityEngine.Random.Range(0, teamIndex_B.Length)];
				}
				rateTeam[index] = teamIndex;
			}
			int[] teamIndex_C = GameHelper.getRateCTeam();
			for(int i = 0; i < level_C; i++)
			{
				int index = UnityEngine.Random.Range(0, 7);
				while(rateTeam[index] != -1)
				{
					index = UnityEngine.Random.Range(0, 7);
				}
				int teamIndex = teamIndex_C[UnityEngine.Random.Range(0, teamIndex_C.Length)];
				while(MathHelper.isArrayHaveNum(rateTeam, teamIndex) || teamIndex == userTeam || LoadData.teamDatas[teamIndex].data_location != Global.str_location[1])
				{
					teamIndex = teamIndex_C[UnityEngine.Random.Range(0, teamIndex_C.Length)];
				}
				rateTeam[index] = teamIndex;
			}
			int[] teamIndex_D = GameHelper.getRateDTeam();
			for(int i = 0; i < level_D; i++)
			{
				int index = UnityEngine.Random.Range(0, 7);
				while(rateTeam[index] != -1)
				{
					index = UnityEngine.Random.Range(0, 7);
				}
				int teamIndex = teamIndex_D[UnityEngine.Random.Range(0, teamIndex_D.Length)];
				while(MathHelper.isArrayHaveNum(rateTeam, teamIndex) || teamIndex == userTeam || LoadData.teamDatas[teamIndex].data_location != Global.str_location[1])
				{
					teamIndex = teamIndex_D[UnityEngine.Random.Range(0, teamIndex_D.Length)];
				}
				rateTeam[index] = teamIndex;
			}
		}
		return rateTeam;
	}
	
	public static int getParaTeam_Finals(int userTeam)
	{
		// The first final clears IsFirstFinals and returns a fixed team: 28 when FinalsTeam[0] is
		// below 15, otherwise 7.
		if(GameData.IsFirstFinals)
		{
			GameData.IsFirstFinals = false;
			if(GameData.FinalsTeam[0] < 15)
				return 28;
			else
				return 7;
		}

		// Later finals roll an integer 0 to 99 for the band: A 75%, B 10%, C 8%, D 7%. The team is
		// redrawn until its data_location differs from the user's team.
		int otherIndex = UnityEngine.Random.Range(0, 100);
		int rateTeamIndex = 0;
		//A级 75%
		if(otherIndex >= 0 && otherIndex < 75)
		{
			int[] teamIndex_A = GameHelper.getRateATeam();
			rateTeamIndex = teamIndex_A[UnityEngine.Random.Range(0, teamIndex_A.Length)];
			while(LoadData.teamDatas[userTeam].data_location == LoadData.teamDatas[rateTeamIndex].data_location)
			{
				rateTeamIndex = teamIndex_A[UnityEngine.Random.Range(0, teamIndex_A.Length)];
			}
		}
		//B级 10%
		else if(otherIndex >= 75 && otherIndex < 85)
		{
			int[] teamIndex_B = GameHelper.getRateBTeam();
			rateTeamIndex = teamIndex_B[UnityEngine.Random.Range(0, teamIndex_B.Length)];
			while(LoadData.teamDatas[userTeam].data_location == LoadData.teamDatas[rateTeamIndex].data_location)
			{
				rateTeamIndex = teamIndex_B[UnityEngine.Random.Range(0, teamIndex_B.Length)];
			}
		}
		//C级 8%
		else if(otherIndex >= 85 && otherIndex < 93)
		{
			int[] teamIndex_C = GameHelper.getRateCTeam();
			rateTeamIndex = teamIndex_C[UnityEngine.Random.Range(0, teamIndex_C.Length)];
			while(LoadData.teamDatas[userTeam].data_location == LoadData.teamDatas[rateTeamIndex].data_location)
			{
				rateTeamIndex = teamIndex_C[UnityEngine.Random.Range(0, teamIndex_C.Length)];
			}
		}
		//D级 7%
		else
		{
			int[] teamIndex_D = GameHelper.getRateDTeam();
			rateTeamIndex = teamIndex_D[UnityEngine.Random.Range(0, teamIndex_D.Length)];
			while(LoadData.teamDatas[userTeam].data_location == LoadData.teamDatas[rateTeamIndex].data_location)
			{
				rateTeamIndex = teamIndex_D[UnityEngine.Random.Range(0, teamIndex_D.Length)];
			}
		}
		return rateTeamIndex;
	}
	
	public static int[] getParaTeam_WorldCup()
	{
		int[] rateTeam = new int[]{-1,-1,-1,-1,-1,-1,-1};
		// The seven fixed teams 32 to 38 are each placed in a random empty slot, so only their
		// order varies.
		int[] teamIndexArray = new int[7] {32,33,34,35,36,37,38};
		for(int i = 0; i < 7; i++)
		{
			int index = UnityEngine.Random.Range(0, 7);
			while(rateTeam[index] != -1)
			{
				index = UnityEngine.Random.Range(0, 7);
			}
			rateTeam[index] = teamIndexArray[i];
		}
		
		return rateTeam;
	}
	
	private static int[] rateA_IndexInTeamData;
	public static int[] getRateATeam()
	{
		// Each rating list is built on first call and cached, so later changes to
		// LoadData.teamDatas do not show. The array size fixes how many teams of that rating the
		// data must hold. With fewer, trailing entries stay 0; with more, the write past the end
		// throws.
		if(rateA_IndexInTeamData != null)
			return rateA_IndexInTeamData;
		rateA_IndexInTeamData = new int[6];
		int count = 0;
		for(int i = 0; i < Global.TeamCount; i++)
		{
			if(LoadData.teamDatas[i].data_rate == "A")
			{
				rateA_IndexInTeamData[count++] = i;
			}
		}
		return rateA_IndexInTeamData;
	}
	
	private static int[] rateB_IndexInTeamData;
	public static int[] getRateBTeam()
	{
		if(rateB_IndexInTeamData != null)
			return rateB_IndexInTeamData;
		rateB_IndexInTeamData = new int[7];
		int count = 0;
		for(int i = 0; i < Global.TeamCount; i++)
		{
			if(LoadData.teamDatas[i].data_rate == "B")
			{
				rateB_IndexInTeamData[count++] = i;
			}
		}
		return rateB_IndexInTeamData;
	}
	
	private static int[] rateC_IndexInTeamData;
	public static int[] getRateCTeam()
	{
		if(rateC_IndexInTeamData != null)
			return rateC_IndexInTeamData;
		rateC_IndexInTeamData = new int[8];
		int count = 0;
		for(int i = 0; i < Global.TeamCount; i++)
		{
			if(LoadData.teamDatas[i].data_rate == "C")
			{
				rateC_IndexInTeamData[count++] = i;
			}
		}
		return rateC_IndexInTeamData;
	}
	
	private static int[] rateD_IndexInTeamData;
	public static int[] getRateDTeam()
	{
		if(rateD_IndexInTeamData != null)
			return rateD_IndexInTeamData;
		rateD_IndexInTeamData = new int[9];
		int count = 0;
		for(int i = 0; i < Global.TeamCount; i++)
		{
			if(LoadData.teamDatas[i].data_rate == "D")
			{
				rateD_IndexInTeamData[count++] = i;
			}
		}
		return rateD_IndexInTeamData;
	}
	
	private static int[] rateS_IndexInTeamData;
	public static int[] getRateSTeam()
	{
		if(rateS_IndexInTeamData != null)
			return rateS_IndexInTeamData;
		rateS_IndexInTeamData = new int[2];
		int count = 0;
		for(int i = 0; i < Global.TeamCount; i++)
		{
			if(LoadData.teamDatas[i].data_rate == "S")
			{
				rateS_IndexInTeamData[count++] = i;
			}
		}
		return rateS_IndexInTeamData;
	}

	public static bool SimulateNPCGameResult(string rate1, string rate2, int level1, int level2, CardType type1, CardType type2)
	{
		int count1 = 0;
		int count2 = 0;
		// Ratings A, B, C and D score 4 to 1; any other rating scores 0.
		if(rate1 == "A")
		{
			count1 = 4;
		}
		else if(rate1 == "B")
		{
			count1 = 3;
		}
		else if(rate1 == "C")
		{
			count1 = 2;
		}
		else if(rate1 == "D")
		{
			count1 = 1;
		}
		if(rate2 == "A")
		{
			count2 = 4;
		}
		else if(rate2 == "B")
		{
			count2 = 3;
		}
		else if(rate2 == "C")
		{
			count2 = 2;
		}
		else if(rate2 == "D")
		{
			count2 = 1;
		}

		// Only the stronger rating keeps points, 15 per step of difference. Level adds 5 per
		// level. Type adds 10 to both sides unless one side's type beats the other's in the cycle
		// below, where only that side gets 10.
		if(count1 > count2)
		{
			count1 = 15 * (count1 - count2);
			count2 = 0;
		}
		else if(count1 < count2)
		{
			count2 = 15 * (count2 - count1);
			count1 = 0;
		}
		else
		{
			count1 = 0;
			count2 = 0;
		}

		int count_level1 = 5 * level1;
		int count_level2 = 5 * level2;
		int count_type1 = 10;
		int count_type2 = 10;

		//攻防差
		if((type1 == CardType.CONTROL && type2 == CardType.OFFENSIVE)
			|| (type1 == CardType.OFFENSIVE && type2 == CardType.BALANCE)
			|| (type1 == CardType.BALANCE && type2 == CardType.CONTROL))
		{
			count_type1 = 10;
			count_type2 = 0;
		}
		else if((type2 == CardType.CONTROL && type1 == CardType.OFFENSIVE)
			|| (type2 == CardType.OFFENSIVE && type1 == CardType.BALANCE)
			|| (type2 == CardType.BALANCE && type1 == CardType.CONTROL))
		{
			count_type1 = 0;
			count_type2 = 10;
		}

		int chances1 = count1 + count_level1 + count_type1;
		int chances2 = count2 + count_level2 + count_type2;
		// Integer Random.Range excludes its top, so the roll is 0 to chances1 + chances2. For A
		// level 5 CONTROL against C level 8 OFFENSIVE: chances1 = 30 + 25 + 10 = 65 and chances2 =
		// 0 + 40 + 0 = 40. The roll is 0 to 105, and team 1 wins on 65 of the 106 values.
		int chance = UnityEngine.Random.Range(0, chances1 + chances2 + 1);
		if(chance < chances1)
			return true;
		else
			return false;
	}

	//顺序：得分 助力 篮板 声纳 篡改 封盖 犯规 强制力    数组最大值5 最小值0
	public static int[] getCoachAdd(bool isGemAdd)
	{
		// Picks 1 to 4 distinct slots, never 3 or 7, each given 1 to 5. The && binds tighter than
		// ||, so a total above 9 is rejected without the gem bonus and above 15 with it. A
		// rejected draw is zeroed and tried again, so the result comes from one round. For example
		// 3 + 4 + 3 = 10 is kept only with the gem bonus.
		int[] datas = new int[8]{0,0,0,0,0,0,0,0};
		while(true)
		{
			int count = UnityEngine.Random.Range(1, 5);
			for(int i = 0; i < count; i++)
			{
				int pos = UnityEngine.Random.Range(0,8);
				while(datas[pos] != 0 || pos == 3 || pos == 7)
				{
					pos = UnityEngine.Random.Range(0,8);
				}
				datas[pos] = UnityEngine.Random.Range(1,6);
			}
			if(MathHelper.getArraySum(datas) > 9 && !isGemAdd || isGemAdd && MathHelper.getArraySum(datas) > 15)
			{
				for(int i = 0; i < 8; i++)
				{
					datas[i] = 0;
				}
			}
			else
			{
				break;
			}
		}
		return datas;
	}

	//每周休息一天
	public static bool isWeekend_Shop()
	{
		// Uses the device's local clock.
		return System.DateTime.Now.DayOfWeek == DayOfWeek.Sunday;
	}
	public static bool isYesterdayWeekend_Shop()
	{
		return System.DateTime.Now.DayOfWeek == DayOfWeek.Monday;
	}

	public static bool isNextDay_Shop()
	{
		// DayOfYear runs 1 to 366, so 0 marks an unset value. The first call records today and
		// returns false. A later call on a different day number records it and returns true. Only
		// the day number within the year is compared.
		if(GameData.TimeOfShopDay == 0)
		{
			GameData.TimeOfShopDay = System.DateTime.Now.DayOfYear;
			return false;
		}
		else if(System.DateTime.Now.DayOfYear != GameData.TimeOfShopDay)
		{
			GameData.TimeOfShopDay = System.DateTime.Now.DayOfYear;
			return true;
		}
		else
			return false;
	}

	public static bool isNextDay_TimeBonus()
	{
		// Follows the same day-change rule as isNextDay_Shop, and also zeroes ADGemCount on a new
		// day.
		if(GameData.TimeOfTimeBonusDay == 0)
		{
			GameData.TimeOfTimeBonusDay = System.DateTime.Now.DayOfYear;
			return false;
		}
		else if(System.DateTime.Now.DayOfYear != GameData.TimeOfTimeBonusDay)
		{
			GameData.TimeOfTimeBonusDay = System.DateTime.Now.DayOfYear;
			//新的一天  重置广告次数
			GameData.ADGemCount = 0;
			return true;
		}
		else
			return false;
	}

	public static void DismissDialog(MonoBehaviour go){
		
		// The comparison uses Unity's overloaded ==, so a destroyed component also returns here.
		if (go == null) {
			return;
		}
		
		DialogDismissListener dismissListener = go.GetComponent<DialogDismissListener>();
		
		// A listener already dismissing is left alone. Otherwise it is enabled before Dismiss is
		// called.
		if (dismissListener != null && !dismissListener.IsDismissing()) {
			dismissListener.enabled = true;
			dismissListener.Dismiss();
		}
	}
}
