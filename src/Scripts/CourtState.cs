/*
 * Holds the court's game-flow states: opening, jump ball, playing, free throw, foul, baseline
 * inbound, quarter end and game over. Each is a lazily created singleton, and the Court passes
 * itself into enter, update and exit. The states keep no data of their own. They read and write
 * fields on the Court, such as readiness counters, foul type and fouling team, quarter number and
 * the team that will attack. They also drive shared singletons for UI, camera, ball, referee and
 * audio. Each state sets UI lock flags that decide which of pause, pass, shoot and joystick the
 * user may press.
 */
using UnityEngine;


public class CourtStateOpening : AbstractCourtState
{
    private static CourtStateOpening instance;
    CourtStateOpening()
    {
    }
    /// <summary>
    /// The constructor is private, so this is the only way to get the state. It builds one object
    /// on the first call and returns it from then on. The same pattern is repeated in every state
    /// below.
    /// </summary>
    public static CourtStateOpening getInstance()
    {
        if (instance == null)
        {
            instance = new CourtStateOpening();
        }
        return instance;
    }
    /// <summary>
    /// Plays the camera fly-in, resets the quarter clock and the jump-ball readiness counter, then
    /// locks all four UI controls so the user cannot act before tip-off.
    /// </summary>
    public override void enter(Court owner)
    {
        base.enter(owner);
        Instance<CameraController>.instance.myAnimation.Play(AnimationName.camera_opencourt);
        Instance<UIGame>.instance.show_playing();
        Instance<Referee>.instance.do_opening();
        owner.teamUser.OnOpening();
        owner.teamComputer.OnOpening();
        owner.resetQuarterTime();
        owner.count_ReadyToJumpBall = 0;
        Instance<UIGame>.instance.isLockPauseBtn = true;
        Instance<UIGame>.instance.isLockPassBtn = true;
        Instance<UIGame>.instance.isLockShootBtn = true;
        Instance<UIGame>.instance.isLockJoystick = true;
    }

    public override void update(Court owner, float deltaTime)
    {
        base.update(owner, deltaTime);
        // The jump ball starts when the counter equals exactly 10, or as soon as the user taps or
        // clicks. Input therefore skips the rest of the opening.
        if (owner.count_ReadyToJumpBall == 10)
        {
            owner.do_jumpball();
        }
        // On Android a touch counts on every frame it is held. Elsewhere only the frame the left
        // mouse button goes down counts.
        if (Global.isAndroid)
        {
            if (Input.touchCount > 0)
            {
                owner.do_jumpball();
            }
        }else
        if (Input.GetMouseButtonDown(0))
        {
            owner.do_jumpball();
        }
    }
}
public class CourtStateJumpBall : AbstractCourtState
{
    private static CourtStateJumpBall instance;
    CourtStateJumpBall()
    {
    }
    public static CourtStateJumpBall getInstance()
    {
        if (instance == null)
        {
            instance = new CourtStateJumpBall();
        }
        return instance;
    }
    public override void enter(Court owner)
    {
        // Stops the camera's opening animation and puts the camera back at the origin with the
        // default field of view, so the countdown starts from a fixed view.
        base.enter(owner);
        Instance<UIGame>.instance.show_countdown();
        Instance<CameraController>.instance.stopAnimation();
        Instance<CameraController>.instance.setPosition(Vector3.zero);
        Instance<CameraController>.instance.cameraMain.fieldOfView = Global.cameraFieldOfView;

        // When the computer logo's red channel is exactly 1, setAnimation runs on both logos: with
        // true for the user's and false for the computer's.
        if (owner.textureTeamComLogo.color.r == 1) {
            owner.setAnimation(owner.textureTeamUserLogo, 0, true);
            owner.setAnimation(owner.textureTeamComLogo, 0, false);
        }


        // Each player goes to the jump-ball spot with its index, user team on the left list and
        // computer on the right. Non-centres face the court origin. The centre faces the camera
        // position flattened to y=0, so it turns on the floor plane without tilting.
        for (int i = 0; i < Team.PlayerCount; i++)
        {
            owner.teamUser.getPlayer(i).setPosition(Global.posJumpBall_Left[i]);
            if (owner.teamUser.getPlayer(i).playerType != PlayerType.CENTER)
            {
                owner.teamUser.getPlayer(i).LookAt(Vector3.zero);
            }
            else {
                owner.teamUser.getPlayer(i).LookAt(MathHelper.setY(Instance<CameraController>.instance.getCameraPos(),0));
            }
        }
        for (int i = 0; i < Team.PlayerCount; i++)
        {
            owner.teamComputer.getPlayer(i).setPosition(Global.posJumpBall_Right[i]);
            if (owner.teamComputer.getPlayer(i).playerType != PlayerType.CENTER)
            {
                owner.teamComputer.getPlayer(i).LookAt(Vector3.zero);
            }else{
                owner.teamComputer.getPlayer(i).LookAt(MathHelper.setY(Instance<CameraController>.instance.getCameraPos(), 0));
            }
        }
    }
}
public class CourtStatePlaying : AbstractCourtState
{
    public static CourtStatePlaying instance;
    CourtStatePlaying()
    {
    }
    public static CourtStatePlaying getInstance()
    {   
        if (instance == null)
        {
            instance = new CourtStatePlaying();
        }
        return instance;
    }
    public override void enter(Court owner)
    {
        base.enter(owner);
        Instance<UIGame>.instance.show_playing();
    }
    /// <summary>
    /// Of the states here, only this one calls time_updateGameTime, so the game clock is frozen
    /// during every other state.
    /// </summary>
    public override void update(Court owner, float deltaTime)
    {
        base.update(owner, deltaTime);
        owner.time_updateGameTime();
    }
}
public class CourtStateFreeThrow : AbstractCourtState
{
    public static CourtStateFreeThrow instance;
    CourtStateFreeThrow()
    {
    }
    public static CourtStateFreeThrow getInstance()
    {   
        if (instance == null)
        {
            instance = new CourtStateFreeThrow();
        }
        return instance;
    }

    /// <summary>
    /// The team that did not foul takes OnFreeThrow and the fouling team takes OnParaFreeThrow. The
    /// readiness counter restarts at 0 for update to watch.
    /// </summary>
    public override void enter(Court owner) {
        base.enter(owner);
        owner.count_ReadyToFreeThrow = 0;
        if (owner.foulTeamType == TeamType.USER)
        {
            owner.teamComputer.OnFreeThrow();
            owner.teamUser.OnParaFreeThrow();
        }else{
            owner.teamUser.OnFreeThrow();
            owner.teamComputer.OnParaFreeThrow();
        }
        // Locks change only when the tutorial is finished or the tutorial type is the real game.
        // Otherwise the tutorial's own lock settings are left as they are. At first only pause is
        // free.
        if (GameData.IsFinishTutorial || TutorialController.preTutorialType == TutorialType.Game_RealGame) {
            Instance<UIGame>.instance.isLockPauseBtn = false;
            Instance<UIGame>.instance.isLockPassBtn = true;
            Instance<UIGame>.instance.isLockShootBtn = true;
            Instance<UIGame>.instance.isLockJoystick = true;
        }
    }

    public override void update(Court owner, float deltaTime) {
        base.update(owner, deltaTime);
        // Once the counter reaches 9, this runs every frame. If the user team fouled, pause and
        // pass are unlocked. Otherwise pause and shoot are unlocked. The joystick stays locked in
        // both cases.
        if (owner.count_ReadyToFreeThrow >= 9) {
            if (owner.foulTeamType == TeamType.USER)
            {
                if (GameData.IsFinishTutorial || TutorialController.preTutorialType == TutorialType.Game_RealGame) {
                    Instance<UIGame>.instance.isLockPauseBtn = false;
                    Instance<UIGame>.instance.isLockPassBtn = false;
                    Instance<UIGame>.instance.isLockShootBtn = true;
                    Instance<UIGame>.instance.isLockJoystick = true;
                }
            }else{
                if (GameData.IsFinishTutorial || TutorialController.preTutorialType == TutorialType.Game_RealGame) {
                    Instance<UIGame>.instance.isLockPauseBtn = false;
                    Instance<UIGame>.instance.isLockPassBtn = true;
                    Instance<UIGame>.instance.isLockShootBtn = false;
                    Instance<UIGame>.instance.isLockJoystick = true;
                }
            }
        }
    }

}
public class CourtStateFoul : AbstractCourtState
{
    public static CourtStateFoul instance;
    CourtStateFoul()
    {
    }
    public static CourtStateFoul getInstance()
    {   
        if (instance == null)
        {
            instance = new CourtStateFoul();
        }
        return instance;
    }

    /// <summary>
    /// Blows the whistle and idles whoever holds the ball: a user player directly, a computer
    /// player through its AI. If nobody holds it, foulPlayer stays null.
    /// </summary>
    public override void enter(Court owner) {
        base.enter(owner);
        Instance<Referee>.instance.do_whistle();
        Player foulPlayer = null;
        if (owner.teamUser.IsAnyOneControlBall()) {
            foulPlayer = owner.teamUser.getPlayer_ControlBall();
            foulPlayer.do_idle();
        }else
        if (owner.teamComputer.IsAnyOneControlBall()) {
            foulPlayer = owner.teamComputer.getPlayer_ControlBall();
            foulPlayer.AI.do_idle();
        }
        // Backcourt, charging, steal and outside fouls stop the ball and give a baseline inbound
        // to the team that did not foul. A block frees the ball and goes to free throws.
        // Random.Range(0, 2) uses the integer overload, which excludes the upper bound, so the
        // side-line spot is index 0 or 1.
        switch (owner.foulType) {
        case FoulType.BACKCOURT:
            Instance<Ball>.instance.setVelocityZero();
            Instance<Ball>.instance.do_idle();
            owner.do_baseline((owner.foulTeamType == TeamType.COMPUTER)?TeamType.USER:TeamType.COMPUTER, Global.posSideLine[Random.Range(0, 2)]);
            break;
        case FoulType.CHARGING:
            Instance<Ball>.instance.setVelocityZero();
            Instance<Ball>.instance.do_idle();
            owner.do_baseline((owner.foulTeamType == TeamType.COMPUTER)?TeamType.USER:TeamType.COMPUTER, Global.posSideLine[Random.Range(0, 2)]);
            break;
        case FoulType.STEAL:
            Instance<Ball>.instance.setVelocityZero();
            Instance<Ball>.instance.do_idle();
            // On a steal the ball holder tumbles; if nobody held the ball, only the inbound
            // happens.
            if (foulPlayer != null) {
                if (foulPlayer.teamType == TeamType.USER) {
                    foulPlayer.do_tumble();
                }else{
                    foulPlayer.AI.do_tumble();
                }
                foulPlayer.playAnimation(AnimationName.player_tumble_charging, 1, 0.8f);
            }
            owner.do_baseline((owner.foulTeamType == TeamType.COMPUTER)?TeamType.USER:TeamType.COMPUTER, Global.posSideLine[Random.Range(0, 2)]);
            break;
        case FoulType.BLOCK:
            Instance<Ball>.instance.getBallOutHand();
            owner.do_freethrow();
            break;
        case FoulType.OUTSIDE:
            Instance<Ball>.instance.setVelocityZero();
            Instance<Ball>.instance.do_idle();
            // An outside foul inbounds from pos_Out, the ball's stored out position, instead of a
            // random side line.
            owner.do_baseline( (owner.foulTeamType == TeamType.COMPUTER)?TeamType.USER:TeamType.COMPUTER, Instance<Ball>.instance.pos_Out);
            break;   

        }
    }
   
}
public class CourtStateBaseLine : AbstractCourtState
{
    public static CourtStateBaseLine instance;
    CourtStateBaseLine()
    {
    }
    public static CourtStateBaseLine getInstance()
    {
        if (instance == null)
        {
            instance = new CourtStateBaseLine();
        }
        return instance;
    }

    /// <summary>
    /// Sets attack and defence from teamType_WillOffense; any value other than COMPUTER gives the
    /// user the ball. Both teams' half-court flags are cleared. The attacking team inbounds at
    /// posBaseLine while the other takes OnParaBaseLine.
    /// </summary>
    public override void enter(Court owner) {
        base.enter(owner);
        if (owner.teamType_WillOffense == TeamType.COMPUTER)
        {
            owner.teamComputer.setIsOffense(true);
            owner.teamUser.setIsOffense(false);

            owner.teamComputer.setIsCrossHalfCourt(false);
            owner.teamUser.setIsCrossHalfCourt(false);
            owner.teamComputer.OnBaseLine(owner.posBaseLine);
            owner.teamUser.OnParaBaseLine();
        }else{
            owner.teamUser.setIsOffense(true);
            owner.teamComputer.setIsOffense(false);
            owner.teamUser.setIsCrossHalfCourt(false);
            owner.teamComputer.setIsCrossHalfCourt(false);
            owner.teamUser.OnBaseLine(owner.posBaseLine);
            owner.teamComputer.OnParaBaseLine();
        }
    }
   
}
public class CourtStateQuarterEnd : AbstractCourtState
{
    public static CourtStateQuarterEnd instance;
    CourtStateQuarterEnd()
    {
    }
    public static CourtStateQuarterEnd getInstance()
    {   
        if (instance == null)
        {
            instance = new CourtStateQuarterEnd();
        }
        return instance;
    }

    /// <summary>
    /// Advances quarter_num. When it reaches 3, both teams switch attacking direction. The user
    /// team is put under AI, and all players of both teams go into their quarter-end routine.
    /// </summary>
    public override void enter(Court owner) {
        base.enter(owner);
        owner.quarter_num++;
        if (owner.quarter_num == 3) {
            owner.teamUser.changeOffenseDirection();
            owner.teamComputer.changeOffenseDirection();
        }
        owner.teamUser.setIsAllAI(true);
        for (int i = 0; i < Team.PlayerCount; i++) {
            owner.teamUser.getPlayer(i).AI.do_quarterend();
            owner.teamComputer.getPlayer(i).AI.do_quarterend();
        }
        // The ball is stopped only when no shot is in the air, so a shot released before the
        // buzzer can still land.
        if (!Instance<Ball>.instance.isShooting) {
            Instance<Ball>.instance.setVelocityZero();
            Instance<Ball>.instance.do_idle();
        }
        // From quarter_num 5 on, the time-up sound plays each time a quarter ends.
        if (owner.quarter_num >= 5) {
            Instance<AudioController>.instance.play(AudioType.Sound_timeup);
        }
        // This flag is cleared here and set in update, so the quarter-end panel is shown only once
        // per stop.
        owner.isShowedQuarterEnd = false;

    }
    public override void update(Court owner, float deltaTime) {
        base.update(owner, deltaTime);
        // Waits until the ball is not being shot and sits below y 0.4. At quarter_num 5 or later
        // with unequal scores the game ends. Otherwise the quarter-end panel is shown once, so a
        // tie at 5 or later goes on to another period.
        if (!Instance<Ball>.instance.isShooting) {
            Instance<Ball>.instance.do_idle();
        }
        if (!Instance<Ball>.instance.isShooting) {
            if (Instance<Ball>.instance.getPosition().y < 0.4f) {
                if (owner.quarter_num >= 5 && owner.teamUser.Score != owner.teamComputer.Score) {
                    owner.do_over();
                }else {
                    if (!owner.isShowedQuarterEnd) {
                        Instance<UIGame>.instance.show_quarterend();
                        owner.isShowedQuarterEnd = true;
                    }
                }
            }
        }
        // Input starts the next quarter only while the game continues. The quarter-end panel must
        // be the current widget and more than 1.5 s must have passed in this state. On Android no
        // full-screen platform overlay may be showing either.
        if (owner.quarter_num < 5 || owner.teamUser.Score == owner.teamComputer.Score) {
            if (Global.isAndroid) {
                if (Input.touchCount > 0) {
                    if (Instance<UIGame>.instance.currentWidget == Instance<UIGame>.instance.widgetQuarterEnd) {
                        if (owner.stateMachine.timeInState > 1.5f) {
                            if (!Platform.isFullScreenShowing()) {
                                startNextQuarter(owner);
                            }
                        }
                    }
                }
            }else
            if (Input.GetMouseButtonDown(0)) {
                if (Instance<UIGame>.instance.currentWidget == Instance<UIGame>.instance.widgetQuarterEnd) {
                    if (owner.stateMachine.timeInState > 1.5f) {
                        startNextQuarter(owner);
                    }
                }
            }
        }
        // After 10 s, a ball still above 0.4 is set to y 0.1. The y below 0.4 check above can then
        // pass on the following frame.
        if (owner.stateMachine.timeInState > 10f) {
            if (Instance<Ball>.instance.getPosition().y > 0.4f) {
                Instance<Ball>.instance.setPosition(MathHelper.setY(Instance<Ball>.instance.getPosition(), 0.1f));
            }
        }

    }

    /// <summary>
    /// Leaving a quarter end entered at quarter_num 5 or later counts one more OTCount. The clock
    /// resets, and the user's controlled player gets control back in idle.
    /// </summary>
    public override void exit(Court owner) {
        base.exit(owner);
        if (owner.quarter_num >= 5) {
            owner.OTCount++;
        }
        owner.resetQuarterTime();
        owner.teamUser.setIsAllAI(false);
        owner.teamUser.player_control.do_idle();
    }

    /// <summary>
    /// Restarts play with an outside inbound, so one team starts with the ball and there is no jump
    /// ball. The isLockPauseBtn, isLockPassBtn, isLockShootBtn and isLockJoystick flags are not
    /// touched here.
    /// </summary>
    private void startNextQuarter(Court owner) {
        Instance<UIGame>.instance.isCountingDown = false;
        Instance<UIGame>.instance.show_playing();
        // Possession alternates by quarter parity and jump-ball winner. Example: the user won the
        // tip and quarter_num is 2, so the foul is charged to USER and the computer inbounds. At
        // quarter 3 the user inbounds.
        if (owner.isUserGetJumpBall && owner.quarter_num%2==0 || !owner.isUserGetJumpBall && owner.quarter_num%2==1) {
            // The inbound spot is the baseline opposite the attacking direction: LEFT gives the
            // right baseline. It is then flattened to y=0.
            Instance<Ball>.instance.pos_Out = (owner.teamComputer.offenseDirection == OffenseDirection.LEFT)?Global.posBaseLineRight : Global.posBaseLineLeft;
            Instance<Ball>.instance.pos_Out = MathHelper.setY(Instance<Ball>.instance.pos_Out, 0);
            owner.do_foul(FoulType.OUTSIDE, TeamType.USER);
            for (int i = 0; i < Team.PlayerCount; i++) {
                // This relies on do_foul having already put an inbounder into the baseline AI
                // state. The first such player found is moved to its target, given the ball and
                // turned toward the receiver. The loop stops after the first match. If none is
                // found, players and camera are left as they are.
                if (owner.teamComputer.getPlayer(i).AI.isInState(PlayerAIState_BaseLine.getInstance())) {
                    owner.teamComputer.getPlayer(i).setPosition(owner.teamComputer.getPlayer(i).bassline_targetPos);
                    owner.teamComputer.getPlayer(i).getBallInHand();
                    owner.teamComputer.getPlayer(i).do_dribble_run();
                    owner.teamComputer.getPlayer(i).LookAt(owner.teamComputer.getPlayer_AcceptBaseLine().getPosition());
                    // Attacking right sets a 60 degree yaw and the left camera position. Otherwise
                    // it sets a 120 degree yaw and the right position. Both use a 30 degree field
                    // of view.
                    if (owner.teamComputer.offenseDirection == OffenseDirection.RIGHT) {
                        Instance<CameraController>.instance.cameraMain.transform.rotation = Quaternion.Euler(MathHelper.setY(Instance<CameraController>.instance.cameraMain.transform.eulerAngles,60f));
                        Instance<CameraController>.instance.cameraMain.fieldOfView = 30f;
                        Instance<CameraController>.instance.cameraMain.transform.localPosition = Global.cameraPos_Left;
                    }else{
                        Instance<CameraController>.instance.cameraMain.transform.rotation = Quaternion.Euler(MathHelper.setY(Instance<CameraController>.instance.cameraMain.transform.eulerAngles,120f));
                        Instance<CameraController>.instance.cameraMain.fieldOfView = 30f;
                        Instance<CameraController>.instance.cameraMain.transform.localPosition = Global.cameraPos_Right;
                    }

                    break;
                }
            }
        }else {
            // Same setup as the branch above with the teams swapped: the computer is charged, so
            // the user team inbounds.
            Instance<Ball>.instance.pos_Out = (owner.teamUser.offenseDirection == OffenseDirection.LEFT)?Global.posBaseLineRight : Global.posBaseLineLeft;
            Instance<Ball>.instance.pos_Out = MathHelper.setY(Instance<Ball>.instance.pos_Out, 0);
            owner.do_foul(FoulType.OUTSIDE, TeamType.COMPUTER);
            for (int i = 0; i < Team.PlayerCount; i++) {
                // Same loop as for the computer team: the first user player in the baseline state
                // takes the ball, and the camera is set from the user team's attacking direction.
                if (owner.teamUser.getPlayer(i).AI.isInState(PlayerAIState_BaseLine.getInstance())) {
                    owner.teamUser.getPlayer(i).setPosition(owner.teamUser.getPlayer(i).bassline_targetPos);
                    owner.teamUser.getPlayer(i).getBallInHand();
                    owner.teamUser.getPlayer(i).do_dribble_run();
                    owner.teamUser.getPlayer(i).LookAt(owner.teamUser.getPlayer_AcceptBaseLine().getPosition());
                    if (owner.teamUser.offenseDirection == OffenseDirection.RIGHT) {
                        Instance<CameraController>.instance.cameraMain.transform.rotation = Quaternion.Euler(MathHelper.setY(Instance<CameraController>.instance.cameraMain.transform.eulerAngles,60f));
                        Instance<CameraController>.instance.cameraMain.fieldOfView = 30f;
                        Instance<CameraController>.instance.cameraMain.transform.localPosition = Global.cameraPos_Left;
                    }else{
                        Instance<CameraController>.instance.cameraMain.transform.rotation = Quaternion.Euler(MathHelper.setY(Instance<CameraController>.instance.cameraMain.transform.eulerAngles,120f));
                        Instance<CameraController>.instance.cameraMain.fieldOfView = 30f;
                        Instance<CameraController>.instance.cameraMain.transform.localPosition = Global.cameraPos_Right;
                    }
                    break;
                }
            }
        }
    }

}
public class CourtStateOver : AbstractCourtState
{
    public static CourtStateOver instance;
    CourtStateOver()
    {
    }
    public static CourtStateOver getInstance()
    {   
        if (instance == null)
        {
            instance = new CourtStateOver();
        }
        return instance;
    }

    /// <summary>
    /// Hands the user team to AI and freezes both teams in the quarter-end routine. The opening
    /// camera clip is then played backward from its end at 0.7 speed.
    /// </summary>
    public override void enter(Court owner) {
        base.enter(owner);
        owner.teamUser.setIsAllAI(true);
        for (int i = 0; i < Team.PlayerCount; i++) {
            owner.teamUser.getPlayer(i).AI.do_quarterend();
            owner.teamComputer.getPlayer(i).AI.do_quarterend();
        }
        Instance<CameraController>.instance.myAnimation[AnimationName.camera_opencourt].time = Instance<CameraController>.instance.myAnimation[AnimationName.camera_opencourt].length;
        Instance<CameraController>.instance.myAnimation[AnimationName.camera_opencourt].speed = -0.7f;
        Instance<CameraController>.instance.myAnimation.Play(AnimationName.camera_opencourt);
        // Invoke calls the Court's showGameOver method by name after 3 s, so the reversed camera
        // move plays first.
        owner.Invoke("showGameOver", 3);

    }
   
}
