/*
 * Handles every shot attempt. On entry it counts the attempt for the shooting side and chooses
 * jump shot, layup or dunk from what DSS allows, team percentages and fast-break status. It then
 * picks an animation and a target squared distance and starts the ball's shot. Each physics step
 * during a layup or dunk, it slides the shooter relative to the ground point under the basket,
 * moves dunkers up or down, and pushes a player in the way toward the basket. Exit moves the
 * player onto the root bone, clears the shot flags and mirroring, and restores control locks.
 * Flags and distances shared between the phases live on the Player.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerStateBehavior_Shoot : AbstractPlayerStateBehavior
{
	public static PlayerStateBehavior_Shoot instance;

	private PlayerStateBehavior_Shoot ()
	{
	}

	public static PlayerStateBehavior_Shoot getInstance ()
	{
		if (instance == null) {
			instance = new PlayerStateBehavior_Shoot ();
		}
		return instance;
	}

	public override void enter (Player owner)
	{
		base.enter (owner);

		// These are cleared first because the animation helpers set them, and the code after the
		// branch reads them for root motion and OnShoot.
		owner.shoot_is_dunk = false;
		owner.shoot_is_layup = false;

		if (owner.teamType == TeamType.USER) {
			Instance<Court>.instance.count_PauseData_User [(int)PauseDataType.SHOOTATTEMPTS]++;
		} else {
			Instance<Court>.instance.count_PauseData_Com [(int)PauseDataType.SHOOTATTEMPTS]++;
		}

		// The two DSS checks give four cases. Each roll n lies in [0,100) and is compared with the
		// team percentages for that case.
		if (!DSS.IsCanDunk (owner) && !DSS.IsCanLayUp (owner)) {//只能投篮
			playAnimation_Shoot (owner);
		} else if (!DSS.IsCanDunk (owner) && DSS.IsCanLayUp (owner)) {//可以投篮，也可以上篮
			var n = Random.Range (0f, 100f);
			// A user fast break skips the roll and always takes the layup here, or the dunk in the
			// cases below.
			if (owner.IsFastBreak () && owner.teamType == TeamType.USER) {
				checkIsMirror (owner, false);
				playAnimation_Layup (owner);//快攻的时候大力出奇迹
			} else if (n < owner.team.percent_shootlayup_shoot) {
				playAnimation_Shoot (owner);
			} else {
				checkIsMirror (owner, false);
				playAnimation_Layup (owner);
			}
		} else if (DSS.IsCanDunk (owner) && !DSS.IsCanLayUp (owner)) {//只能扣篮
			var n = Random.Range (0f, 100f);
			if (owner.IsFastBreak () && owner.teamType == TeamType.USER) {
				checkIsMirror (owner, true);//因为扣篮有跟比赛里最相似的手在上边,所以必须要检测手的位置
				playAnimation_Dunk (owner);//快攻的时候大力出奇迹
			} else if (n < owner.team.percent_shootdunk_shoot) {
				playAnimation_Shoot (owner);
			} else {
				checkIsMirror (owner, true);//因为扣篮有跟比赛里最相似的手在上边,所以必须要检测手的位置
				playAnimation_Dunk (owner);
			}
		} else if (DSS.IsCanDunk (owner) && DSS.IsCanLayUp (owner)) {//可以扣篮，也可以上篮
			var n = Random.Range (0f, 100f);
			if (owner.IsFastBreak () && owner.teamType == TeamType.USER) {
				checkIsMirror (owner, true);//因为扣篮有跟比赛里最相似的手在上边,所以必须要检测手的位置
				playAnimation_Dunk (owner);//快攻的时候大力出奇迹
			} else if (n < owner.team.percent_shootdunklayup_shoot) {
				playAnimation_Shoot (owner);
			} else if (n >= owner.team.percent_shootdunklayup_shoot && n < owner.team.percent_shootdunklayup_layup) {
				checkIsMirror (owner, false);
				playAnimation_Layup (owner);
			} else {
				checkIsMirror (owner, true);//因为扣篮有跟比赛里最相似的手在上边,所以必须要检测手的位置
				playAnimation_Dunk (owner);
			}
		} else {
			LogUtils.Error ("not find shoot way");
		}

		// Faces the attacked basket before root motion starts, so forward-based movement in
		// fixedUpdate heads at the hoop.
		owner.LookAt (owner.getOffenseBasketPos ());
		// Layups and dunks turn on root motion. Computer players also start the rootMotionCom
		// coroutine, which exit stops by the same name.
		if (owner.shoot_is_layup || owner.shoot_is_dunk) {
			owner.isRootMotion = true;
			if(owner.teamType == TeamType.COMPUTER){
				owner.StartCoroutine ("rootMotionCom");
			}

		}
		owner.getBallInHand ();
		// The ball receives the dunk and layup flags and the free-throw court state, so the flags
		// must already be set by the animation helpers.
		Instance<Ball>.instance.OnShoot (owner, owner.shoot_is_dunk, owner.shoot_is_layup,Instance<Court>.instance.isInState(CourtStateFreeThrow.getInstance()));

		// The user shooter keeps pause but loses pass, shoot and joystick until exit.
		if (owner.teamType == TeamType.USER) {
			Instance<UIGame>.instance.isLockPauseBtn = false;
			Instance<UIGame>.instance.isLockPassBtn = true;
			Instance<UIGame>.instance.isLockShootBtn = true;
			Instance<UIGame>.instance.isLockJoystick = true;
		}
		// Tutorial layup and shoot steps lock every control, pause included, overriding the user
		// locks just above.
		if(TutorialController.preTutorialType == TutorialType.Game_LayUp || TutorialController.preTutorialType == TutorialType.Game_Shoot){			
			Instance<UIGame>.instance.isLockPauseBtn = true;
			Instance<UIGame>.instance.isLockPassBtn = true;
			Instance<UIGame>.instance.isLockShootBtn = true;
			Instance<UIGame>.instance.isLockJoystick = true;
		}
	}

	public override void fixedUpdate (Player owner)
	{
		base.fixedUpdate (owner);
		// Once the animation ends the player returns to idle; until then, only layups and dunks
		// are moved.
		if (!owner.IsPlayingAnimation ()) {
			owner.do_idle ();
		} else {
			//扣篮或上篮过程中，移动皮肤
			//沿着朝向撞向目标
			if (owner.shoot_is_dunk || owner.shoot_is_layup) {	
				// A dunker steps along its facing at half normal speed while still farther than
				// shoot_target_sqr_distance from the ground point for its offense side.
				if (owner.shoot_is_dunk) {
					if (MathHelper.getSqrDistance (owner.getPosition (), owner.getOffenseDirection () == OffenseDirection.RIGHT ? Global.posBallIn_Right_Ground : Global.posBallIn_Left_Ground) > owner.shoot_target_sqr_distance) {
						GameHelper.MoveTo (owner, owner.myTransform.forward + owner.getPosition () , Global.NormalMoveSpeed_Player * 0.5f);
					}
				} else if (owner.shoot_is_layup) {
					// A far layup, decided when the animation was chosen, advances at a third of
					// normal speed until it reaches the target distance. A close layup backs away
					// at a quarter speed while nearer than that distance. Both therefore approach
					// the same squared radius.
					if (owner.shoot_layup_is_far) {
						if (MathHelper.getSqrDistance (owner.getPosition (), owner.getOffenseDirection () == OffenseDirection.RIGHT ? Global.posBallIn_Right_Ground : Global.posBallIn_Left_Ground) > owner.shoot_target_sqr_distance) {
							GameHelper.MoveTo (owner, owner.myTransform.forward + owner.getPosition () , Global.NormalMoveSpeed_Player * 0.333f);
						}
					} else {
						//近距离上篮直接倒退一段
						if (MathHelper.getSqrDistance (owner.getPosition (), owner.getOffenseDirection () == OffenseDirection.RIGHT ? Global.posBallIn_Right_Ground : Global.posBallIn_Left_Ground) < owner.shoot_target_sqr_distance) {
							GameHelper.MoveTo (owner, -owner.myTransform.forward + owner.getPosition () , Global.NormalMoveSpeed_Player * 0.25f ,false);
						}
					}
				}
			}
		}
			
		//上下浮动,模拟上篮轨迹
		if (owner.shoot_is_dunk) {
			// Dunkers shift by 0.02 per step. A big player sinks toward -HeightOffset_Big while
			// the ball is in its shoot state. Otherwise it rises toward +HeightOffset_Big while
			// the right hand is more than 0.2 below posBallIn_Left_Basketry.y. A small player does
			// the reverse: it rises during the ball's shoot state and otherwise sinks while the
			// hand is still below that height.
			if (owner.heightType == HeightType.BIG) {

				if (Instance<Ball>.instance.isInState (BallState_Shoot.getInstance ())) {
					if(owner.myTransform.position.y > -Global.HeightOffset_Big)
						owner.myTransform.position = MathHelper.setOffsetY(owner.getPosition(),-0.02f);
				} else {
					if(owner.myTransform.position.y < Global.HeightOffset_Big){
						if(owner.trans_RightHand.position.y < Global.posBallIn_Left_Basketry.y - 0.2f){
							owner.myTransform.position = MathHelper.setOffsetY(owner.getPosition(),.02f);
						}
					}
				}
			} else if (owner.heightType == HeightType.SMALL) {
				if (Instance<Ball>.instance.isInState (BallState_Shoot.getInstance ())) {
					if(owner.myTransform.position.y < Global.HeightOffset_Small)
						owner.myTransform.position = MathHelper.setOffsetY(owner.getPosition(), .02f);							
				} else {
					//还没过篮筐位置
					if(owner.myTransform.position.y > -Global.HeightOffset_Small){
						if(owner.trans_RightHand.position.y < Global.posBallIn_Left_Basketry.y - 0.2f){
							owner.myTransform.position = MathHelper.setOffsetY(owner.getPosition(), -0.02f);							
						}
					}
				}
			}
		}

		// With root motion on, a ray of length 0.9 is cast at height 1 from the root bone toward
		// the attacked basket. A Player on the hit collider's parent is pushed toward that basket
		// at normal speed.
		if(owner.isRootMotion){
			RaycastHit hitInfo;
			if(Physics.Raycast(MathHelper.setY(owner.trans_RootBone.position,1.0f),MathHelper.setY(owner.getOffenseBasketPos(),1.0f) - MathHelper.setY(owner.trans_RootBone.position,1.0f),out hitInfo,0.9f)){
				var player = hitInfo.transform.parent.GetComponent<Player>();
				if(player != null){
					GameHelper.MoveTo(player,owner.getOffenseBasketPos(),Global.NormalMoveSpeed_Player,false);
				}
			}

		}
	}

	public override void exit (Player owner)
	{
		base.exit (owner);
		owner.isRootMotion = false;
		if (owner.teamType == TeamType.COMPUTER) {
			// Stops the coroutine started in enter and recentres the computer player's shadow.
			owner.StopCoroutine ("rootMotionCom");
			//纠正阴影位置
			if(owner.ojShadow != null)
				owner.ojShadow.transform.localPosition = Vector3.zero;
		}

		// The root bone position flattened to y = 0 becomes the player's position. This keeps the
		// horizontal travel from root motion and drops the height offset from the dunk movement.
		// The player then faces the ground point for its offense direction.
		owner.setPosition (MathHelper.setY (owner.trans_RootBone.position , 0f));
		owner.LookAt ((owner.getOffenseDirection () == OffenseDirection.LEFT) ? Global.posBallIn_Left_Ground : Global.posBallIn_Right_Ground);

		// Undoes any mirroring set by checkIsMirror or playAnimation_Shoot.
		owner.setNormalAnimation ();

		//特殊动作中重置标记
		owner.shoot_is_dunk = false;
		owner.shoot_is_layup = false;

		// Controls are unlocked for the user unless a free throw is in progress. Tutorial layup
		// and shoot steps then lock everything again.
		if (owner.teamType == TeamType.USER   && !Instance<Court>.instance.isInState(CourtStateFreeThrow.getInstance()) ) {
			Instance<UIGame>.instance.isLockPauseBtn = false;
			Instance<UIGame>.instance.isLockPassBtn = false;
			Instance<UIGame>.instance.isLockShootBtn = false;
			Instance<UIGame>.instance.isLockJoystick = false;
		}
		if(TutorialController.preTutorialType == TutorialType.Game_LayUp || TutorialController.preTutorialType == TutorialType.Game_Shoot){			
			Instance<UIGame>.instance.isLockPauseBtn = true;
			Instance<UIGame>.instance.isLockPassBtn = true;
			Instance<UIGame>.instance.isLockShootBtn = true;
			Instance<UIGame>.instance.isLockJoystick = true;
		}
	}

	/// <summary>
	/// This only ever turns mirroring on; exit restores the normal animation. Dunks mirror on the
	/// positive-x half when attacking left, or the negative-x half when attacking right. Layups
	/// mirror half the time.
	/// </summary>
	private void checkIsMirror (Player owner, bool isDunk)
	{
		//不同突破方向对应不同手效果,所以要转换动画
		//扣篮：按进攻方向和所在半边选择正常或镜像动画
		//上篮：随机选择正常或镜像动画
		if (isDunk) {
			if ((owner.getOffenseDirection () == OffenseDirection.LEFT && owner.getPosition ().x > 0 ) || (owner.getOffenseDirection () == OffenseDirection.RIGHT && owner.getPosition ().x < 0)) {
				owner.setMirrorAnimation ();
			}
		} else {
			if (Random.Range (0, 100f) < 50) {
				owner.setMirrorAnimation ();
			}
		}
	}
	private void playAnimation_Shoot(Player owner){
		// The squared distance to the ground point is compared with 1.21, which is 1.1 units.
		var sqrDistance = Vector3.SqrMagnitude ((owner.getOffenseDirection () == OffenseDirection.RIGHT ? Global.posBallIn_Right_Ground : Global.posBallIn_Left_Ground) - owner.getPosition ());
		if (sqrDistance <= 1.21f) { //小于1.1
			//非常靠近的时候才有概率播放背身投篮
			if(MathHelper.isInPercent (owner.team.percent_shoot_close)){
				if ((owner.getOffenseDirection () == OffenseDirection.LEFT && owner.getPosition ().x < 0 ) || (owner.getOffenseDirection () == OffenseDirection.RIGHT && owner.getPosition ().x > 0)) {
					owner.setMirrorAnimation ();
				}
				owner.playAnimation (AnimationName.player_shoot_close, 1f, 0.5f);
			}else{
				owner.playAnimation (AnimationName.player_shoot_early, 1f, 0.5f);
			}
		} else {
			owner.playAnimation (AnimationName.player_shoot_early, 1f, 0.5f);
		}
	}

	private void playAnimation_Dunk(Player owner){
		//找出当前位置合适的所有动作
		var list = new List<DunkType>();
		// Candidates are DunkType values 0 through 7 that fit the player's current area and that
		// the player owns. One is then chosen with equal odds.
		for(int i = 0 ; i < 8 ; i++){
			if(DSS.IsInDunkArea(owner , (DunkType)i) && owner.isHaveDunkType((DunkType)i)){
				list.Add((DunkType)i);
			}
		}
		
		// Each case sets shoot_target_sqr_distance, the squared distance from the ground point
		// that fixedUpdate moves the dunker toward.
		var type = list[Random.Range(0,list.Count)];
		switch(type){
		case DunkType.NORMAL:
			owner.playAnimation (AnimationName.player_shoot_dunk, 0.8f, 0.5f);
			owner.shoot_target_sqr_distance = 2.975625f;
			break;
		case DunkType.TWOHAND:
			owner.playAnimation (AnimationName.player_shoot_dunk_close_twohand, 0.8f, 0.5f);
			owner.shoot_target_sqr_distance = 1.265625f;
			break;
		case DunkType.ONEHAND:
			owner.playAnimation (AnimationName.player_shoot_dunk_close_onehand, 0.8f, 0.5f);
			owner.shoot_target_sqr_distance = 1.21f;
			break;
		case DunkType.CROSSLEG:
			owner.playAnimation (AnimationName.player_shoot_dunk_crossleg, 0.8f, 0.5f);
			owner.shoot_target_sqr_distance = 15.210001f;
			break;
		case DunkType.TURNAROUND:
			owner.playAnimation (AnimationName.player_shoot_dunk_turnaround, 0.8f, 0.5f);
			owner.shoot_target_sqr_distance = 11.730624f;
			break;
		case DunkType.BACK:
			owner.playAnimation (AnimationName.player_shoot_dunk_back, 0.8f, 0.5f);
			owner.shoot_target_sqr_distance = 22.325624f;
			break;
		case DunkType.CROSSLEG2:
			owner.playAnimation (AnimationName.player_shoot_dunk_crossleg2, 0.8f, 0.5f);
			owner.shoot_target_sqr_distance = 15.405624f;
			break;
		case DunkType.ONEHAND_FAR:
			owner.playAnimation(AnimationName.player_shoot_dunk_far_onehand,0.8f,0.5f);
			owner.shoot_target_sqr_distance = 11.055625f;
			break;
		}
		// Set after the switch; enter and OnShoot read it afterwards.
		owner.shoot_is_dunk = true;
	}
	private void playAnimation_Layup(Player owner){
		
		//找出当前位置合适的所有动作
		var list = new List<LayupType>();
		// Candidates are LayupType values 0 through 4 that fit the current area and that the
		// player owns. One is chosen with equal odds, and the case sets the target squared
		// distance.
		for(int i = 0 ; i < 5 ; i++){
			if(DSS.IsInLayupArea(owner , (LayupType)i) && owner.isHaveLayupType((LayupType)i)){
				list.Add((LayupType)i);
			}
		}
		var type = list[Random.Range(0,list.Count)];
		switch(type){
		case LayupType.NORMAL:
			owner.playAnimation (AnimationName.player_shoot_layup, 0.8f, 0.5f);
			owner.shoot_target_sqr_distance = 24.01f;
			break;
		case LayupType.BACK:
			owner.playAnimation (AnimationName.player_shoot_layup_back, 0.8f, 0.5f);
			owner.shoot_target_sqr_distance = 16.0f;
			break;
		case LayupType.EUROSTEP:
			owner.playAnimation (AnimationName.player_shoot_layup_eurostep, 0.8f, 0.5f);
			owner.shoot_target_sqr_distance = 9.0f;
			break;
		case LayupType.TURNAROUND:
			owner.playAnimation (AnimationName.player_shoot_layup_turnaround, 0.8f, 0.5f);
			owner.shoot_target_sqr_distance = 16.0f;
			break;
		case LayupType.THROW:
			owner.playAnimation (AnimationName.player_shoot_layup_throw, 0.8f, 0.5f);
			owner.shoot_target_sqr_distance = 30.25f;
			break;
		}
		// Decided once, before any movement. For example, at squared distance 36 with target 24.01
		// the layup is far and moves forward; at 16 it is close and backs away.
		owner.shoot_layup_is_far = MathHelper.getSqrDistance(owner.getPosition() , (owner.getOffenseDirection () == OffenseDirection.RIGHT ? Global.posBallIn_Right_Ground : Global.posBallIn_Left_Ground)) > owner.shoot_target_sqr_distance;
		owner.shoot_is_layup = true;
	}
}
