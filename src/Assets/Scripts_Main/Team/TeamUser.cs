/*
 * Binds the touch controls to one user-steered player (player_control) while the team's other
 * players keep running on AI in the same match events as the computer team. Joystick drags run or
 * dribble that player, and the shoot, pass and up-down-up buttons trigger shoot, pass, block,
 * steal, rebound or a defender switch. Each FixedUpdate draws an edge arrow when the player leaves
 * the screen, keeps the cursor and pass-target marker under the right players, and on defense
 * relabels the shoot button as block, steal or shoot. Event handlers swap the button sprites
 * between shoot/pass on offense and block/switch on defense. player_control changes only through
 * setPlayer_ControlBall.
 */
using UnityEngine;

public class TeamUser : Team {
    /// <summary>
    /// The player the user steers, on offense and on defense. When it is null, FixedUpdate hides
    /// the arrow and cursor and returns early.
    /// </summary>
    public Player player_control;

    public Transform transCursor_Control;
    public Transform transCursor_Pass;
    public Transform transCursor_Star;

    public UISprite spriteShoot;
    public UISprite spritePass;
    public UISprite spriteArrow;

    /// <summary>
    /// Control and pass colours share one blue. The 0.5-alpha variant tints the pass-target marker
    /// under a teammate.
    /// </summary>
    public Color color_cursor_control = new Color(0.0F, 0.5882353F, 1.0F, 1.0F);
    public Color color_cursor_pass_alpha = new Color(0.0F, 0.5882353F, 1.0F, 0.5F);
    public Color color_cursor_pass = new Color(0.0F, 0.5882353F, 1.0F, 1.0F);
    public Color color_cursor_star = Color.white;

    /// <summary>
    /// Set by onUpDownUp and cleared by onDragEnd. While it is true, drags neither move the player
    /// nor change the dribble state.
    /// </summary>
    public bool isUpDownUping;

    /// <summary>
    /// The cursor transform currently shown: one of transCursor_Control, transCursor_Pass or
    /// transCursor_Star. It is assigned only in changeCursor.
    /// </summary>
    Transform transCursor;

    void Start ()
	{
        spriteShoot.spriteName = "sprite_game_block";
        spritePass.spriteName = "sprite_game_switch";
		spriteShoot.MakePixelPerfect ();
		spritePass.MakePixelPerfect ();
       
        // All three cursors start hidden. transCursor is still null here, so changeCursor simply
        // shows the pass cursor without copying a position.
        transCursor_Control.gameObject.active = false;
        transCursor_Pass.gameObject.active = false;
        transCursor_Star.gameObject.active = false;

        changeCursor(transCursor_Pass,color_cursor_pass);
    }

	
	void FixedUpdate ()
	{
		base.FixedUpdate ();
		
        // With nobody under control, there is nothing to mark, so the arrow and cursor are hidden.
        if (this.player_control == null) {
            this.spriteArrow.gameObject.SetActiveRecursively(false);
            if (this.transCursor != null)
                this.transCursor.gameObject.SetActiveRecursively(false);
            return;
		}
        
        Vector3 screen_pos = Instance<CameraController>.instance.cameraMain.WorldToScreenPoint(this.player_control.getPosition());
        // The arrow appears only on the playing widget. If the player is off-screen while another
        // widget is open, control falls through to the last branch and the arrow is hidden.
        if (screen_pos.x < 0 && Instance<UIGame>.instance.currentWidget==Instance<UIGame>.instance.widgetPlaying) {
            if (!this.spriteArrow.gameObject.active)
                this.spriteArrow.gameObject.SetActiveRecursively(true);
            // The horizontal offset is scaled by MyScreen.factor. The vertical offset from screen
            // centre is clamped to [-20, height/2 - 20]; for example, with height 640, screen y
            // 100 gives -220, which clamps to -20.
            this.spriteArrow.transform.localPosition = new Vector3(-370 * MyScreen.factor, Mathf.Clamp(screen_pos.y - Screen.height * 0.5f, -20.0F, Screen.height * 0.5f - 20.0F), 0.0F);
            this.spriteArrow.flip = UISprite.Flip.Nothing;
        } else if (screen_pos.x > Screen.width && Instance<UIGame>.instance.currentWidget==Instance<UIGame>.instance.widgetPlaying) {
            if (!this.spriteArrow.gameObject.active)
                this.spriteArrow.gameObject.SetActiveRecursively(true);
            this.spriteArrow.flip = UISprite.Flip.Horizontally;
            this.spriteArrow.transform.localPosition = new Vector3(370 * MyScreen.factor, Mathf.Clamp(screen_pos.y - Screen.height * 0.5f, -20, Screen.height * 0.5f - 20), 0.0F);
        } else if (this.spriteArrow.gameObject.active) {
            this.spriteArrow.gameObject.SetActiveRecursively(false);
        }
		// During root motion, the root bone is used in place of the player's position, so the
		// cursor follows the animated body.
		if (this.player_control.isRootMotion) {
            this.transCursor.position = MathHelper.setY(this.player_control.trans_RootBone.position, 0.04f);
        } else {
            this.setTransCursor_Control();
		}
        
	
		
        if (this.isOffense) {
			
			//游标
			transCursor.gameObject.active=true;
            transCursor.eulerAngles = this.player_control.getEulerAngles() + new Vector3(270.0F, 0.0F, 0.0F);
            // The star cursor is chosen when the ball holder is the team's star (data_star is
            // one-based, hence - 1) or when the chosen team index is above 29.
            if (this.getPlayer_ControlBall() == this.getPlayer(LoadData.teamDatas[UIChooseTeam.indexInTeamData_User].data_star - 1) ||
                UIChooseTeam.indexInTeamData_User > 29)
                changeCursor(this.transCursor_Star, this.color_cursor_star);
            else
                changeCursor(this.transCursor_Control, this.color_cursor_control);
            
			//传球目标游标
            if (this.getPlayer_ArrowTarget() != null && this.player_control.isControlBall) {
                this.transCursor_Pass.gameObject.active = true;
                this.transCursor_Pass.position = MathHelper.setY(this.getPlayer_ArrowTarget().getPosition(), 0.1f);
                this.transCursor_Pass.renderer.material.color = this.color_cursor_pass_alpha;
            } else {
                this.transCursor_Pass.gameObject.active = false;
            }
		} 
		//防守状态下
		else {
			transCursor.gameObject.active=true;
			// On defense, getPlayer_ControlBall returns player_control, so this tests whether the
			// user's selected defender is the star.
			if (this.getPlayer_ControlBall() == this.getPlayer(LoadData.teamDatas[UIChooseTeam.indexInTeamData_User].data_star - 1) ||
                UIChooseTeam.indexInTeamData_User > 29) {
                changeCursor(this.transCursor_Star, this.color_cursor_star);
                transCursor_Pass.gameObject.active = false;
            } else {
                changeCursor(this.transCursor_Pass, this.color_cursor_pass);
            }

	
			// The steal label is used when the opponent holds the ball still and the squared
			// distance is below 2 (about 1.41 units). onClickShoot repeats this test and also
			// requires the playing court state.
			if(Instance<Ball>.instance.isInState(BallState_Dribble_Stay.getInstance())&&
				this.player_control.getParaTeam().IsAnyOneControlBall()&&
				MathHelper.getSqrDistance(this.player_control.getPosition(),this.player_control.getParaTeam().getPlayer_ControlBall().getPosition())<2f)
			{
				spriteShoot.spriteName = "sprite_game_steal";
				spriteShoot.MakePixelPerfect();
				
				if(TutorialController.preTutorialType==TutorialType.Game_Steal)
				{
					// In the steal tutorial, nothing happens until the player is running near the
					// holder. Then he is stopped, every input but the shoot button is locked, and
					// the circle hint is destroyed and cleared.
					if(!this.player_control.isInState(PlayerStateBehavior_Run.getInstance()))
						return;
					
					player_control.do_idle();
					
					Instance<UIGame>.instance.isLockPauseBtn=true;
					Instance<UIGame>.instance.isLockPassBtn=true;
					Instance<UIGame>.instance.isLockShootBtn=false;
					Instance<UIGame>.instance.isLockJoystick=true;
					
					Instance<UIGame>.instance.joystick.resetToCenterPos();
					Instance<UIGame>.instance.showTutorialHandClickShoot();
					Instance<UIGame>.instance.showTutorialLabel("Tap steal button to steal the ball");
					if(Instance<Court>.instance.ojTutorialCircleTip!=null)
					{
						Instance<Court>.instance.ojTutorialCircleTip.SetActiveRecursively(false);
						GameObject.Destroy(Instance<Court>.instance.ojTutorialCircleTip);
					}
					Instance<Court>.instance.ojTutorialCircleTip=null;
				}
				
			}else
			{
				spriteShoot.spriteName = "sprite_game_block";
				
				// When the court is in a free throw fouled by the COMPUTER team, the button shows
				// shoot instead of block.
				if(Instance<Court>.instance.isInState(CourtStateFreeThrow.getInstance())&&Instance<Court>.instance.foulTeamType==TeamType.COMPUTER)
				{
					spriteShoot.spriteName = "sprite_game_shoot";
				}
				spriteShoot.MakePixelPerfect();
			}
		}

	}
	
	public void setTransCursor_Control()
	{
        transCursor.position = MathHelper.setY(player_control.getPosition(),0.04f);		
	}
	
	
	/// <summary>
	/// Returns without re-tinting if trans is already current. Otherwise it hides the old cursor
	/// and places the new one at the old cursor's position, so the swap does not jump.
	/// </summary>
	void changeCursor(Transform trans,Color color)
	{
		if (transCursor != null && transCursor == trans)
			return;
		if (transCursor != null) {
			transCursor.gameObject.SetActiveRecursively(false);
			trans.position=transCursor.position;
		}
		
		transCursor = trans;
		
		transCursor.gameObject.SetActiveRecursively(true);
		transCursor.renderer.material.color = color;
	}
	
	#region custom event
	public void onDragStart()
	{
	
	}

	
	/// <summary>
	/// Joystick handler. It does nothing while the joystick is locked or nobody is controlled.
	/// </summary>
	public void onDragging (float speed,Vector3 direction)	
	{
	
		//控制摇杆
		if (Instance<UIGame>.instance.isLockJoystick)
			return;


		if (this.player_control == null)
			return;

		
		
		if (isOffense == true && player_control.isControlBall == true) {
			if(!isUpDownUping)
			player_control.do_dribble_run ();
		}
		
		else
			player_control.do_run ();
		
	
		// The position is saved before moving, so the move can be undone if it runs into an
		// opponent.
		Vector3 playerPosBackup =player_control.getPosition();
		if(!isUpDownUping) GameHelper.MoveTo (player_control, player_control.getPosition () + direction, player_control.getMoveSpeed (), true);

		// If the closest player on paraPlayer's team is in front, the move is reverted and
		// dribblerun_is_charging is set. On offense, a defending paraPlayer also backs off.
		if(player_control.paraPlayer!=null&&DSS.IsSomeOneFront(player_control.transform,player_control.paraPlayer.team.getPlayer_ClosestToTarget(player_control.getPosition()).getPosition()))
		{
			if(isOffense&&player_control.paraPlayer.isInState(PlayerStateBehavior_Defense.getInstance()))
			{
				player_control.paraPlayer.do_defense_back();
			}
			player_control.dribblerun_is_charging=true;
			player_control.setPosition(playerPosBackup);
		}else
		{
			if(player_control.paraPlayer!=null)
			player_control.dribblerun_is_charging=false;		
		}

		
		// Each drag lets the tutorial check the Game_Pass step.
		Instance<Court>.instance.tutorial.do_tutorial(TutorialType.Game_Pass);
	}

	
	public void onDragEnd()
	{
			// The early returns leave isUpDownUping unchanged, so the flag stays set while the
			// joystick is locked.
			if (
				Instance<UIGame>.instance.isLockJoystick)
				
				return;

		if (this.player_control == null)
			return;

		if(isOffense==true&&player_control.isControlBall==true)
		{
			if(!isUpDownUping)
			player_control.do_dribble_stay();
		}else if(!player_control.isInState(PlayerStateBehavior_Shoot.getInstance()))
		{
			player_control.do_idle();
		}
		
		isUpDownUping=false;

	}

	public void onClickShoot()
	{
	
		//处理射球/拦截
		
		if(isOffense==true)
		{
			// On offense, the button does nothing unless the controlled player holds the ball.
			if(player_control.isControlBall==true)
			{
				player_control.do_shoot();
			}
		}else
		{
			//如果是罚球，且我方投篮
			if(Instance<Court>.instance.isInState(CourtStateFreeThrow.getInstance()))
			{
				if(Instance<Court>.instance.count_FreeThrow!=0&&Instance<Ball>.instance.isInState(BallState_Dribble_Stay.getInstance()))
					player_control.do_freethrow();
			}else if(!Instance<Ball>.instance.isJumpBalled)
			{
				player_control.do_jumpball();
			}else if(player_control.IsCanBlock())
			{
				player_control.do_block();
			}else if (Instance<Ball>.instance.isInState (BallState_Rebound.getInstance ()) || Instance<Ball>.instance.isInState (BallState_ReboundInHand.getInstance ()))
			{
				player_control.do_rebound();
			}else if(Instance<Ball>.instance.isInState(BallState_Dribble_Stay.getInstance())&&
				player_control.getParaTeam().IsAnyOneControlBall()&&
			    MathHelper.getSqrDistance(player_control.getPosition(),player_control.getParaTeam().getPlayer_ControlBall().getPosition())<2f&&
				Instance<Court>.instance.isInState(CourtStatePlaying.getInstance()))
			{
				player_control.do_steal();
			}else
			{
				player_control.do_jump();
			}
		}
		
	}

	public void onClickPass()
	{
		//处理传球/切换
		
		if(isOffense==true)
		{
			if(player_control.isControlBall==true)
			{
				player_control.do_pass();
			}
		}else{


			Player playerPrevious=player_control;
			
			// On defense, the pass button switches the user to another defender. The previous
			// player goes back to AI defense with a zeroed think delay, or during a free throw the
			// new player takes free-throw defense.
			setPlayer_ControlBall(getPlayer_Switch());		
			player_control.do_idle();
			
			if(Instance<Court>.instance.isInState(CourtStateFreeThrow.getInstance()))
			{
				player_control.AI.do_defense_freethrow();
			}else
			{
				playerPrevious.AI.time_Stop = 0;
				playerPrevious.AI.do_defense_defense ();
			}
		}
		
	}
	
	public void onUpDownUp()
	{
		// Ignored while a move is already in progress. It starts only on offense with the ball.
		if (isUpDownUping)
			return;
		if(isOffense==true&&player_control.isControlBall==true)
		{			
			isUpDownUping=true;
			player_control.do_updownup();
		}
	}
	#endregion

	public override Player getPlayer_ControlBall ()
	{
		// Returns the user-controlled player, even when that player does not hold the ball.
		return this.player_control;
	}
	
	public void setPlayer_ControlBall (Player player)
	{
		// The previous player's ojShadow is re-shown and the new player's is hidden. Passing null
		// only restores the old shadow.
		if (this.player_control != null && this.player_control.ojShadow != null)
			this.player_control.ojShadow.SetActiveRecursively(true);
			
		this.player_control = player;
		if (this.player_control != null && this.player_control.ojShadow != null)
			this.player_control.ojShadow.SetActiveRecursively(false);
	}
	
	public override Player getPlayer_HelpDefense ()
	{
        // Stops AI logic from picking the user's player as help defender; the nearest teammate is
        // used instead.
        if (base.getPlayer_HelpDefense() == getPlayer_ControlBall())
			return getPlayer_ClosestTeammate(getPlayer_ControlBall());
		return base.getPlayer_HelpDefense();
	}
	
	#region implemented abstract members of Team
	
	public override void OnJumpBall ()
	{
		base.OnJumpBall ();
		
		// The user takes playerC, the other players run their own jump-ball setup, and the
		// controlled player idles facing the camera.
		setPlayer_ControlBall (playerC);
		
		spriteShoot.spriteName = "sprite_game_block";
		spritePass.spriteName = "sprite_game_switch";
		
		spriteShoot.MakePixelPerfect ();
		spritePass.MakePixelPerfect ();
		
		for (int i=0; i<Team.PlayerCount; i++) 
		{
			if (getPlayer(i) != player_control)
				getPlayer(i).OnJumpBall ();
		}

		player_control.do_idle();
		player_control.LookAt(MathHelper.setY(Instance<CameraController>.instance.getCameraPos(),0));
	
	}
	
	public override void OnBaseLine (Vector3 targetPos)
	{
		base.OnBaseLine (targetPos);
		// These are the same baseline roles as on the computer team, but the substitutes replace
		// the user-controlled player rather than a tumbling one.
		Player playerAcceptBaseLine=getPlayer(PlayerType.POINTGUARD);
		if(playerAcceptBaseLine==player_control)
			playerAcceptBaseLine=getPlayer(PlayerType.SHOOTINGGUARD);
			
		Player playerBaseLine=getPlayer(PlayerType.CENTER);
		if(playerBaseLine==player_control)
			playerBaseLine=getPlayer(PlayerType.POWERFORWARD);
		
		playerBaseLine.AI.do_baseline(targetPos);
		playerAcceptBaseLine.acceptbasslineball_targetPos=getAcceptBaseLineBallPos(targetPos);
		playerAcceptBaseLine.AI.do_acceptbaselineball();
	
		for (int i=0; i<Team.PlayerCount; i++) {
			if (getPlayer(i) != playerAcceptBaseLine && getPlayer(i) != playerBaseLine)
	        {
	            if (getPlayer(i) != player_control)
	            {
					getPlayer(i).AI.do_offense_findpos();
				}
	            else
	            {
	                // The controlled player, when not in a baseline role, idles unless he is
	                // tumbling.
	                if (player_control.isInState(PlayerStateBehavior_Tumble.getInstance()))
	                    continue;
	                else
	                {
	                    getPlayer(i).do_idle();
	                }
	            }
				
			}
		}
		

		
		spriteShoot.spriteName="sprite_game_shoot";
		spritePass.spriteName="sprite_game_pass";
		spriteShoot.MakePixelPerfect ();
		spritePass.MakePixelPerfect ();

	}
	
	public override void OnParaBaseLine ()
	{
		base.OnParaBaseLine ();
		spriteShoot.spriteName="sprite_game_block";
		spritePass.spriteName="sprite_game_switch";

		spriteShoot.MakePixelPerfect ();
		spritePass.MakePixelPerfect ();

		for (int i=0; i<Team.PlayerCount; i++) {
			if (getPlayer(i) != player_control) {
				getPlayer(i).AI.time_Stop = 0;
				getPlayer (i).AI.do_defense_defense ();
			}
		}
	}
	
	public override void OnParaBallIn ()
	{
		base.OnParaBallIn ();
		for (int i=0; i<Team.PlayerCount; i++) {
			if (getPlayer(i) != player_control) {
				getPlayer (i).AI.do_idle ();
			}
		}
	}
	
	public override void OnBallIn ()
	{
		base.OnBallIn ();
		for (int i=0; i<Team.PlayerCount; i++) {
			if (getPlayer(i) != player_control)
				getPlayer (i).AI.do_defense_defense ();
		}
	}		
	
	public override void OnGetBall (Player player)
	{
		base.OnGetBall (player);
		
		spriteShoot.spriteName="sprite_game_shoot";
		spritePass.spriteName="sprite_game_pass";
		
		spriteShoot.MakePixelPerfect ();
		spritePass.MakePixelPerfect ();
		
		setPlayer_ControlBall (player);
		player_control.do_dribble_stay ();
	}

	public override void setIsOffense (bool _isOffense)
	{
		base.setIsOffense (_isOffense);
		// Only the offense labels are set here. Defense labels are applied by the OnPara handlers.
		if (_isOffense) {
			spriteShoot.spriteName="sprite_game_shoot";
			spritePass.spriteName="sprite_game_pass";
			spriteShoot.MakePixelPerfect ();
			spritePass.MakePixelPerfect ();
		}
	}
	
	public override void OnParaGetBall ()
	{
		base.OnParaGetBall ();
		spriteShoot.spriteName="sprite_game_block";
		spritePass.spriteName="sprite_game_switch";
		
		spriteShoot.MakePixelPerfect ();
		spritePass.MakePixelPerfect ();
		
		// The controlled player switches to defense directly. The others are handed to AI defense
		// with their think delay cleared.
		player_control.do_defense();
		for (int i=0; i<Team.PlayerCount; i++) {
			if (getPlayer(i) != player_control) {
				getPlayer(i).AI.time_Stop = 0;
				getPlayer (i).AI.do_defense_defense ();
			}
		}
	}
	
	public override void OnShoot (Player player)
	{
		base.OnShoot (player);
		
        Vector3 basketPos = Global.posBallIn_Right_Ground;
        if (this.offenseDirection == OffenseDirection.LEFT)
            basketPos = Global.posBallIn_Left_Ground;
        // Rebounder choice: the player closest to the attacked basket. If that is the user's
        // player, the shooter's closest teammate rebounds instead.
        Player playerRebound = getPlayer_ClosestToTarget(basketPos);
        if (playerRebound != player_control)
        {
		    playerRebound.AI.do_offense_grabrebound ();
		} else {
			getPlayer_ClosestTeammate(player).AI.do_offense_grabrebound();
		}
		
		Player playerDefense = getPlayer_ClosestToTarget(offenseDirection == OffenseDirection.RIGHT ? Global.posBallIn_Left_Ground : Global.posBallIn_Right_Ground);
		if (playerDefense != player_control) {
            playerDefense.AI.time_Stop = 0;
            playerDefense.AI.do_defense_defense();
		}
	}

	public override void OnParaShoot ()
	{
		base.OnParaShoot ();
        bool isBlocked = false;
		PlayerType blockerType = PlayerType.CENTER;
		//防守的时候助攻封盖
        for (int i = 0; i < Team.PlayerCount; i++)
        {
            // This follows the computer team's block and rebound logic, but player_control is
            // never given an AI order. The user's closest teammate fills a rebound slot the user
            // would otherwise take.
            if (getPlayer(i) != player_control && getPlayer(i).IsCanBlock()) {
				getPlayer(i).AI.do_defense_block ();
                isBlocked = true;
				blockerType=getPlayer(i).playerType;
				break;
			}			
		}
		
		
		//第一协防员 和 助理协防员抢篮板
        Vector3 basketPos = offenseDirection == OffenseDirection.LEFT ? Global.posBallIn_Right_Ground : Global.posBallIn_Left_Ground;
        if (!isBlocked) {
			Player playerFirstRebound = getPlayer_ClosestToTarget (basketPos);
			if(playerFirstRebound!=player_control)
			{
				playerFirstRebound.AI.do_defense_grabrebound ();			
				Player playerSecondRebound = getPlayer_ClosestTeammate (playerFirstRebound);
				if(playerSecondRebound!=player_control)
				{
				playerSecondRebound.AI.do_defense_grabrebound ();
				}
				 else
				{
					getPlayer_ClosestTeammate(player_control).AI.do_defense_grabrebound();
				}
			}
			else
			{
			getPlayer_ClosestTeammate(player_control).AI.do_defense_grabrebound();
			}
			
		} else {
			Player playerFirstRebound = getPlayer_ClosestToTarget (basketPos);
			if(playerFirstRebound.playerType != blockerType && playerFirstRebound != player_control)
				playerFirstRebound.AI.do_defense_grabrebound();
			Player playerSecondRebound = getPlayer_ClosestTeammate (playerFirstRebound);
			if(playerSecondRebound!=player_control)
			   playerSecondRebound.AI.do_defense_grabrebound ();
		}
	
	}
	
	public override void OnFreeThrow ()
	{
		base.OnFreeThrow ();
		// During free throws, the whole team, including the controlled player, runs on AI.
		setIsAllAI(true);
	}
	
	public override void OnParaFreeThrow ()
	{
		base.OnParaFreeThrow ();
		setIsAllAI(true);
	}
	
	public override Player getPlayer_CatchPass (Player playerPass)
	{
		// The teammate under the pass-target marker is preferred over the base choice.
		if(this.getPlayer_ArrowTarget () != null)
			return this.getPlayer_ArrowTarget();
		return base.getPlayer_CatchPass(playerPass);
	}
	
	Player getPlayer_Switch ()
	{
		if(Instance<Court>.instance.isInState(CourtStateFreeThrow.getInstance()))
		{
			// During a free throw, control cycles by playerType ordinal plus one, and the last
			// type wraps to 0.
			return getPlayer(((int)player_control.playerType+1)%Team.PlayerCount);
		}else
		{
			
			Player playerTarget =player_control;
			
			float minLength=float.PositiveInfinity;
			// Otherwise the candidate is the player closest to the ball among those beyond it
			// along z (greater z for RIGHT, smaller for LEFT). The controlled player can be among
			// the candidates.
			if(this.offenseDirection==OffenseDirection.RIGHT)
			{
				for(int i=0;i<Team.PlayerCount;i++)
				{
					if(this.getPlayer(i).getPosition().z>Instance<Ball>.instance.getPosition().z)
					{
						float sqrDistance=MathHelper.getSqrDistance(this.getPlayer(i).getPosition(),Instance<Ball>.instance.getPosition());
						if(sqrDistance<minLength)
						{
							playerTarget=this.getPlayer(i);
							minLength=sqrDistance;
						}
					}
						
				}
			}else
			{
				for(int i=0;i<Team.PlayerCount;i++)
				{
					if(this.getPlayer(i).getPosition().z<Instance<Ball>.instance.getPosition().z)
					{
						float sqrDistance=MathHelper.getSqrDistance(this.getPlayer(i).getPosition(),Instance<Ball>.instance.getPosition());
						if(sqrDistance<minLength)
						{
							playerTarget=this.getPlayer(i);
							minLength=sqrDistance;
						}
					}
						
				}
			}
			
			// If no other player qualifies, the player closest to the ball is tried, then the
			// controlled player's closest teammate.
			if(playerTarget==player_control)
			{
				playerTarget=getPlayer_ClosestToTarget(Instance<Ball>.instance.getPosition());
			
				if(playerTarget==player_control)
					playerTarget=getPlayer_ClosestTeammate(player_control);			
				
			}
			
			return playerTarget;
				
		}
		
	}
	
	/// <summary>
	/// Returns the first teammate in index order inside a 50° cone ahead of the controlled player,
	/// not necessarily the nearest; it returns null if none is in the cone.
	/// </summary>
	Player getPlayer_ArrowTarget ()
	{
		for(int i=0;i<Team.PlayerCount;i++)
		{
			if(this.getPlayer(i)!=player_control)
			{
				Vector3 direction =this.getPlayer(i).getPosition()-player_control.getPosition();
				if(Vector3.Angle(direction,player_control.transform.forward)<50f&&Vector3.Angle(direction,player_control.transform.forward)>-50f)
				{
					return this.getPlayer(i);
				}
			}
				
		}
		return null;
	}
		
	#endregion
}
