/*
 * Steers the main camera each physics step from the ball's position and state. Near the far
 * corners it only turns the yaw and stops. Otherwise, unless the quarter is over with no shot in
 * flight or the ball is in BallState_Dribble_Stay, it pans along z after the ball, sets yaw and
 * field of view from the ball's z, then pitch from the shot kind or the ball's x. All easing uses
 * the static timeMoveCamera as smoothing time, which BallState_Pass sets to 0.5 and back to 0.8.
 */
using UnityEngine;

public class CameraController : Instance<CameraController> { 
    public  Camera cameraMain;
	private float speed;
	private Vector3 velocityAngleY;
	private float velocityFieldOfView;
	private Vector3 velocityAngleX;
	public static float timeMoveCamera = 0.8f;
	
	private Transform transCamera;
	
	
	// Use this for initialization
	void Awake () {
		base.Awake();
		transCamera = cameraMain.transform;
	}
    
	void Start(){
		cameraMain.aspect =1.6666666f;
	}
	
	void FixedUpdate(){
		// Ball past x -7 with z beyond 13 or -13 swings yaw to 55 or 125 and skips the rest of the
		// step.
		if(Instance<Ball>.instance.getPosition().x < -7){
			if(Instance<Ball>.instance.getPosition().z > 13){
				transCamera.rotation = Quaternion.Euler(
					Vector3.SmoothDamp(transCamera.eulerAngles,MathHelper.setY(transCamera.eulerAngles,55),ref velocityAngleY,timeMoveCamera));
				return;
			}
			else if(Instance<Ball>.instance.getPosition().z < -13){
				transCamera.rotation = Quaternion.Euler(
					Vector3.SmoothDamp(transCamera.eulerAngles,MathHelper.setY(transCamera.eulerAngles,125),ref velocityAngleY,timeMoveCamera));
				return;
			}
		}
		
		// With the quarter clock at zero and no shot in flight, or the ball in
		// BallState_Dribble_Stay, the camera holds still.
		if(Instance<Court>.instance.quarter_timeRemaining <=0 && !Instance<Ball>.instance.isShooting)
			return;
		else{
		if(Instance<Ball>.instance.isInState(BallState_Dribble_Stay.getInstance()))
			return;
		}
		
		//left moving
		if(Mathf.Abs(transCamera.localPosition.z) <= Global.cameraPos_Left.z){
			if(Mathf.Abs(transCamera.localPosition.z - Instance<Ball>.instance.getPosition().z) > 0.2f&&
				!Instance<Ball>.instance.isInState(BallState_Dribble_Stay.getInstance())){
				if(Instance<Ball>.instance.isInState(BallState_Pass.getInstance()) ||
					Instance<Ball>.instance.isInState(BallState_Shoot.getInstance())){
					// During a pass or shot the pan speed starts at MoveSpeed_Camera and grows
					// 0.15 each step to keep up with a fast ball; other states reset it.
					if(speed<Global.MoveSpeed_Camera)
						speed= Global.MoveSpeed_Camera;
					speed+=0.15f;
					
				}
				else
					speed = Global.MoveSpeed_Camera;
				transCamera.localPosition = Vector3.Lerp(transCamera.localPosition,
														MathHelper.setZ(transCamera.localPosition,Instance<Ball>.instance.getPosition().z),
														Time.fixedDeltaTime*speed);
				// An overshoot at either end snaps to the whole stored end position, not just its
				// z.
				if(transCamera.localPosition.z > Global.cameraPos_Left.z)
					transCamera.localPosition = Global.cameraPos_Left;
				else if(transCamera.localPosition.z < Global.cameraPos_Right.z)
					transCamera.localPosition = Global.cameraPos_Right;
			}
		}
		//tilt with court
		if(Instance<Ball>.instance.getPosition().z > 0){
			if(Instance<Ball>.instance.getPosition().z > 3){
				// tiltRate rises one step per about 1.5 units of z past 3, capped at 4, turning
				// yaw 5 degrees each: z = 6 gives (6-3)*2*0.333 = 1.998, cast to 1, so yaw 75; z
				// 9.1 or more gives 60. The far side mirrors this up from 100.
				int tiltRate = (int)((Instance<Ball>.instance.getPosition().z - 3)*2 *0.333f);
				tiltRate = Mathf.Clamp(tiltRate,0,4);
				transCamera.rotation = Quaternion.Euler(
					Vector3.SmoothDamp(transCamera.eulerAngles,MathHelper.setY(transCamera.eulerAngles,80-tiltRate*5),ref velocityAngleY,timeMoveCamera));
				cameraMain.fieldOfView = Mathf.SmoothDamp(cameraMain.fieldOfView,30,ref velocityFieldOfView,timeMoveCamera);
			}
			else{
				transCamera.rotation = Quaternion.Euler(
					Vector3.SmoothDamp(transCamera.eulerAngles,MathHelper.setY(transCamera.eulerAngles,90),ref velocityAngleY,timeMoveCamera));
				cameraMain.fieldOfView = Mathf.SmoothDamp(cameraMain.fieldOfView,35,ref velocityFieldOfView,timeMoveCamera);
			}
		}
		else if(Instance<Ball>.instance.getPosition().z < -3){
			int tiltRate = (int)((-Instance<Ball>.instance.getPosition().z - 3)*2 *0.333f);
			tiltRate = Mathf.Clamp(tiltRate,0,4);
			transCamera.rotation = Quaternion.Euler(
				Vector3.SmoothDamp(transCamera.eulerAngles,MathHelper.setY(transCamera.eulerAngles,100+tiltRate*5),ref velocityAngleY,timeMoveCamera));
			cameraMain.fieldOfView = Mathf.SmoothDamp(cameraMain.fieldOfView,30,ref velocityFieldOfView,timeMoveCamera);
		}
		else{
			transCamera.rotation = Quaternion.Euler(
				Vector3.SmoothDamp(transCamera.eulerAngles,MathHelper.setY(transCamera.eulerAngles,90),ref velocityAngleY,timeMoveCamera));
				cameraMain.fieldOfView = Mathf.SmoothDamp(cameraMain.fieldOfView,35,ref velocityFieldOfView,timeMoveCamera);
		}
		
		//tilt with basketball
		if(Instance<Ball>.instance.isInState(BallState_Shoot.getInstance())){
			if(Instance<Ball>.instance.isDunk || Instance<Ball>.instance.isLayUp){
				cameraMain.fieldOfView = Mathf.SmoothDamp(cameraMain.fieldOfView,20,ref velocityFieldOfView,timeMoveCamera);
				transCamera.rotation = Quaternion.Euler(
					Vector3.SmoothDamp(transCamera.eulerAngles,MathHelper.setX(transCamera.eulerAngles,18),ref velocityAngleX,timeMoveCamera));
			}
			else if(Instance<Ball>.instance.isShooting){
				transCamera.rotation = Quaternion.Euler(
					Vector3.SmoothDamp(transCamera.eulerAngles,MathHelper.setX(transCamera.eulerAngles,16),ref velocityAngleX,timeMoveCamera));
			}
		}
		else if(Instance<Ball>.instance.getPosition().x > -6){
			transCamera.rotation = Quaternion.Euler(
					Vector3.SmoothDamp(transCamera.eulerAngles,MathHelper.setX(transCamera.eulerAngles,20),ref velocityAngleX,timeMoveCamera));
		}
		else{
			transCamera.rotation = Quaternion.Euler(
					Vector3.SmoothDamp(transCamera.eulerAngles,MathHelper.setX(transCamera.eulerAngles,24),ref velocityAngleX,timeMoveCamera));
		}
	}
	
	public Vector3 getCameraPos(){
		return transCamera.localPosition;
	}
}
