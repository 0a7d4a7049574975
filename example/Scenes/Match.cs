using UnityEngine;

namespace Example
{
	// Scene 4, the match: the court (ground, boards, the hoops' triggers), the two teams with their player prefabs, the
	// ball, the referee, the camera, the joystick and UIGame's pages.
	public static partial class Scenes
	{
		static void Match()
		{
			Add<AudioController>("AudioController", null);
			Court court = Add<Court>("Court", null);
			court.quarter_num = 1; // the first quarter: resetQuarterTime names it str_quarter[quarter_num - 1]
			court.tutorial = Add<TutorialController>("Tutorial", court.transform);
			court.transLogo = Add<Renderer>("logo", court.transform).transform;
			court.teamUser = NewTeam<TeamUser>("TeamUser", court.transform, TeamType.USER, OffenseDirection.RIGHT);
			court.teamComputer = NewTeam<TeamComputer>("TeamComputer", court.transform, TeamType.COMPUTER, OffenseDirection.LEFT);
			court.teamUser.transCursor_Control = Add<Renderer>("cursorControl", court.teamUser.transform).transform;
			court.teamUser.transCursor_Pass = Add<Renderer>("cursorPass", court.teamUser.transform).transform;
			court.teamUser.transCursor_Star = Add<Renderer>("cursorStar", court.teamUser.transform).transform;
			Ground(court.transform);
			Ball ball = NewBall(court.transform);
			ball.trans_net_left = Hoop(court.transform, "Left", Global.posBallIn_Left_Basketry, Global.posBallIn_Left_Backboard);
			ball.trans_net_right = Hoop(court.transform, "Right", Global.posBallIn_Right_Basketry, Global.posBallIn_Right_Backboard);
			NewReferee();
			NewCamera();
			MatchUI(court);
		}

		static T NewTeam<T>(string name, Transform parent, TeamType type, OffenseDirection direction) where T : Team
		{
			T team = Add<T>(name, parent);
			team.teamType = type;
			team.offenseDirection = direction;
			team.prefabPlayer = new GameObject[3];
			for (int height = 1; height <= 3; height++)
			{
				int h = height;
				team.prefabPlayer[h - 1] = Prefab("Match/Player" + h, go => PlayerPrefab(go, h));
			}
			team.prefabHair = new GameObject[6];
			for (int hair = 1; hair <= 6; hair++) team.prefabHair[hair - 1] = Prefab("Match/Hair" + hair, go => go.AddComponent<Renderer>());
			return team;
		}

		// The floor the ball bounces on, named as Ball.OnCollisionEnter expects.
		static void Ground(Transform court)
		{
			BoxCollider ground = Add<BoxCollider>("ground", court);
			ground.center = new Vector3(0, -0.5f, 0);
			ground.size = new Vector3(40, 1, 60);
			ground.bounciness = 0.7f;
		}

		// A hoop: the board ("basketframe", which the bank shots of a layup aim at: posBallIn_*_Backboard lies on its face),
		// the rim the misses are aimed at (posBallOut_*; named as the board, so that the ball's touch sounds), and the three
		// triggers a made shot passes in order. Each trigger is thin, no wider than the rim, and reaches from the rim's front
		// to the board, so that a shot at the rim and one off the board both pass all three.
		static Transform Hoop(Transform court, string side, Vector3 basket, Vector3 backboard)
		{
			BoxCollider board = Add<BoxCollider>("basketframe", court);
			board.transform.position = new Vector3(0, 3.45f, backboard.z);
			board.size = new Vector3(1.8f, 1.05f, 0.05f);
			float z = basket.z + (backboard.z - basket.z) / 3;
			Trigger(court, side + "_Up", new Vector3(0, 3.2f, z));
			Trigger(court, side + "_Middle", new Vector3(0, 3f, z));
			Trigger(court, side + "_Down", new Vector3(0, 2.85f, z));
			RingCollider rim = Add<RingCollider>("basketframe", court);
			rim.transform.position = basket;
			rim.radius = 0.25f;
			rim.thickness = 0.01f;
			Animation net = Add<Animation>("net_" + side, court);
			net.transform.position = basket;
			Clip(net, "net", 0.5f, WrapMode.Once);
			return net.transform;
		}

		static void Trigger(Transform court, string name, Vector3 position)
		{
			BoxCollider trigger = Add<BoxCollider>(name, court);
			trigger.transform.position = position;
			trigger.size = new Vector3(0.24f, 0.05f, 0.9f);
			trigger.isTrigger = true;
		}

		// The ball: the code adds gravity itself (Ball.useGravity) while it flies, so the body's own is off; a basketball's
		// mass, which turns the referee's toss (an impulse of 2.8) into a rise of about a metre.
		static Ball NewBall(Transform court)
		{
			Ball ball = Add<Ball>("Ball", court);
			Rigidbody body = ball.gameObject.AddComponent<Rigidbody>();
			body.useGravity = false;
			body.mass = 0.6f;
			ball.gameObject.AddComponent<SphereCollider>().radius = 0.12f;
			ball.gameObject.AddComponent<Renderer>();
			return ball;
		}

		// The referee holds the ball in front of his chest and raises it as he tosses it up (released at 0.4 s).
		static void NewReferee()
		{
			Referee referee = Add<Referee>("Referee", null);
			Animation animation = referee.gameObject.AddComponent<Animation>();
			Vector3 hold = new Vector3(0, 1.2f, 0.35f);
			referee.trans_ball = Node("ball", referee.transform).transform;
			referee.trans_ball.localPosition = hold;
			Bone(Clip(animation, AnimationName.referee_jumpball, 1.2f, WrapMode.Once).On("getBallOutHand", 0.4f), "ball", hold, 2.1f, 0.4f);
			Bone(Clip(animation, AnimationName.referee_run, 0.8f, WrapMode.Loop), "ball", hold);
			Bone(Clip(animation, AnimationName.referee_idle, 1f, WrapMode.Loop), "ball", hold);
			Bone(Clip(animation, AnimationName.referee_whistle, 1f, WrapMode.Once), "ball", hold);
			Bone(Clip(animation, AnimationName.referee_pass, 0.8f, WrapMode.Once).On("getBallOutHand", 0.3f), "ball", hold);
			Bone(Clip(animation, AnimationName.player_dribble_run, 0.6f, WrapMode.Loop).On("playDribbleSound", 0.3f), "ball", hold);
		}

		// The camera beside the court, looking across it (cameraPos_Left, as CameraController keeps it).
		static void NewCamera()
		{
			CameraController controller = Add<CameraController>("CameraController", null);
			Animation animation = controller.gameObject.AddComponent<Animation>();
			Clip(animation, AnimationName.camera_opencourt, 3f, WrapMode.Once);
			Clip(animation, AnimationName.camera_dunk, 1.5f, WrapMode.Once);
			controller.cameraMain = Add<Camera>("cameraMain", controller.transform);
			controller.cameraMain.tag = "MainCamera";
			controller.cameraMain.fieldOfView = Global.cameraFieldOfView;
			controller.cameraMain.transform.localPosition = Global.cameraPos_Left;
			controller.cameraMain.transform.localEulerAngles = new Vector3(20, 90, 0);
		}

		// A player of height 1 (small), 2 (normal) or 3 (big): the bones the code reads (root, head, hands, the ball's
		// place in the right hand), the skinned body with the kit's and the number's materials, a trigger capsule (so
		// the ball in hand passes through it, while GameHelper.MoveTo's and the layup's raycasts find it, the player
		// being its parent), and the clips the code plays.
		static void PlayerPrefab(GameObject go, int height)
		{
			float head = 1.56f + 0.16f * height;
			Vector3 left = new Vector3(-0.25f, 0.87f + 0.08f * height, 0.15f), right = new Vector3(0.25f, left.y, 0.15f);
			Player player = go.AddComponent<Player>();
			Animation animation = go.AddComponent<Animation>();
			player.trans_RootBone = Node("Bip01", go.transform).transform;
			player.trans_RootBone.localPosition = new Vector3(0, 1, 0);
			player.trans_Head = Node("Bip01 Head", go.transform).transform;
			player.trans_Head.localPosition = new Vector3(0, head, 0);
			player.trans_LeftHand = Node("Bip01 L Hand", go.transform).transform;
			player.trans_LeftHand.localPosition = left;
			player.trans_RightHand = Node("Bip01 R Hand", go.transform).transform;
			player.trans_RightHand.localPosition = right;
			player.trans_ball = Node("ball", player.trans_RightHand).transform;
			player.trans_ball.localPosition = new Vector3(0, 0, 0.12f);
			SkinnedMeshRenderer body = Add<SkinnedMeshRenderer>("body", go.transform);
			body.materials = new[] { new Material { name = "fuzhuang" }, new Material { name = "haoma" } };
			CapsuleCollider capsule = Add<CapsuleCollider>("collider", go.transform);
			capsule.center = new Vector3(0, 1, 0);
			capsule.radius = 0.3f;
			capsule.height = 2;
			capsule.isTrigger = true;
			PlayerClips(animation, left, right, head);
		}

		// Lengths of about a second at speed 1. Loop: the clips a state plays for as long as it lasts. Once: the moves a
		// state waits on, by !IsPlayingAnimation() or normalizedTime > 0.9, which a Once clip meets in its last tenth and
		// then by stopping. Every clip poses both hands, as a full-body clip does; the moves raise one: the left in the
		// jump ball (to the ball tossed above 2.8 m), the right in rebounds, blocks and shots (the ball rides in it).
		static void PlayerClips(Animation animation, Vector3 left, Vector3 right, float head)
		{
			string[] loops = { AnimationName.player_idle, AnimationName.player_idle_hand, AnimationName.player_idle_freethrow, AnimationName.player_run,
				AnimationName.player_run_fast, AnimationName.player_run_opening, AnimationName.player_walk, AnimationName.player_defense,
				AnimationName.player_defense2, AnimationName.player_dribble_charging, AnimationName.player_dribble_charging_back };
			foreach (string name in loops) Hands(Clip(animation, name, 0.8f, WrapMode.Loop), left, right);
			string[] dribbles = { AnimationName.player_dribble_stay, AnimationName.player_dribble_stay2, AnimationName.player_dribble_stay3, AnimationName.player_dribble_run };
			foreach (string name in dribbles) Hands(Clip(animation, name, 0.6f, WrapMode.Loop).On("playDribbleSound", 0.3f), left, right);
			string[] crossovers = { AnimationName.player_dribble_stay_back, AnimationName.player_dribble_stay_crossleg, AnimationName.player_dribble_run_crossleg,
				AnimationName.player_dribble_run_crossleg2, AnimationName.player_dribble_run_back, AnimationName.player_dribble_run_turnaround,
				AnimationName.player_dribble_run_back_crossover };
			foreach (string name in crossovers) Hands(Clip(animation, name, 1.2f, WrapMode.Once).On("playDribbleSound", 0.6f), left, right);
			string[] moves = { AnimationName.player_steal_success, AnimationName.player_steal_fail, AnimationName.player_steal_grab, AnimationName.player_catchball,
				AnimationName.player_catchball2, AnimationName.player_defenseback, AnimationName.player_defensehandup, AnimationName.player_tumble_steal,
				AnimationName.player_tumble_charging, AnimationName.player_callball };
			foreach (string name in moves) Hands(Clip(animation, name, 1f, WrapMode.Once), left, right);
			Hands(Clip(animation, AnimationName.player_jumpball, 1.2f, WrapMode.Once), left, right, head + 1.2f, 0.5f, true);
			Hands(Clip(animation, AnimationName.player_grabrebound_new, 1.2f, WrapMode.Once), left, right, head + 1.1f, 0.5f);
			Hands(Clip(animation, AnimationName.player_grabrebound_new2, 1.2f, WrapMode.Once), left, right, head + 1.1f, 0.5f);
			Hands(Clip(animation, AnimationName.player_block_success, 1f, WrapMode.Once), left, right, head + 1.1f, 0.4f);
			Hands(Clip(animation, AnimationName.player_block_fail, 1f, WrapMode.Once), left, right, head + 1f, 0.4f);
			// The jump shot: holding SHOOT past OnEarlyShootEnd goes on in shoot_normal, past OnNormalShootEnd in
			// shoot_late; the ball leaves the hand at the top of the jump of the clip playing.
			Hands(Clip(animation, AnimationName.player_shoot_early, 1f, WrapMode.Once).On("OnEarlyShootEnd", 0.35f).On("getBallOutHand", 0.5f), left, right, head + 0.5f, 0.5f);
			Hands(Clip(animation, AnimationName.player_shoot_normal, 1f, WrapMode.Once).On("OnNormalShootEnd", 0.55f).On("getBallOutHand", 0.65f), left, right, head + 0.5f, 0.65f);
			Hands(Clip(animation, AnimationName.player_shoot_late, 1f, WrapMode.Once).On("getBallOutHand", 0.75f), left, right, head + 0.5f, 0.75f);
			Hands(Clip(animation, AnimationName.player_shoot_close, 1f, WrapMode.Once).On("getBallOutHand", 0.5f), left, right, head + 0.5f, 0.5f);
			string[] layups = { AnimationName.player_shoot_layup, AnimationName.player_shoot_layup_back, AnimationName.player_shoot_layup_eurostep,
				AnimationName.player_shoot_layup_turnaround, AnimationName.player_shoot_layup_throw };
			foreach (string name in layups) Hands(Clip(animation, name, 1.2f, WrapMode.Once).On("getBallOutHand", 0.8f), left, right, head + 0.9f, 0.8f);
			string[] dunks = { AnimationName.player_shoot_dunk, AnimationName.player_shoot_dunk_close_twohand, AnimationName.player_shoot_dunk_close_onehand,
				AnimationName.player_shoot_dunk_crossleg, AnimationName.player_shoot_dunk_turnaround, AnimationName.player_shoot_dunk_back,
				AnimationName.player_shoot_dunk_crossleg2, AnimationName.player_shoot_dunk_far_onehand };
			foreach (string name in dunks) Hands(Clip(animation, name, 1.5f, WrapMode.Once).On("getBallOutHand", 1f), left, right, Global.posBallIn_Left_Basketry.y, 1f);
			Hands(Clip(animation, AnimationName.player_pass, 0.8f, WrapMode.Once).On("getBallOutHand", 0.3f), left, right);
			Hands(Clip(animation, AnimationName.player_pass2, 0.8f, WrapMode.Once).On("getBallOutHand", 0.3f), left, right);
			Hands(Clip(animation, AnimationName.player_baseline, 1f, WrapMode.Once).On("getBallOutHand", 0.5f), left, right, head + 0.2f, 0.5f);
		}

		static void Hands(AnimationClip clip, Vector3 left, Vector3 right, float peak = 0, float at = 0, bool isLeftRaised = false)
		{
			Bone(clip, "Bip01 L Hand", left, isLeftRaised ? peak : 0, isLeftRaised ? at : 0);
			Bone(clip, "Bip01 R Hand", right, isLeftRaised ? 0 : peak, isLeftRaised ? 0 : at);
		}

		// A bone held at rest through the clip, or raised to the peak height at that time and back.
		static void Bone(AnimationClip clip, string path, Vector3 rest, float peak = 0, float at = 0)
		{
			AnimationCurve y = at > 0 ? new AnimationCurve(new Keyframe(0, rest.y), new Keyframe(at, peak), new Keyframe(clip.length, rest.y)) : new AnimationCurve(new Keyframe(0, rest.y));
			clip.SetCurve(path, typeof(Transform), "localPosition.x", new AnimationCurve(new Keyframe(0, rest.x)));
			clip.SetCurve(path, typeof(Transform), "localPosition.y", y);
			clip.SetCurve(path, typeof(Transform), "localPosition.z", new AnimationCurve(new Keyframe(0, rest.z)));
		}

		static AnimationClip Clip(Animation animation, string name, float length, WrapMode wrap)
		{
			AnimationClip clip = new AnimationClip { length = length, wrapMode = wrap };
			animation.AddClip(clip, name);
			return clip;
		}

		static AnimationClip On(this AnimationClip clip, string function, float time)
		{
			clip.AddEvent(new AnimationEvent { functionName = function, time = time });
			return clip;
		}

		// A team's logo on the score board, which shrinks into its place (TweenWidth, TweenHeight, TweenPosition).
		static UITexture Logo(string name, Transform parent)
		{
			UITexture logo = Tweened<UITexture>(name, parent);
			logo.gameObject.AddComponent<TweenWidth>().enabled = false;
			logo.gameObject.AddComponent<TweenHeight>().enabled = false;
			return logo;
		}

		static UILabel Label(string name, Transform parent, string text = "")
		{
			UILabel label = Add<UILabel>(name, parent);
			label.text = text;
			return label;
		}

		static UIButton GameButton(ButtonID id, Transform parent)
		{
			return Button(id, parent).GetComponent<UIButton>();
		}

		// UIGame's pages: playing (the score board, the buttons, the joystick), quarter end, pause (with its state, data and
		// quest pages), game over and reward (under a background with its Next button), and the statistics shown by the
		// pause's data page and by the game over.
		static void MatchUI(Court court)
		{
			Transform root = UIRoot("UI Root");
			UIGame game = Add<UIGame>("UIGame", root);
			game.dialog = Dialog(game.transform);
			TeamUser user = court.teamUser;

			game.widgetPlaying = Add<UIWidget>("widgetPlaying", game.transform);
			Transform playing = game.widgetPlaying.transform;
			court.lableTeamUserName = Label("lableTeamUserName", playing);
			court.lableTeamComputerName = Label("lableTeamComputerName", playing);
			court.labelTeamUserScore = Label("labelTeamUserScore", playing, "0");
			court.labelTeamComputerScore = Label("labelTeamComputerScore", playing, "0");
			court.labelQuarterTime = Label("labelQuarterTime", playing);
			court.lableQuarterNum = Label("lableQuarterNum", playing);
			court.lableOffenseTime = Label("lableOffenseTime", playing);
			court.labelShootPerecnt = Tweened<UILabel>("labelShootPerecnt", playing);
			court.textureTeamUserLogo = Logo("textureTeamUserLogo", playing);
			court.textureTeamComLogo = Logo("textureTeamComLogo", playing);
			user.spriteShoot = Add<UISprite>("spriteShoot", Button(ButtonID.BTN_UIGAME_SHOOT, playing).transform);
			user.spritePass = Add<UISprite>("spritePass", Button(ButtonID.BTN_UIGAME_PASS, playing).transform);
			Button(ButtonID.BTN_UIGAME_PAUSE, playing);
			user.spriteArrow = Add<UISprite>("spriteArrow", playing);
			game.joystick = Joystick(playing);
			Transform userEvent = Tweened<UIWidget>("eventUser", playing).transform;
			game.textureLogo_User_Event = Add<UITexture>("textureLogo_User_Event", userEvent);
			game.labelName_User_Event = Label("labelName_User_Event", userEvent);
			game.labelNum_User = Label("labelNum_User", userEvent);
			game.labelEvent_User = Label("labelEvent_User", userEvent);
			Transform comEvent = Tweened<UIWidget>("eventCom", playing).transform;
			game.textureLogo_Com_Event = Add<UITexture>("textureLogo_Com_Event", comEvent);
			game.labelName_Com_Event = Label("labelName_Com_Event", comEvent);
			game.labelNum_Com = Label("labelNum_Com", comEvent);
			game.labelEvent_Com = Label("labelEvent_Com", comEvent);
			game.spriteCountDown = Tweened<UISprite>("spriteCountDown", playing);
			game.labelTutorial = Label("labelTutorial", playing);
			game.spriteTutorialBg = Add<UISprite>("spriteTutorialBg", playing);
			game.spriteTutorialHand = Tweened<UITexture>("spriteTutorialHand", playing);

			game.widgetQuarterEnd = Widget("widgetQuarterEnd", game.transform, false);
			Transform quarterEnd = game.widgetQuarterEnd.transform;
			game.spriteLeftLine = Tweened<UISprite>("spriteLeftLine", quarterEnd);
			game.spriteRightLine = Tweened<UISprite>("spriteRightLine", quarterEnd);
			game.labelQuarter_QuarterEnd = Label("labelQuarter_QuarterEnd", Tweened<UIWidget>("title", quarterEnd).transform);
			Transform userSide = Add<UIWidget>("userSide", quarterEnd).transform, comSide = Add<UIWidget>("comSide", quarterEnd).transform;
			game.labelScore_User_QuarterEnd = Tweened<UILabel>("labelScore_User_QuarterEnd", userSide);
			game.labelName_User_QuarterEnd = Tweened<UILabel>("labelName_User_QuarterEnd", userSide);
			game.textureLogo_User_QuarterEnd = Tweened<UITexture>("textureLogo_User_QuarterEnd", userSide);
			game.labelScore_Com_QuarterEnd = Tweened<UILabel>("labelScore_Com_QuarterEnd", comSide);
			game.labelName_Com_QuarterEnd = Tweened<UILabel>("labelName_Com_QuarterEnd", comSide);
			game.textureLogo_Com_QuarterEnd = Tweened<UITexture>("textureLogo_Com_QuarterEnd", comSide);
			game.spriteStar_QuarterEnd = Tweened<UISprite>("spriteStar_QuarterEnd", quarterEnd);
			game.spriteChangeEnds = Add<UISprite>("spriteChangeEnds", quarterEnd);

			game.widgetPause = Widget("widgetPause", game.transform, false);
			Transform pause = game.widgetPause.transform;
			game.labelBtnNext = Label("labelBtnNext", Button(ButtonID.BTN_UIGAME_RESUME, pause).transform);
			game.ojLeftBtn = Node("ojLeftBtn", pause);
			game.labelBtnBack = Label("labelBtnBack", Button(ButtonID.BTN_UIGAME_QUIT, game.ojLeftBtn.transform).transform);
			game.btnState = GameButton(ButtonID.BTN_UIGAME_PAUSE_STATE, pause);
			game.labelState = Label("labelState", game.btnState.transform, "State");
			game.btnData = GameButton(ButtonID.BTN_UIGAME_PAUSE_DATA, pause);
			game.labelData = Label("labelData", game.btnData.transform, "Data");
			game.btnQuest = GameButton(ButtonID.BTN_UIGAME_PAUSE_QUEST, pause);
			game.labelBtnQuest = Label("labelBtnQuest", game.btnQuest.transform, "Quest");
			game.ojState = Node("ojState", pause);
			game.labeScoreUser_State = Label("labeScoreUser_State", game.ojState.transform);
			game.labeScoreCom_State = Label("labeScoreCom_State", game.ojState.transform);
			game.labelQuarter = Label("labelQuarter", game.ojState.transform);
			game.labelTime = Label("labelTime", game.ojState.transform);
			court.textureTeamUserLogo_Pause = Add<UITexture>("textureTeamUserLogo_Pause", game.ojState.transform);
			court.textureTeamComLogo_Pause = Add<UITexture>("textureTeamComLogo_Pause", game.ojState.transform);
			game.ojQuest = Node("ojQuest", pause);
			game.spriteQuestStars = Row<UISprite>("spriteQuestStar", 3, game.ojQuest.transform);
			game.labelQuest = Row<UILabel>("labelQuest", 3, game.ojQuest.transform);

			// Under UIGame itself: the pause's data page and the game over both show it.
			game.ojData = Node("ojData", game.transform);
			game.labeScoreUser_Data = Label("labeScoreUser_Data", game.ojData.transform);
			game.labeScoreCom_Data = Label("labeScoreCom_Data", game.ojData.transform);
			game.labelDataUser = Row<UILabel>("labelDataUser", 8, game.ojData.transform);
			game.labelDataCom = Row<UILabel>("labelDataCom", 8, game.ojData.transform);
			game.ojData.SetActive(false);

			// The game over's and the reward's background, with the Next button both pages share.
			game.widgetBg = Widget("widgetBg", game.transform, false);
			Label("labelNext", Button(ButtonID.BTN_UIGAME_RESUME, game.widgetBg.transform).transform, "Next");

			game.widgetGameOver = Widget("widgetGameOver", game.transform, false);
			Transform over = game.widgetGameOver.transform;
			game.labeScoreUser_GameOver = Label("labeScoreUser_GameOver", over);
			game.labeScoreCom_GameOver = Label("labeScoreCom_GameOver", over);
			game.spriteWinOrLose = Add<UISprite>("spriteWinOrLose", over);
			game.card_user = Card("card_user", over);
			game.card_com = Card("card_com", over);

			game.widgetReward = Widget("widgetReward", game.transform, false);
			Transform reward = game.widgetReward.transform;
			game.labelAchievement = Row<UILabel>("labelAchievement", 7, reward);
			game.labelStatus = Row<UILabel>("labelStatus", 7, reward);
			game.labelCount = Row<UILabel>("labelCount", 7, reward);
			game.labelRewardGem = Label("labelRewardGem", reward);
			CoinGroup(reward);
		}

		// The stick (MyJoystick, which the drag moves) and the area that receives NGUI's drag (Joystick).
		static MyJoystick Joystick(Transform parent)
		{
			Joystick area = Add<Joystick>("joystickArea", parent);
			area.js = Add<MyJoystick>("joystick", area.transform);
			area.js.radius = 60;
			area.js.radius_updownup = 30;
			return area.js;
		}
	}
}
