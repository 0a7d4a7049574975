/*
 * Flies a shot from the shooter to a point at the rim, the backboard or a miss spot. Once the ball
 * leaves the hand, a dunk scores at once; any other shot goes through calValues, which rolls the
 * make, picks the target, launches through addForce and pops the percentage label. Later steps
 * apply gravity and count flight time until the ball scores or ends the flight below 2.9. The
 * flight fields sit on the shared singleton, so they describe the latest launch.
 */
using System;
using UnityEngine;

public class BallState_Shoot : AbstractBallState {
	public		static	BallState_Shoot	instance	= null;
	private BallState_Shoot(){
	}
	public static BallState_Shoot getInstance(){
		if(instance == null)
			instance = new BallState_Shoot();
		return instance;
	}
	
	private	Vector3 posTarget;
	private float timeTotal;
	private float timeInAir;
	
	
	public override void enter (Ball owner){
		base.enter( owner);
		
		owner.isInSomeOneHand = true;
		owner.player_make_ball_outside = owner.shoot_player;
		owner.isMeetScoreCondition = false;
		owner.isReachUpSideOfBasketry = false;
		owner.isReachMiddleSideOfBasketry = false;
	}

	public override void exit (Ball owner){
		base.exit( owner);
		owner.isShooting = false;
	}	
	
	public override void fixedUpdate (Ball owner){
		base.fixedUpdate( owner);
		if(owner.isShooting){
			if(owner.isMeetScoreCondition && owner.isWillScore){
				owner.OnBallIn();
				return;
			}
			else if(timeInAir >= timeTotal){
				// Past the computed flight time the shot resolves only once the ball is below 2.9;
				// until then gravity and timing keep running.
				if(owner.getPosition().y < 2.9f){
					owner.isShooting = false;
					if(owner.isMeetScoreCondition && owner.isWillScore){
						owner.OnBallIn();
					}
					else{
						owner.OnBallOut();
					}
					return;
				}
			}
				timeInAir += Time.fixedDeltaTime;
				owner.useGravity();
		}
		else if(!owner.isInSomeOneHand){
			if(owner.isDunk){
				owner.OnBallIn();
				owner.rigidbody.velocity = Vector3.down * 3;
				if(owner.shoot_player.teamType == TeamType.USER)
					Instance<Court>.instance.count_PauseData_User[(int)PauseDataType.SLAMDUNKS]++;
				else
					Instance<Court>.instance.count_PauseData_Com[(int)PauseDataType.SLAMDUNKS]++;
				Instance<AudioController>.instance.play(AudioType.Sound_dunk);
			}
			else{
				calValues(owner);
			}
		}
	}
	
	private void calValues(Ball owner){
		owner.isWillScore = DSS.IsWillScore(
							owner.shoot_player,
							owner.isLayUp,
							owner.isFreeThrow);
		if(owner.isWillScore){
			posTarget = owner.isShootLeft ? 
						MathHelper.setOffsetY(Global.posBallIn_Left_Basketry,-0.1f) :
						MathHelper.setOffsetY(Global.posBallIn_Right_Basketry,-0.1f);
			// Made layups bank off the backboard point 30 percent of the time; every scoring
			// target sits 0.1 below its stored point.
			if(owner.isLayUp && MathHelper.isInPercent(30)){
				posTarget = owner.isShootLeft ? 
							MathHelper.setOffsetY(Global.posBallIn_Left_Backboard,-0.1f) :
							MathHelper.setOffsetY(Global.posBallIn_Right_Backboard,-0.1f);
			}
		}
		else{
			posTarget = owner.isShootLeft ? Global.posBallOut_Left[
				UnityEngine.Random.Range(0,Global.posBallOut_Left.Length)] :
				Global.posBallOut_Right[UnityEngine.Random.Range(0,Global.posBallOut_Left.Length)];
		}
		owner.isShooting = true;
		addForce(owner,posTarget);
		// The label uses an 800 by 480 space centred on the origin: screen x 960 on a 1920-wide
		// screen maps to 960/1920*800-400 = 0. It rises 15 units over 1 second and fades over 0.5
		// seconds after a 0.7 delay.
		Instance<Court>.instance.labelShootPerecnt.gameObject.SetActiveRecursively(true);
		Instance<Court>.instance.labelShootPerecnt.text = owner.shootPercent + "%";
		Instance<Court>.instance.labelShootPerecnt.transform.localPosition = new Vector3(
			Instance<CameraController>.instance.cameraMain.WorldToScreenPoint(owner.getPosition()).x
				/ Screen.width*800-400,
			Instance<CameraController>.instance.cameraMain.WorldToScreenPoint(owner.getPosition()).y
				/ Screen.height*480-240,
			0);
		TweenPosition t1 = Instance<Court>.instance.labelShootPerecnt.GetComponent<TweenPosition>();
		t1.enabled= true;
		t1.from = Instance<Court>.instance.labelShootPerecnt.transform.localPosition;
		t1.to = MathHelper.setOffsetY(Instance<Court>.instance.labelShootPerecnt.transform.localPosition,15);
		t1.duration = 1f;
		t1.ResetToBeginning();
		t1.PlayForward();
		TweenAlpha t2 = Instance<Court>.instance.labelShootPerecnt.GetComponent<TweenAlpha>();
		t2.delay = 0.7f;
		t2.enabled = true;
		t2.from = 1;
		t2.to = 0;
		t2.duration = 0.5f;
		t2.ResetToBeginning();
		t2.PlayForward();
		Instance<AudioController>.instance.play(AudioType.Sound_layup);
	}
	
	/// <summary>
	/// S_rate is the launch ratio of vertical to horizontal speed, and goalPos the point that slope
	/// reaches above the target. a is the squared horizontal speed that makes such a parabola pass
	/// through the target under g, a2 the squared vertical speed, so velocity is the launch speed
	/// and horizD/sqrt(a) the flight time. Example: horizD 5, vertD 1 gives S_rate 1.4, a about
	/// 20.4, velocity about 7.8, timeTotal about 1.1 seconds.
	/// </summary>
	private void addForce(Ball owner,Vector3 posTarget){
	//---------  1. calculate Target's velocity at Basketry -------
		float horizD = Vector3.Distance(MathHelper.setY(posTarget,0),MathHelper.setY(owner.getPosition(),0));
		float vertD = posTarget.y - owner.getPosition().y;
		float S_rate = 2*vertD/horizD + 1;
		Vector3 goalPos = MathHelper.setOffsetY(posTarget,horizD * S_rate - vertD);
		
		//---------  2. calculate value with formula -------
		float g = 9.8f;
		float a = horizD * horizD * g/(2 * (horizD * S_rate - vertD));
		float a2 = a* S_rate*S_rate;
		//decompose into horiz and vert, we'll find collider's velocity equals 'sqrt(a+a2)'
		float velocity = Mathf.Sqrt(a + a2);
		// Zeroing first makes the VelocityChange impulse set the launch velocity outright.
		owner.setVelocityZero();
		if(!Single.IsNaN(goalPos.x)){
			if(!Single.IsNaN(owner.getPosition().x) && !Single.IsNaN(velocity)){
				owner.rigidbody.AddForce((goalPos - owner.getPosition()).normalized * velocity,
										ForceMode.VelocityChange);
			}
		}
		// A NaN, as when horizD is 0, skips the impulse and falls back to a 1-second flight.
		if(!Single.IsNaN(a))
			timeTotal = horizD/Mathf.Sqrt(a);
		else{
			timeTotal= 1;
		}
		if(Single.IsNaN(timeTotal)){
			timeTotal = 1;
		}
		timeInAir = 0;
	}
}
