using UnityEngine;

public class CameraController : Instance<CameraController> { 
    public  Camera cameraMain;
	private float speed;
	private Vector3 tem;
	private float tem2;
	private Vector3 tem3;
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
		if(Instance<Ball>.instance.getPosition().x < -7){
			if(Instance<Ball>.instance.getPosition().z > 13){
				transCamera.rotation = Quaternion.Euler(
					Vector3.SmoothDamp(transCamera.eulerAngles,MathHelper.setY(transCamera.eulerAngles,55),ref tem,timeMoveCamera));
				return;
			}
			else if(Instance<Ball>.instance.getPosition().z < -13){
				transCamera.rotation = Quaternion.Euler(
					Vector3.SmoothDamp(transCamera.eulerAngles,MathHelper.setY(transCamera.eulerAngles,125),ref tem,timeMoveCamera));
				return;
			}
		}
		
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
					if(speed<Global.MoveSpeed_Camera)
						speed= Global.MoveSpeed_Camera;
					speed+=0.15f;
					
				}
				else
					speed = Global.MoveSpeed_Camera;
				transCamera.localPosition = Vector3.Lerp(transCamera.localPosition,
														MathHelper.setZ(transCamera.localPosition,Instance<Ball>.instance.getPosition().z),
														Time.fixedDeltaTime*speed);
				if(transCamera.localPosition.z > Global.cameraPos_Left.z)
					transCamera.localPosition = Global.cameraPos_Left;
				else if(transCamera.localPosition.z < Global.cameraPos_Right.z)
					transCamera.localPosition = Global.cameraPos_Right;
			}
		}
		//tilt with court
		if(Instance<Ball>.instance.getPosition().z > 0){
			if(Instance<Ball>.instance.getPosition().z > 3){
				int tilteRate = (int)((Instance<Ball>.instance.getPosition().z - 3)*2 *0.333f);
				tilteRate = Mathf.Clamp(tilteRate,0,4);
				transCamera.rotation = Quaternion.Euler(
					Vector3.SmoothDamp(transCamera.eulerAngles,MathHelper.setY(transCamera.eulerAngles,80-tilteRate*5),ref tem,timeMoveCamera));
				cameraMain.fieldOfView = Mathf.SmoothDamp(cameraMain.fieldOfView,30,ref tem2,timeMoveCamera);
			}
			else{
				transCamera.rotation = Quaternion.Euler(
					Vector3.SmoothDamp(transCamera.eulerAngles,MathHelper.setY(transCamera.eulerAngles,90),ref tem,timeMoveCamera));
				cameraMain.fieldOfView = Mathf.SmoothDamp(cameraMain.fieldOfView,35,ref tem2,timeMoveCamera);
			}
		}
		else if(Instance<Ball>.instance.getPosition().z < -3){
			int tilteRate = (int)((-Instance<Ball>.instance.getPosition().z - 3)*2 *0.333f);
			tilteRate = Mathf.Clamp(tilteRate,0,4);
			transCamera.rotation = Quaternion.Euler(
				Vector3.SmoothDamp(transCamera.eulerAngles,MathHelper.setY(transCamera.eulerAngles,100+tilteRate*5),ref tem,timeMoveCamera));
			cameraMain.fieldOfView = Mathf.SmoothDamp(cameraMain.fieldOfView,30,ref tem2,timeMoveCamera);
		}
		else{
			transCamera.rotation = Quaternion.Euler(
				Vector3.SmoothDamp(transCamera.eulerAngles,MathHelper.setY(transCamera.eulerAngles,90),ref tem,timeMoveCamera));
				cameraMain.fieldOfView = Mathf.SmoothDamp(cameraMain.fieldOfView,35,ref tem2,timeMoveCamera);
		}
		
		//tilt with basketball
		if(Instance<Ball>.instance.isInState(BallState_Shoot.getInstance())){
			if(Instance<Ball>.instance.isDunk || Instance<Ball>.instance.isLayUp){
				cameraMain.fieldOfView = Mathf.SmoothDamp(cameraMain.fieldOfView,20,ref tem2,timeMoveCamera);
				transCamera.rotation = Quaternion.Euler(
					Vector3.SmoothDamp(transCamera.eulerAngles,MathHelper.setX(transCamera.eulerAngles,18),ref tem3,timeMoveCamera));
			}
			else if(Instance<Ball>.instance.isShooting){
				transCamera.rotation = Quaternion.Euler(
					Vector3.SmoothDamp(transCamera.eulerAngles,MathHelper.setX(transCamera.eulerAngles,16),ref tem3,timeMoveCamera));
			}
		}
		else if(Instance<Ball>.instance.getPosition().x > -6){
			transCamera.rotation = Quaternion.Euler(
					Vector3.SmoothDamp(transCamera.eulerAngles,MathHelper.setX(transCamera.eulerAngles,20),ref tem3,timeMoveCamera));
		}
		else{
			transCamera.rotation = Quaternion.Euler(
					Vector3.SmoothDamp(transCamera.eulerAngles,MathHelper.setX(transCamera.eulerAngles,24),ref tem3,timeMoveCamera));
		}
	}
	
	public Vector3 getCameraPos(){
		return transCamera.localPosition;
	}
}
