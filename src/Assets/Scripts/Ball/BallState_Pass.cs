/*
 * Moves the ball from passer to receiver, pass_player_catch_ball, for ordinary passes and for
 * those flagged isRerferPass. enter resets the per-pass flags, rolls the catch style and counts
 * the attempt. fixedUpdate then steers the ball until the receiver is within reach, or for a
 * failed pass sends it off line and checks for out of bounds. Camera smoothing time is 0.5 while
 * this state is active and 0.8 after exit.
 */
using UnityEngine;
using System.Collections;

public class BallState_Pass : AbstractBallState {
	public	static	BallState_Pass	instance	= null;
	public static BallState_Pass getInstance(){
		if(instance == null)
			instance = new BallState_Pass();
		return instance;
	}
	
	public override void enter (Ball owner){
		base.enter( owner);
		if(owner.isRerferPass){
			owner.isInSomeOneHand = true;
		}
		else{
			owner.isInSomeOneHand = true;
			owner.pass_playerType_failto_garb_steal = new Hashtable();
			owner.setVelocityZero();
		}
		owner.isCatchedPass = false;
		owner.isStealGrab = false;
		owner.isWillStealGrab = DSS.IsStealSuccess(owner.pass_player_catch_ball.paraPlayer,
													owner.pass_player_catch_ball.paraPlayer.getData_Steal(),true);
		// && binds tighter than ||, so this reads as (computer receiver and comLevel at least 6)
		// or (user receiver and user team level at least 6); only those receivers get a coin flip,
		// and all others catch normally.
		if(owner.pass_player_catch_ball.teamType == TeamType.COMPUTER &&
				UIChooseTeam.comLevel>=6 || 
			owner.pass_player_catch_ball.teamType == TeamType.USER &&
				GameData.TeamLevel[UIChooseTeam.indexInTeamData_User]>=6)
		{
			if(MathHelper.isInPercent(50))
				owner.pass_player_catch_ball.catch_is_normal_catch = true;
			else
				owner.pass_player_catch_ball.catch_is_normal_catch = false;
		}
		else{
			owner.pass_player_catch_ball.catch_is_normal_catch = true;
		}
		
		if(!owner.isRerferPass){
			if(owner.pass_player_catch_ball.teamType == TeamType.USER)
				Instance<Court>.instance.count_pauseData_PassTotal_User ++;
			else
				Instance<Court>.instance.count_pauseData_PassTotal_Com ++;
		}
		
		CameraController.timeMoveCamera = 0.5f;
	}
	public override void fixedUpdate (Ball owner){
		base.fixedUpdate( owner);
		if(owner.isRerferPass){
			if(!owner.isInSomeOneHand){
				owner.pass_player_catch_ball.catch_is_normal_catch = true;
				GameHelper.MoveTo(owner.myTransform,MathHelper.setY(owner.pass_player_catch_ball.getPosition(),0.8f),Global.speed_ball_pass);
				// The ball's height is flattened to 0 before comparing, so the catch triggers
				// within a squared distance of 4, i.e. 2 units, of the receiver's position.
				if(MathHelper.getSqrDistance( MathHelper.setY(owner.getPosition(),0),
											  owner.pass_player_catch_ball.getPosition())<=4){
					owner.pass_player_catch_ball.OnCatchBall();
				}
			}
		}
		else{
			//pass success
			if(owner.isPassSuccess){
				if(!owner.isInSomeOneHand){
					
					GameHelper.MoveTo(owner.myTransform,MathHelper.setY(owner.pass_player_catch_ball.getPosition(),0.8f),Global.speed_ball_pass);
					if(MathHelper.getSqrDistance( MathHelper.setY(owner.getPosition(),0),
												  owner.pass_player_catch_ball.getPosition())<=4){
						owner.pass_player_catch_ball.OnCatchBall();
						// OnCatchBall can be reached on every step the ball stays in range;
						// isCatchedPass, cleared in enter, makes the PASSES stat count once per
						// pass.
						if(!owner.isCatchedPass){
							owner.isCatchedPass = true;
							if(owner.pass_player_catch_ball.teamType == TeamType.USER)
								Instance<Court>.instance.count_PauseData_User[(int)PauseDataType.PASSES]++;
							else
								Instance<Court>.instance.count_PauseData_Com[(int)PauseDataType.PASSES]++;
						}
					}
				}
			}
			//pass wrong
			else{
				if(!owner.isInSomeOneHand){
					GameHelper.MoveTo(owner.myTransform,owner.getPosition() + owner.pass_wrong_direction,Global.speed_ball_pass);
					owner.player_make_ball_outside = owner.pass_player_catch_ball;
					owner.IsBallOutSide();
				}
			}
		}
	}
	
	/// <summary>
	/// Squared perpendicular distance from paraPlayer to the ball-receiver line on the XZ plane,
	/// (A*x + B*z + C)^2 / (A^2 + B^2); ball (0,0), receiver (0,10), player (3,5) gives 900/100 =
	/// 9. The divisor is zero when ball and receiver share x and z.
	/// </summary>
	private float getToPassLineSqrDistance(Player paraPlayer,Player catchBallPlayer,Ball owner){
		return Mathf.Pow((catchBallPlayer.getPosition().z - owner.getPosition().z)* paraPlayer.getPosition().x 
			+ (owner.getPosition().x - catchBallPlayer.getPosition().x) * paraPlayer.getPosition().z 
			+ (catchBallPlayer.getPosition().x*owner.getPosition().z - catchBallPlayer.getPosition().z*owner.getPosition().x),2)/
			(Mathf.Pow(catchBallPlayer.getPosition().z - owner.getPosition().z,2)+
			Mathf.Pow(owner.getPosition().x - catchBallPlayer.getPosition().x,2));
	}
	
	public override void exit (Ball owner){
		base.exit( owner);
		CameraController.timeMoveCamera = 0.8f;
	}
	
}
