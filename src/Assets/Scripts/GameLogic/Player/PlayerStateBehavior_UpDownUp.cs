/*
 * Runs a dribble move for the ball handler. On entry the player faces the offense basket and takes
 * the ball, then picks either a turn or a leg-crossing move. A turn happens with a 30% chance, or
 * always for a computer player flagged isSingleCrossOver. A turn picks its clip by team level,
 * sets owner.paraPlayer's AI time_Stop, and chooses mirroring from court position; a leg move may
 * send owner.paraPlayer into do_tumble. updownup_is_turnaround carries the entry choice to
 * fixedUpdate, which moves the player along with the turn clips and returns user players to
 * dribble_stay near the clip's end.
 */
using UnityEngine;

/// <summary>
/// 运球转身
/// </summary>
public class PlayerStateBehavior_UpDownUp : AbstractPlayerStateBehavior
{
	public static PlayerStateBehavior_UpDownUp instance;

	/// <summary>
	/// Prevents a default instance of the <see cref="PlayerStateBehavior_UpDownUp"/> class from being created.
	/// </summary>
	private PlayerStateBehavior_UpDownUp()
	{}

	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <returns>The instance.</returns>
	public static PlayerStateBehavior_UpDownUp getInstance()
	{
		if (instance == null)
		{
			instance = new PlayerStateBehavior_UpDownUp();
		}

		return instance;
	}

	public override void enter(Player owner)
	{
		base.enter(owner);
		owner.LookAt(owner.getOffenseBasketPos());
		owner.getBallInHand();

		owner.updownup_is_turnaround = false;

		//判断进攻方向
		if (MathHelper.isInPercent(30) || (owner.isSingleCrossOver && owner.teamType == TeamType.COMPUTER))
		{

			owner.updownup_is_turnaround = true;
			// Level 8 or higher picks either turn clip with equal odds. The level comes from
			// UIChooseTeam.comLevel for the computer and from GameData.TeamLevel for the user.
			// Lower levels always get the back crossover.
			if ((owner.teamType == TeamType.COMPUTER && UIChooseTeam.comLevel >= 8) ||
			    (owner.teamType == TeamType.USER && GameData.TeamLevel[UIChooseTeam.indexInTeamData_User] >= 8))
			{
				if (MathHelper.isInPercent(50))
				{
					// The turnaround sets time_Stop to 1, while the back crossover sets it to 2.
					owner.paraPlayer.AI.time_Stop = 1f;
					owner.playAnimation(
						AnimationName.player_dribble_run_turnaround, 1f, 0.8f);
				}
				else
				{
					owner.playAnimation(
						AnimationName.player_dribble_run_back_crossover, 0.8f, 0.8f);
					owner.paraPlayer.AI.time_Stop = 2f;
				}
			}
			//低级水平转身都是后转身
			else
			{
				owner.playAnimation(
					 AnimationName.player_dribble_run_back_crossover, 0.8f, 0.8f);
				owner.paraPlayer.AI.time_Stop = 2f;
			}

			// The sign of x picks the court half, and z beyond ±11 fixes the mirroring. For
			// example, x > 0 with z -12 mirrors, while z 12 plays normal. Inside that band, the
			// cross-product test below decides.
			if (owner.getPosition().x > 0)
			{
				if (owner.getPosition().z < -11f)
				{
					owner.setMirrorAnimation();
				}
				else if (owner.getPosition().z > 11f)
				{
					owner.setNormalAnimation();
				}
				else
				{
					// Cross(a, b).y = a.z*b.x - a.x*b.z. For example, owner at (5, 0, 2) and
					// owner.paraPlayer at (6, 0, 0) give 2*6 - 5*0 = 12, which is positive, so the
					// clip plays normal.
					if (Vector3.Cross(owner.getPosition(), 
					                  owner.getParaPlayerPosition()).y > 0)	//围绕Y轴顺时针
					{
						owner.setNormalAnimation();
					}
					else
					{
						owner.setMirrorAnimation();
					}
				}
			}
			else
			{
				if (owner.getPosition().z > 11f)
				{
					owner.setMirrorAnimation();
				}
				else if (owner.getPosition().z < -11f)
				{
					owner.setNormalAnimation();
				}
				else
				{
					if (Vector3.Cross(owner.getPosition(), 
					                  owner.getParaPlayerPosition()).y > 0)
					{
						owner.setNormalAnimation();
					}
					else
					{
						owner.setMirrorAnimation();
					}
				}
			}
		}

		//穿桩步
		else
		{
			owner.setNormalAnimation();
			// With ints, Random.Range(0, 3) returns 0, 1 or 2, one value per clip. The earlier
			// setNormalAnimation clears old mirroring, and crossleg2 alone may be re-mirrored half
			// the time.
			int index = Random.Range(0, 3);
			if (index == 0)
			{
				owner.playAnimation(
					AnimationName.player_dribble_run_crossleg, 1f, 0.8f);
			}
			else if (index == 1)
			{
				if (Random.Range(0, 2) == 1)
				{
					owner.setMirrorAnimation();
				}
				owner.playAnimation(
					AnimationName.player_dribble_run_crossleg2, 1f, 0.8f);
			}
			else 
				owner.playAnimation(
					AnimationName.player_dribble_run_back, 1f, 0.8f);
			// The tumble is tried only while the owner is being defended, and then with 50% odds.
			if (MathHelper.isInPercent(50) && 
			    owner.IsBeingDefense())
			{
				owner.paraPlayer.AI.do_tumble();
			}
		}
	}

	public override void fixedUpdate(Player owner)
	{
		base.fixedUpdate(owner);

        // 转身
		if (owner.IsPlayingAnimation(AnimationName.player_dribble_run_turnaround))
		{
			// The sign of localScale.x picks the side step. When positive, the player moves toward
			// -right between normalized time 0.3 and 0.6; otherwise toward +right. After 0.6 the
			// player moves forward. Each target is one unit from the current position.
			if (owner.myTransform.localScale.x > 0)
			{
				if (owner.myAnimation[AnimationName.player_dribble_run_turnaround].normalizedTime > 0.3F &&
				    owner.myAnimation[AnimationName.player_dribble_run_turnaround].normalizedTime <= 0.6F)
				{
					GameHelper.MoveTo(owner, -owner.myTransform.right + owner.getPosition(), Global.NormalMoveSpeed_Player, false);
				}
				else if (owner.myAnimation[AnimationName.player_dribble_run_turnaround].normalizedTime > 0.6F)
				{
					GameHelper.MoveTo(owner, owner.myTransform.forward + owner.getPosition(), Global.NormalMoveSpeed_Player, false);
				}
			}
			else
			{
				if (owner.myAnimation[AnimationName.player_dribble_run_turnaround].normalizedTime > 0.3F &&
				    owner.myAnimation[AnimationName.player_dribble_run_turnaround].normalizedTime <= 0.6F)
				{
					GameHelper.MoveTo(owner, owner.myTransform.right + owner.getPosition(), Global.NormalMoveSpeed_Player, false);
				}
				else if (owner.myAnimation[AnimationName.player_dribble_run_turnaround].normalizedTime > 0.6F)
				{
					GameHelper.MoveTo(owner, owner.myTransform.forward + owner.getPosition(), Global.NormalMoveSpeed_Player, false);
				}
			}
		}
        // 交叉步
		else if (owner.IsPlayingAnimation(AnimationName.player_dribble_run_back_crossover))
		{
			if (owner.myTransform.localScale.x > 0)
			{
				if (owner.myAnimation[AnimationName.player_dribble_run_back_crossover].normalizedTime > 0.6F)
				{
					// After 0.6 of the crossover clip, the target is diagonal (forward plus or
					// minus right) and the speed is the normal player speed plus 3.
					GameHelper.MoveTo(owner, owner.myTransform.forward + 
					                  owner.myTransform.right + owner.getPosition(), 
					                  Global.NormalMoveSpeed_Player + 3, false);
				}
			}
			else
			{
				if (owner.myAnimation[AnimationName.player_dribble_run_back_crossover].normalizedTime > 0.6F)
				{
					GameHelper.MoveTo(owner, owner.myTransform.forward - 
					                  owner.myTransform.right + owner.getPosition(), 
					                  Global.NormalMoveSpeed_Player + 3, false);
				}
			}
		}

		//判断动画是否结束
		if (owner.updownup_is_turnaround)
		{
			// Both clips' times are checked whichever one is playing. Only user players leave
			// automatically, and only when isSingleCrossOver is false.
			if ((owner.myAnimation[AnimationName.player_dribble_run_turnaround].normalizedTime > 0.9F ||
				owner.myAnimation[AnimationName.player_dribble_run_back_crossover].normalizedTime > 0.9F || 
			    !owner.IsPlayingAnimation()) && owner.teamType == TeamType.USER)
			{
				if (!owner.isSingleCrossOver)
				{
					owner.do_dribble_stay();
				}
			}
		}
	}
}
