/*
 * Keeps the referee on the sideline and level with the camera. While x is below 8.1, the referee
 * runs toward x 8.2. Otherwise it tracks a z one unit beyond the camera's z, away from zero, and
 * moves only when more than 0.5 off. When settled, it idles facing the ball.
 */
using UnityEngine;

public class RefereeStatePlaying : State<Referee> 
{
	private static RefereeStatePlaying instance;

	private RefereeStatePlaying()
	{}
	
	public static RefereeStatePlaying getInstance()
	{
		if (instance == null)
		{
			instance = new RefereeStatePlaying();
		}
		
		return instance;
	}

	public override void fixedUpdate(Referee owner)
	{
		base.fixedUpdate(owner);

		// The 0.1 gap between the 8.1 trigger and the 8.2 target keeps a referee that just arrived
		// from triggering again.
		if (owner.getPosition().x < 8.1f)
		{
			GameHelper.MoveTo(owner, MathHelper.setX(owner.getPosition(), 
			                                         8.2f),
			                  Global.MaxMoveSpeed_Referee, true);

			owner.playAnimation(
				AnimationName.referee_run, 1f, -1f);
		}
		else
		{
			// For example, camera z 4 gives target z 5. A referee at z 5.3 is 0.3 off and stays,
			// while one at z 6 moves. Camera z -4 gives target z -5.
			if (((Instance<CameraController>.instance.getCameraPos().z >= 0) && 
				Mathf.Abs(owner.getPosition().z - 1f - 
			    Instance<CameraController>.instance.getCameraPos().z) > 0.5f) 
			    || ((Instance<CameraController>.instance.getCameraPos().z < 0) &&
					Mathf.Abs(owner.getPosition().z + 1f - 
					Instance<CameraController>.instance.getCameraPos().z) > 0.5f))
			{
				if (GameHelper.MoveTo(
					owner, new Vector3(owner.getPosition().x, 0,
					                   (Instance<CameraController>.instance.
				 getCameraPos().z >= 0) ? 
				                   (Instance<CameraController>.instance.
				 getCameraPos().z + 1) : 
				                   (Instance<CameraController>.instance.
				 getCameraPos().z - 1)), 
					Global.MaxMoveSpeed_Referee, true))
				{
					owner.playAnimation(
						AnimationName.referee_idle, 1f, 0.3f);
					owner.LookAt(MathHelper.setY(Instance<Ball>.instance.
					                             getPosition(), 0));
				}
				else
				{
					owner.playAnimation(
						AnimationName.referee_run, 1f, 0.3f);
				}
			}
			else
			{
				owner.playAnimation(
					AnimationName.referee_idle, 1f, 0.3f);
				owner.LookAt(MathHelper.setY(Instance<Ball>.instance.
				                             getPosition(), 0));
			}
		}
	}
}
