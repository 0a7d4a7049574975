/*
 * Brings each player from the opening run to its jump-ball spot. enter picks the run animation,
 * and home-team players sometimes use the opening run. fixedUpdate moves the player to the spot
 * for its playerType, choosing the side by offense direction. On arrival it raises the court's
 * ready counter and idles. On exit only the center turns toward the camera.
 */
using UnityEngine;

public class PlayerStateBehavior_Opening : AbstractPlayerStateBehavior
{
	public static PlayerStateBehavior_Opening instance;

	private PlayerStateBehavior_Opening(){}

	public static PlayerStateBehavior_Opening getInstance()
	{
		if (instance == null)
		{
			instance = new PlayerStateBehavior_Opening();
		}
		return instance;
	}

	public override void enter(Player owner)
	{
		base.enter(owner);

		// The home team is the one whose chosen team index equals homeCourtIndex. Only its players
		// get a 50% chance of the opening run at speed 1.3; everyone else runs at 1.2.
		if((Instance<Court>.instance.homeCourtIndex == UIChooseTeam.indexInTeamData_User && owner.teamType == TeamType.USER) ||
		   (Instance<Court>.instance.homeCourtIndex == UIChooseTeam.indexInTeamData_Com && owner.teamType == TeamType.COMPUTER))
		{
			if(MathHelper.isInPercent(50))
			{
				owner.playAnimation(AnimationName.player_run_opening, 1.3f, 0.8f);//启动时 球员在中线往自己场地跑
			}
			else
			{
				owner.playAnimation(AnimationName.player_run, 1.2f, 0.8f);
			}
		}
		else
		{
			owner.playAnimation(AnimationName.player_run, 1.2f, 0.8f);
		}		
	}

	public override void fixedUpdate(Player owner)
	{
		base.fixedUpdate(owner);
		
		// Within a squared distance of 4, that is 2 units, MoveTo gets false and the player turns
		// smoothly to the court centre. Farther away, MoveTo gets true.
		if(MathHelper.getSqrDistance(owner.getPosition(), owner.getOffenseDirection() == OffenseDirection.LEFT ? Global.posJumpBall_Right[(int)owner.playerType] : Global.posJumpBall_Left[(int)owner.playerType]) < 4f)
		{
			if(GameHelper.MoveTo(owner, owner.getOffenseDirection() == OffenseDirection.LEFT ? Global.posJumpBall_Right[(int)owner.playerType] : Global.posJumpBall_Left[(int)owner.playerType], 4f, false))
			{
				// add count and look at center point
				Instance<Court>.instance.count_ReadyToJumpBall++;
				
				owner.LookAt(Vector3.zero);
				owner.do_idle();
			}
			
			owner.LookAtSmooth(Vector3.zero);
		}
		else
		{
			GameHelper.MoveTo(owner, owner.getOffenseDirection() == OffenseDirection.LEFT ? Global.posJumpBall_Right[(int)owner.playerType] : Global.posJumpBall_Left[(int)owner.playerType], 4f, true);
		}
	}	
	
	public override void exit(Player owner)
	{
		base.exit(owner);

		// 只中锋看上跳球点
		if(owner.playerType == PlayerType.CENTER)
		{
			owner.LookAt(MathHelper.setY(Instance<CameraController>.instance.getCameraPos(), 0));
		}
	}
}
