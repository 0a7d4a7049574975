/*
 * A UI joystick knob drives the user team on the Court through its local offset from a rest point,
 * clamped to a circle of radius. Touch input arrives through wxOnDragStart, wxOnDrag and
 * wxOnDragEnd. Off Android, handleInWindows simulates those calls with the arrow keys on each
 * FixedUpdate. While isDragging is set, FixedUpdate sends teamUser a 0..1 speed and a ground-plane
 * direction, then runs checkUpDownUp, a timed state machine that calls onUpDownUp on an up-down-up
 * or down-up-down flick. The static isDragging is shared by all instances, and the UIGame joystick
 * lock makes the drag handlers ignore input.
 */
using UnityEngine;

public class MyJoystick : MonoBehaviour {
	public static bool isDragging = false;
	/// <summary>
	/// This is the largest knob offset in design-resolution units. Both wxOnDrag and the arrow-key
	/// handling clamp to it, and Start precomputes its inverse and inverse square for the speed
	/// calculation.
	/// </summary>
	public  float radius;
	public  float radius_updownup;			//触发上下上传递的向上主动 / 向下抢断 所触的
	private float inverseRadius;
	private float inverseSqrRadius;

	
	/// <summary>
	/// originPos is the rest position taken in Start. temPos and currentDistance hold the latest
	/// candidate position and its squared distance from rest, and checkUpDownUp reads them after
	/// each move.
	/// </summary>
	private Vector3    originPos;
	private float      currentDistance;
	private Vector3    temPos;
	private Vector2    screenScale;			//（屏幕本身/设计分辨率）
	private Vector2    inverseScreenScale;	// = ( 设计分辨率 / 屏幕本身 )
	
	public UISprite spriteJoystickBg;
	public UISprite spriteJoysitck;

	Color  colorPress = new Color (1f, 1f, 1f, 0.5f);		//按住按下变灰的颜色

	private int moment = 0;	// 0.没上触发条件   1.在上  -1.在下  2.回原点继续 -2.回原点继续   3.确认上传   -3.确认抢断
	
	private float timeToNextMoment = 0f;	//和下一步间隔的时间
	private float timeAvailableToNextMoment_Max = 0.5f;
 
	void Awake()
	{
		MathHelper.fitXPos (spriteJoystickBg);
	}

	void Start () {
		originPos = transform.localPosition;

		//得到当前屏幕 和设计分辨率的 比例
		screenScale = new Vector2 (Screen.width / Global.SCREEN_WIDTH, Screen.height / Global.SCREEN_HEIGHT);
		// Dividing by these turns screen-pixel drag deltas into design units, so on a screen twice
		// the design width a 20 pixel delta moves the knob 10 units.
		inverseScreenScale.x = 1f / screenScale.x;
		inverseScreenScale.y = 1f / screenScale.y;

		inverseRadius = 1f / radius;
		inverseSqrRadius = inverseRadius * inverseRadius;

		isDragging = false;
	}

	void Update()
	{
		// Only the position is reset here; unlike wxOnDragEnd, resetToCenterPos does not call
		// teamUser.onDragEnd.
		if (Global.isAndroid) {
			if (Input.touchCount <= 0) {		//在android手机上 只有触摸时才显示 摇杆
				resetToCenterPos();
			}		
		}
	}

	public void resetToCenterPos()		//归原点
	{
		// The body is skipped when the knob is already at rest, so the per-frame call from Update
		// changes nothing between touches.
		if (transform.localPosition != originPos) {
			timeToNextMoment = 0f;
			moment = 0;
			isDragging = false;
			transform.localPosition = originPos;
			spriteJoysitck.color = Color.white;
		}
	}

	void FixedUpdate () {
		if (!Global.isAndroid) {
			handleInWindows();
		}

		// Speed and direction are read from the knob's current local position, so they reflect
		// whatever the last drag or key step left there.
		if (isDragging) {
			Instance<Court>.instance.teamUser.onDragging(getNormalizeSpeed (), getDirection ());
			checkUpDownUp();
		}
	}

	public void wxOnDragStart() {
		if( Instance<UIGame>.instance.isLockJoystick ) return;

		isDragging = true;	
		Instance<Court>.instance.teamUser.onDragStart ();
		spriteJoysitck.color = colorPress;
	}

	public void wxOnDrag(Vector2 delta) {
		if( Instance<UIGame>.instance.isLockJoystick ) return;

		temPos = transform.localPosition;
		//delta　移动的像素
		temPos = new Vector3 (temPos.x + delta.x * inverseScreenScale.x, temPos.y + delta.y * inverseScreenScale.y, 0f);

		currentDistance = Vector2.SqrMagnitude (temPos - originPos);

		// For example, with radius 60 and a candidate offset of (80, 0), the squared distance 6400
		// is above 3600, so the knob is placed at (60, 0) along the same direction.
		if (currentDistance > radius * radius) {
			temPos -= originPos;
			Vector3 directionNormalized = temPos.normalized;
			transform.localPosition = directionNormalized * radius + originPos;
		} else {
			transform.localPosition = temPos;
		}

		isDragging = true;
		spriteJoysitck.color = colorPress;
	}

	public void wxOnDragEnd() {
		if( Instance<UIGame>.instance.isLockJoystick ) return;

		// Clearing the flick state here means a partial up-down sequence never carries over into
		// the next drag.
		timeToNextMoment = 0f;
		moment = 0;
		isDragging = false;
		transform.localPosition = originPos;

		Instance<Court>.instance.teamUser.onDragEnd ();

		spriteJoysitck.color = Color.white;
	}


	private float getNormalizeSpeed() {
		// This is the squared offset over the squared radius: 0 at rest, 1 at the rim and 0.25 at
		// half the radius, so speed grows quadratically with the push.
		return Vector2.SqrMagnitude (transform.localPosition - originPos) * inverseSqrRadius;
	}

	private Vector3 getDirection() {
		// A screen offset (dx, dy) becomes the ground vector (dy, 0, -dx), so pushing up gives (1,
		// 0, 0) and pushing right gives (0, 0, -1).
		return new Vector3 ((transform.localPosition - originPos).y, 0f, (originPos - transform.localPosition).x).normalized;
	}

	private void handleInWindows() {
		if( Instance<UIGame>.instance.isLockJoystick ) return;

		// _lastMove records whether a drag was active before this step. The first held key starts
		// a drag through wxOnDragStart, and releasing every key ends it below.
		bool _lastMove = isDragging;
		isDragging = false;

		if (Input.GetKey(KeyCode.UpArrow)) {
			isDragging = true;

			temPos = transform.localPosition;
			// Each held key moves the knob 100 screen-scaled units from where the previous key
			// left it, then clamps, so holding up and right together yields a diagonal.
			temPos = new Vector3 (temPos.x, temPos.y + 100f * inverseScreenScale.y, 0f);
	
			currentDistance = Vector2.SqrMagnitude (temPos - originPos);

			if (currentDistance > radius * radius) {
				temPos -= originPos;
				Vector3 directionNormalized = temPos.normalized;
				transform.localPosition = directionNormalized * radius + originPos;
			} else {
				transform.localPosition = temPos;
			}

			if(!_lastMove) {
				wxOnDragStart();
				_lastMove = true;
			}
		}
		
		if (Input.GetKey(KeyCode.DownArrow)) {
			isDragging = true;
			
			temPos = transform.localPosition;
			temPos = new Vector3 (temPos.x, temPos.y - 100f * inverseScreenScale.y, 0f);

			currentDistance = Vector2.SqrMagnitude (temPos - originPos);
			
			if (currentDistance > radius * radius) {
				temPos -= originPos;
				Vector3 directionNormalized = temPos.normalized;
				transform.localPosition = directionNormalized * radius + originPos;
			} else {
				transform.localPosition = temPos;
			}
			
			if(!_lastMove) {
				wxOnDragStart();
				_lastMove = true;
			}
		}
		
		if (Input.GetKey(KeyCode.LeftArrow)) {
			isDragging = true;

			temPos = transform.localPosition;
			temPos = new Vector3 (temPos.x - 100f * inverseScreenScale.x, temPos.y, 0f);

			currentDistance = Vector2.SqrMagnitude (temPos - originPos);
			
			if (currentDistance > radius * radius) {
				temPos -= originPos;
				Vector3 directionNormalized = temPos.normalized;
				transform.localPosition = directionNormalized * radius + originPos;
			} else {
				transform.localPosition = temPos;
			}
			
			if(!_lastMove) {
				wxOnDragStart();
				_lastMove = true;
			}
		}
		
		if (Input.GetKey(KeyCode.RightArrow)) {
			isDragging = true;

			temPos = transform.localPosition;
			temPos = new Vector3 (temPos.x + 100f * inverseScreenScale.x, temPos.y, 0f);
			
			currentDistance = Vector2.SqrMagnitude (temPos - originPos);
			if (currentDistance > radius * radius) {
				temPos -= originPos;
				Vector3 directionNormalized = temPos.normalized;
					transform.localPosition = directionNormalized * radius + originPos;
			} else {
				transform.localPosition = temPos;
			}
				
			if(!_lastMove) {
				wxOnDragStart();
				_lastMove = true;
			}
		}

		if (_lastMove && !isDragging) {
			wxOnDragEnd();
		}
		
		// Keyboard control has no gradual release: with no key held, the knob snaps back to rest
		// on every step.
		if (!isDragging) {
			transform.localPosition = originPos;
		}
	}

	//自动检测上下上动作 -- 根据摇杆的位置 每次检测上一个时间的位置
	private void checkUpDownUp()
	{
		// timeToNextMoment is the time left to reach the next stage. It is set to 0.5 s on
		// entering each stage and counts down by the fixed timestep, and once it goes negative the
		// next call falls back to stage 0. At stage 0 it stays at 0 and is not counted down, so
		// the wait for the first push has no limit.
		if( timeToNextMoment >= 0f )
		{
			if( timeToNextMoment > 0f )
			{
				timeToNextMoment -= Time.fixedDeltaTime;
			}
			switch( moment )
			{
			//通过0的都有两种状态 向上或向下
			case 0:
				// A stage counts only when the knob is beyond about 0.71 of the radius (squared
				// distance above half the squared radius) and inside the vertical band. The sign
				// of the y offset then picks the up path (1) or the down path (-1).
				if( currentDistance > radius * radius * 0.5f  && Mathf.Abs(temPos.x - originPos.x) < radius_updownup )
				{
					if( temPos.y > originPos.y )
						moment = 1;
					else 
						moment = -1;
				
					timeToNextMoment = timeAvailableToNextMoment_Max;
				}
				break;

			case 1:
				if( currentDistance > radius * radius * 0.5f  && Mathf.Abs(temPos.x - originPos.x) < radius_updownup && temPos.y < originPos.y)
				{
					moment = 2;

					timeToNextMoment = timeAvailableToNextMoment_Max;
				}
				break;
			// Entering 3 or -3 does not refresh the timer, so the final push must come within the
			// window set on entering 2 or -2.
			case 2:
				if( currentDistance > radius * radius * 0.5f  && Mathf.Abs(temPos.x - originPos.x) < radius_updownup && temPos.y > originPos.y)
				{
					moment = 3;
				}
				break;
			case -1:
				if( currentDistance > radius * radius * 0.5f  && Mathf.Abs(temPos.x - originPos.x) < radius_updownup && temPos.y > originPos.y)
				{
					moment = -2;
					timeToNextMoment = timeAvailableToNextMoment_Max;
				}
				break;
			case -2:
				if( currentDistance > radius * radius * 0.5f  && Mathf.Abs(temPos.x - originPos.x) < radius_updownup && temPos.y < originPos.y)
				{
					moment = -3;
				}
				break;
			}
		}
		else
		{
			timeToNextMoment = 0f;
			moment = 0;
		}

		// 不在规定区域 判断为 中途取消 同样归原状态
		if( Mathf.Abs(temPos.x - originPos.x) >= radius_updownup )
		{
			timeToNextMoment = 0f;
			moment = 0;
			Instance<Court>.instance.teamUser.isUpDownUping = false;
		}
		
		//触发上
		if( moment == 3 || moment == -3)	
		{
			Instance<Court>.instance.teamUser.onUpDownUp();
			moment = 0;
			timeToNextMoment = 0f;
		}
	}

}
