/*
 * Drives a computer-controlled team by reacting to match events. Each override first runs the Team
 * base handler, then gives orders through each player's AI: jump ball, baseline inbound, offensive
 * positioning, defense, blocks and rebounds. The OnPara handlers put players on defensive or idle
 * duties. setIsOffense resets crossover flags or AI timers when possession changes.
 * doSingleCrossover runs after a player gets the ball and leaves at most one player flagged for a
 * single crossover.
 */
using UnityEngine;

public class TeamComputer : Team 
{
	public override void OnJumpBall ()
	{
		base.OnJumpBall ();
		for (int i=0; i<Team.PlayerCount; i++) {
			getPlayer(i).OnJumpBall();						
		}		
		// Turns playerC toward the camera position, flattened to ground height (y = 0), so it
		// faces the camera on the floor plane.
		playerC.LookAt(MathHelper.setY(Instance<CameraController>.instance.getCameraPos(),0));
		// Invoke finds the method by its string name, so renaming invokeJumpBall silently removes
		// the 0.45 s delayed jump.
		Invoke("invokeJumpBall",0.45f);
		
		// This runs before the delayed invokeJumpBall fires, so the think delay is already in
		// place when do_jumpball executes.
		playerC.AI.time_Stop=time_think_at_offense;
	
	}
	void invokeJumpBall()
	{
		playerC.AI.do_jumpball();
	}
	
	public override void OnBaseLine (Vector3 targetPos)
	{
		base.OnBaseLine (targetPos);

		
		// Only the first tumbling player found is tracked. The substitution below can therefore
		// swap out at most one role.
		Player playerTumble =null;		
		for(int i=0;i<Team.PlayerCount;i++)
		{
			if(getPlayer(i).AI.isInState(PlayerAIState_Tumble.getInstance()))
			{
				playerTumble=getPlayer(i);
				break;
			}				
		}		
		
		Player playerBaseLine=getPlayer(PlayerType.CENTER);
		Player playerAcceptBaseLine = getPlayer(PlayerType.POINTGUARD);

		// A tumbling player keeps his fall. If he held the inbounder role (center), the power
		// forward inbounds instead; if he was the receiver (point guard), the shooting guard
		// receives.
		if(playerTumble!=null)
		{
			if(playerBaseLine==playerTumble)
				playerBaseLine=getPlayer(PlayerType.POWERFORWARD);
			else if(playerAcceptBaseLine == playerTumble)
				playerAcceptBaseLine=getPlayer(PlayerType.SHOOTINGGUARD);
		}
		
		playerBaseLine.AI.do_baseline(targetPos);
		playerAcceptBaseLine.acceptbasslineball_targetPos=getAcceptBaseLineBallPos(targetPos);
		playerAcceptBaseLine.AI.do_acceptbaselineball();

		// Everyone else spreads out on offense, except tumbling players, who are left to finish
		// the tumble.
		for (int i=0; i<Team.PlayerCount; i++) {
			if (getPlayer(i) != playerBaseLine && getPlayer(i) != playerAcceptBaseLine)
	        {
	            if (getPlayer(i).AI.isInState(PlayerAIState_Tumble.getInstance()))
	                continue;
				getPlayer(i).AI.do_offense_findpos();
			}
		}
		doSingleCrossover(playerAcceptBaseLine);
	}
	
	public override void OnParaBaseLine ()
	{
		base.OnParaBaseLine ();
		for (int i=0; i<Team.PlayerCount; i++) {			
			// Clearing time_Stop before do_defense_defense makes each AI start defending without
			// the offensive think pause.
			getPlayer(i).AI.time_Stop=0;
			getPlayer(i).AI.do_defense_defense ();
		}
	}
	
	public override void OnBallIn ()
	{
		base.OnBallIn ();
		
		for (int i=0; i<Team.PlayerCount; i++) {
			// After a dunk, players still in the shoot state are skipped and keep their shoot
			// behaviour. Every other player switches to defense.
			if(Instance<Ball>.instance.isDunk)
			{
				if(getPlayer(i).isInState(PlayerStateBehavior_Shoot.getInstance()))
					continue;
				else
					getPlayer(i).AI.do_defense_defense();
			}
			else
				getPlayer(i).AI.do_defense_defense();
		}
	}
	
	public override void OnParaBallIn ()
	{
		base.OnParaBallIn ();
		
		for (int i=0; i<Team.PlayerCount; i++) {			
			getPlayer(i).AI.do_idle ();
		}
	}
	
	public override void OnShoot (Player player)
	{
		base.OnShoot (player);
		
		if(Instance<Court>.instance.isInState(CourtStateFreeThrow.getInstance()))
		{
			// During a free throw, the player closest to the basket in the offense direction goes
			// for the offensive rebound. LEFT uses posBallIn_Left_Ground.
			getPlayer_ClosestToTarget(offenseDirection==OffenseDirection.LEFT?Global.posBallIn_Left_Ground:Global.posBallIn_Right_Ground).AI.do_offense_grabrebound();
		}
		
		// The opposite basket is the one this team defends. The player nearest to it heads back on
		// defense unless he is still shooting.
		Player playerDefense = getPlayer_ClosestToTarget(offenseDirection == OffenseDirection.RIGHT ? Global.posBallIn_Left_Ground : Global.posBallIn_Right_Ground);
		if (!playerDefense.isInState(PlayerStateBehavior_Shoot.getInstance()))
		    playerDefense.AI.do_defense_defense();
	}
	
	public override void OnParaShoot ()
	{
		base.OnParaShoot ();		
		bool isBlocked=false;
		// The value CENTER matters only when isBlocked ends up true; it is then overwritten with
		// the real blocker's type.
		PlayerType blockerType = PlayerType.CENTER;
		//防守的时候助攻封盖
		for (int i=0; i<Team.PlayerCount; i++) {
			// The loop stops at the first player able to block, so at most one player goes for the
			// block.
			if (getPlayer(i).IsCanBlock()) {
				getPlayer(i).AI.do_defense_block ();
				isBlocked=true;
				blockerType = getPlayer(i).playerType;
				break;
			}			
		}
		
		
		//第一协防员 和 助理协防员抢篮板
		Vector3 basketPos = offenseDirection==OffenseDirection.LEFT?Global.posBallIn_Right_Ground:Global.posBallIn_Left_Ground;
		// Two rebounders are chosen: the player closest to this team's basket, then that player's
		// closest teammate.
		if (!isBlocked) {
			Player playerFirstRebound = getPlayer_ClosestToTarget (basketPos);
			playerFirstRebound.AI.do_defense_grabrebound ();
			Player playerSecondRebound = getPlayer_ClosestTeammate (playerFirstRebound);
			playerSecondRebound.AI.do_defense_grabrebound ();
		} else {
			Player playerFirstRebound = getPlayer_ClosestToTarget (basketPos);
			// The blocker is identified by playerType, and it is not also sent to rebound.
			if(playerFirstRebound.playerType != blockerType)
				playerFirstRebound.AI.do_defense_grabrebound();
			Player playerSecondRebound = getPlayer_ClosestTeammate (playerFirstRebound);
			if(playerSecondRebound.playerType != blockerType)
				playerSecondRebound.AI.do_defense_grabrebound ();
		}
	}	
	
	public override void OnGetBall (Player player)
	{
		base.OnGetBall (player);
		player.AI.do_offense_dribble();
		doSingleCrossover(player);
	}
	
	public override void OnParaGetBall ()
	{
		base.OnParaGetBall ();
		for (int i=0; i<Team.PlayerCount; i++) {			
			getPlayer (i).AI.time_Stop = 0;
			getPlayer (i).AI.do_defense_defense ();
		}
	}

	public override void setIsOffense (bool _isOffense)
	{
		base.setIsOffense (_isOffense);
		// On losing possession, every crossover flag is cleared. On gaining it, crossover counts
		// are reset and AI think timers are zeroed.
		if (!_isOffense) {
			for(int i=0;i<Team.PlayerCount;i++)
			{
				getPlayer(i).isSingleCrossOver=false;			
			}
		}else
		{
			for(int i=0;i<Team.PlayerCount;i++)
			{
				getPlayer(i).AI.setCrossoverCount();
				getPlayer(i).AI.time_Stop=0f;		
			}
			
		}
	}
	
	void doSingleCrossover(Player player)
	{
		// With chance percent_single_crossover, only the given player is flagged; otherwise every
		// flag is cleared.
		if(MathHelper.isInPercent(percent_single_crossover))
		{
			player.isSingleCrossOver=true;
			for (int i=0; i<Team.PlayerCount; i++) {	
				if(getPlayer(i)!=player)
					getPlayer(i).isSingleCrossOver=false;						
			}
			
		}else
		{
			for (int i=0; i<Team.PlayerCount; i++) {	
				getPlayer(i).isSingleCrossOver=false;						
			}
		}
	}
	
	public TeamComputer()
	{
		
	}
}
