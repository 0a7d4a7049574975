/*
 * Runs the in-match interface of a basketball game. It switches among the playing, pause,
 * quarter-end, game-over and reward screens, animates the team event banners, and runs the 3-2-1
 * countdown that leads into the jump ball. Button presses and desktop keys are routed through
 * handleClick into calls on the Court singleton and its user team. The show_ methods share
 * currentWidget as the single record of which screen is up, and handleClick moves between screens
 * in the order playing, pause, playing, or game over, reward, scene exit. At game over the code
 * banks achievement totals and advances the saved playoff bracket, simulating the other teams'
 * games; init_reward then credits coins and gems and reveals them row by row.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Singleton screen controller reached through Instance&lt;UIGame&gt;.instance; the tutorial hand
/// methods near the end use that same path on themselves.
/// </summary>
public class UIGame : Instance<UIGame>
{
    /// <summary>
    /// Root widgets of each screen. Each show_ method activates its own widget and deactivates only
    /// the ones it lists, so the set that is visible depends on which show_ method ran last.
    /// </summary>
    public UIWidget widgetPause;
    public UIWidget widgetPlaying;
    public UIWidget widgetGameOver;
    public UIWidget widgetReward;
    public UIWidget widgetQuarterEnd;
    public UIWidget widgetBg;
    /// <summary>
    /// Left-hand button group: shown on the pause screen, hidden on the game-over and reward
    /// screens.
    /// </summary>
    public GameObject ojLeftBtn;

    /// <summary>
    /// Title images chosen by screen: index 0 for pause, 1 for game over, 2 for reward. After each
    /// swap textureTitle is resized to the new image's pixel size.
    /// </summary>
    public Texture[] textureTitles;
    public UITexture textureTitle;
    public UILabel labelName_User_Event;
    public UILabel labelName_Com_Event;
    public UILabel labelEvent_User;
    public UILabel labelEvent_Com;
    public UILabel labelNum_User;
    public UILabel labelNum_Com;
    public UITexture textureLogo_User_Event;
    public UITexture textureLogo_Com_Event;

    /// <summary>
    /// The countdown sprite cycles through the count3, count2 and count1 sprite names and fades in
    /// at each step.
    /// </summary>
    public UISprite spriteCountDown;
    /// <summary>
    /// True from show_countdown until jumpball finishes. While it is set, show_countdown ignores
    /// repeat calls and show_playing leaves the countdown sprite visible, so a pause during the
    /// countdown does not hide it on resume.
    /// </summary>
    public bool isCountingDown = false;
    public MyJoystick joystick;

    public UILabel labelTutorial;
    public UISprite spriteTutorialBg;
    public UITexture spriteTutorialHand;

    /// <summary>
    /// Score labels of the pause screen's Data and State panels, filled by init_pause.
    /// init_gameover hides the Data pair.
    /// </summary>
    public UILabel labeScoreUser_Data;
    public UILabel labeScoreCom_Data;
    public UILabel labeScoreUser_State;
    public UILabel labeScoreCom_State;
    /// <summary>
    /// One label per stat row and side. init_pause and init_gameover fill eight of each, indexed by
    /// the PauseDataType values 0 to 7.
    /// </summary>
    public UILabel[] labelDataUser;
    public UILabel[] labelDataCom;
    public UILabel labelBtnNext;
    public UILabel labelBtnBack;
    public UILabel labelQuarter;
    public UILabel labelTime;

    /// <summary>
    /// Three quest stars and three quest lines, filled only when the Quest tab is pressed on the
    /// pause screen.
    /// </summary>
    public UISprite[] spriteQuestStars;
    public UILabel[] labelQuest;
    public GameObject ojQuest;

    public GameObject ojData;
    public GameObject ojState;
    public UIButton btnState;
    public UIButton btnData;
    public UIButton btnQuest;
    public UILabel labelData;
    public UILabel labelState;
    public UILabel labelBtnQuest;

    /// <summary>
    /// Quarter-end screen parts. init_quarterend fills these and tweens them in;
    /// play_ChangeOffenseDirection swaps the two teams' score, logo and name between the left and
    /// right parents.
    /// </summary>
    public UILabel labelQuarter_QuarterEnd;
    public UILabel labelName_User_QuarterEnd;
    public UILabel labelName_Com_QuarterEnd;
    public UILabel labelScore_User_QuarterEnd;
    public UILabel labelScore_Com_QuarterEnd;
    public UITexture textureLogo_User_QuarterEnd;
    public UITexture textureLogo_Com_QuarterEnd;
    public UISprite spriteStar_QuarterEnd;
    public UISprite spriteLeftLine;
    public UISprite spriteRightLine;
    public UISprite spriteChangeEnds;

    /// <summary>
    /// Team cards on the game-over screen, refreshed from the indexes chosen on the team selection
    /// screen.
    /// </summary>
    public UICard card_user;
    public UICard card_com;

    public UITexture textureTitleBg;
    public UILabel labeScoreUser_GameOver;
    public UILabel labeScoreCom_GameOver;
    public UISprite spriteWinOrLose;

    /// <summary>
    /// Row slots of the reward list. init_reward fills at most seven rows: the result plus one row
    /// each for dunks, threes, steals, blocks, great score and league reward.
    /// </summary>
    public UILabel[] labelAchievement;
    public UILabel[] labelStatus;
    public UILabel[] labelCount;
    public UILabel labelRewardGem;

    public UIDialog dialog;

    /// <summary>
    /// Screen that is currently up. Each show_ method returns early when its own widget is already
    /// current, and Update and handleClick branch on it.
    /// </summary>
    public UIWidget currentWidget = null;
    /// <summary>
    /// Counts pause, quarter-end and game-over screens shown in this scene. The full-screen view is
    /// asked for only when the count is even, so at most every second such screen shows it.
    /// </summary>
    private int countOfFullSceen = 0;
    /// <summary>
    /// Set once the pause screen has been shown; show_gameover reads it.
    /// </summary>
    private bool isShowedPause = false;

    /// <summary>
    /// Set while the S key is held on non-Android platforms; cleared on key release.
    /// </summary>
    public bool isPressingShoot = false;
    /// <summary>
    /// Control locks. handleClick reads the pause, shoot and pass locks and ignores presses while
    /// they are set. jumpball and the tutorial branches of handleClick write all four.
    /// </summary>
    public bool isLockPauseBtn = false;
    public bool isLockShootBtn = false;
    public bool isLockPassBtn = false;
    public bool isLockJoystick = false;

    /// <summary>
    /// currentWidget starts as null, so the early return in show_playing cannot fire here and the
    /// playing screen is always set up first.
    /// </summary>
    void Start()
    {
        Debug.Log("GameStart");

        Platform.setShowedRate("RR");

        show_playing();
        isCountingDown = false;
        countOfFullSceen = 0;
        isShowedPause = false;
    }

    /// <summary>
    /// Opens the pause screen: saves progress, freezes game time, fills the stats panels and stops
    /// crowd audio. A repeat call while the screen is already paused does nothing.
    /// </summary>
    public void show_pause()
    {
        if (currentWidget == widgetPause)
            return;
        // Progress is saved before time stops, so leaving the app from the pause screen keeps the
        // current GameData.
        GameData.save();
        currentWidget = widgetPause;
        // With timeScale at 0, scaled-time waits such as the countdown steps and the banner hide
        // timer stop until show_playing sets it back to 1.
        Time.timeScale = 0;

        widgetPause.gameObject.SetActiveRecursively(true);
        widgetPlaying.gameObject.SetActiveRecursively(false);
        ojLeftBtn.gameObject.SetActiveRecursively(true);

        // The next and back buttons are shared across screens. Here they read Resume and Quit, and
        // handleClick picks the action from currentWidget rather than from the label.
        labelBtnNext.text = "Resume";
        labelBtnBack.text = "Quit";
        textureTitle.mainTexture = textureTitles[0];
        textureTitle.SetDimensions(textureTitle.mainTexture.width, textureTitle.mainTexture.height);

        init_pause();

        Instance<AudioController>.instance.play(AudioType.Music_ui);
        Instance<AudioController>.instance.stop(AudioType.Sound_audience_playing);

        // The feature view opens only once the tutorial is finished or during the tutorial's
        // real-game step. The same test gates event banners and rewards elsewhere in this class.
        if (GameData.IsFinishTutorial || TutorialController.preTutorialType == TutorialType.Game_RealGame)
        {
            Platform.showFeatureView();
        }

        // Worked example: the first pause makes the count 1, so nothing shows. A quarter end
        // afterwards makes it 2, so the full-screen view shows if the platform reports it ready.
        countOfFullSceen++;
        if ((countOfFullSceen % 2 == 0) && Platform.isFullScreenReady())
        {
            Platform.showFullScreen(false);
        }
        isShowedPause = true;
    }

    /// <summary>
    /// Reward screen, reached by pressing Next on the game-over screen or directly from
    /// EndTutorial.
    /// </summary>
    public void show_reward()
    {
        if (currentWidget == widgetReward)
            return;
        currentWidget = widgetReward;

        labelBtnNext.text = "Next";

        widgetReward.gameObject.SetActiveRecursively(true);
        widgetGameOver.gameObject.SetActiveRecursively(false);
        ojData.SetActiveRecursively(false);
        ojLeftBtn.gameObject.SetActiveRecursively(false);

        textureTitle.mainTexture = textureTitles[2];
        textureTitle.SetDimensions(textureTitle.mainTexture.width, textureTitle.mainTexture.height);

        // init_reward credits every coin and gem before its first yield, so the whole payout is
        // banked during this call. Only the row-by-row display runs on later frames.
        StartCoroutine(init_reward());

        Instance<AudioController>.instance.play(AudioType.Music_ui);
        Instance<AudioController>.instance.stop(AudioType.Sound_audience_playing);
        // Any open dialog is hidden so it cannot cover the reward list.
        dialog.gameObject.SetActiveRecursively(false);
        Platform.closeFeatureView();
    }

    /// <summary>
    /// Returns to live play. It restores normal time, hides the other screens and banners, and
    /// copies team names and logos from the Court so the event banners match the scoreboard.
    /// </summary>
    public void show_playing()
    {
        if (currentWidget == widgetPlaying)
            return;
        currentWidget = widgetPlaying;
        Time.timeScale = 1;

        widgetPlaying.gameObject.SetActiveRecursively(true);
        widgetPause.gameObject.SetActiveRecursively(false);
        widgetQuarterEnd.gameObject.SetActiveRecursively(false);
        widgetReward.gameObject.SetActiveRecursively(false);

        // The Court's shot-percentage label is hidden whenever play resumes.
        Instance<Court>.instance.labelShootPerecnt.gameObject.SetActiveRecursively(false);

        // Both event banners start hidden; show_event turns one on at a time.
        textureLogo_Com_Event.transform.parent.gameObject.SetActiveRecursively(false);
        textureLogo_User_Event.transform.parent.gameObject.SetActiveRecursively(false);

        labelName_Com_Event.text = Instance<Court>.instance.lableTeamComputerName.text;
        labelName_User_Event.text = Instance<Court>.instance.lableTeamUserName.text;
        textureLogo_User_Event.mainTexture = Instance<Court>.instance.textureTeamUserLogo.mainTexture;
        textureLogo_Com_Event.mainTexture = Instance<Court>.instance.textureTeamComLogo.mainTexture;
        // MakePixelPerfect sets each logo to its native texture size, and the next lines shrink it
        // to 30 percent. The scale must be applied after that call or it would be overwritten.
        textureLogo_User_Event.MakePixelPerfect();
        textureLogo_Com_Event.MakePixelPerfect();
        textureLogo_User_Event.transform.localScale = Vector3.one * 0.3f;
        textureLogo_Com_Event.transform.localScale = Vector3.one * 0.3f;

        // A countdown still in progress keeps its sprite, because its coroutines continue once
        // time resumes.
        if (!isCountingDown)
            spriteCountDown.gameObject.SetActiveRecursively(false);

        labelTutorial.gameObject.SetActiveRecursively(false);
        spriteTutorialHand.gameObject.SetActiveRecursively(false);
        spriteTutorialBg.gameObject.SetActiveRecursively(false);

        Instance<AudioController>.instance.stop(AudioType.Music_ui);
        Instance<AudioController>.instance.play(AudioType.Sound_audience_playing);
        Platform.closeFeatureView();
    }

    /// <summary>
    /// Quarter-end screen: fills the scores and tweens, counts toward the full-screen view and
    /// switches to menu music. Unlike pause, it leaves timeScale unchanged.
    /// </summary>
    public void show_quarterend()
    {
        if (currentWidget == widgetQuarterEnd)
            return;
        currentWidget = widgetQuarterEnd;

        widgetPlaying.gameObject.SetActiveRecursively(false);
        widgetQuarterEnd.gameObject.SetActiveRecursively(true);

        init_quarterend();

        countOfFullSceen++;
        if ((countOfFullSceen % 2 == 0) && Platform.isFullScreenReady())
        {
            Platform.showFullScreen(false);
        }

        Instance<AudioController>.instance.play(AudioType.Music_ui);
        Instance<AudioController>.instance.stop(AudioType.Sound_audience_playing);
    }

    /// <summary>
    /// Ends the match on screen, then carries out its bookkeeping: bracket update, achievement
    /// totals and analytics events, in that order.
    /// </summary>
    public void show_gameover()
    {
        Debug.Log("GameOver");

        // The rate flag is set before the pause check, so it is recorded even when the method
        // returns early.
        Platform.setShowedRate("RR");

        if (currentWidget == widgetPause)
            return;
        currentWidget = widgetGameOver;

        // If the pause screen was never opened in this match, its widget is switched on and
        // straight off once before the game-over screen is built.
        if (!isShowedPause)
        {
            widgetPause.gameObject.SetActiveRecursively(true);
            widgetPause.gameObject.SetActiveRecursively(false);
        }

        widgetPlaying.gameObject.SetActiveRecursively(false);
        widgetQuarterEnd.gameObject.SetActiveRecursively(false);
        widgetBg.gameObject.SetActiveRecursively(true);
        widgetGameOver.gameObject.SetActiveRecursively(true);
        ojLeftBtn.gameObject.SetActiveRecursively(false);

        labelBtnNext.text = "Next";

        // Title index 1 is the game-over image.
        textureTitle.mainTexture = textureTitles[1];
        textureTitle.SetDimensions(textureTitle.mainTexture.width, textureTitle.mainTexture.height);

        // init_gameover fills the display from the Court. handleGameOverLogic then writes this
        // game's result into the saved bracket for the current mode.
        init_gameover();
        handleGameOverLogic();

        Instance<AudioController>.instance.play(AudioType.Music_ui);

        // The win or lose sound plays over the menu music started just above.
        if (Court.isUserWin)
        {
            Instance<AudioController>.instance.play(AudioType.Sound_win);
        }
        else
        {
            Instance<AudioController>.instance.play(AudioType.Sound_lose);
        }

        Instance<AudioController>.instance.stop(AudioType.Sound_audience_playing);


        if (GameData.IsFinishTutorial || TutorialController.preTutorialType == TutorialType.Game_RealGame)
        {
            Platform.showFeatureView();
        }

        // This shares the full-screen counter with pause and quarter end.
        countOfFullSceen++;
        if ((countOfFullSceen % 2 == 0) && Platform.isFullScreenReady())
        {
            Platform.showFullScreen(false);
        }



        // Lifetime achievement totals grow by the user side's numbers from this game only. The win
        // counter moves only on a win.
        if (Court.isUserWin)
            GameData.Achieve_Win++;
        GameData.Achieve_Score += Instance<Court>.instance.teamUser.Score;
        GameData.Achieve_3Point += Instance<Court>.instance.count_PauseData_User[(int)PauseDataType.THREEPOINTS];
        GameData.Achieve_Dunk += Instance<Court>.instance.count_PauseData_User[(int)PauseDataType.SLAMDUNKS];
        GameData.Achieve_Pass += Instance<Court>.instance.count_PauseData_User[(int)PauseDataType.PASSES];
        GameData.Achieve_Steal += Instance<Court>.instance.count_PauseData_User[(int)PauseDataType.STEALS];
        GameData.Achieve_Block += Instance<Court>.instance.count_PauseData_User[(int)PauseDataType.BLOCKS];

        // Analytics result code: 0 for a win, 1 for a loss. Quick play and level mode have their
        // own events; every other mode is reported as a league with its mode number.
        if (UIChooseMode.gameMode == GameMode.QUICKPLAY)
        {
            Platform.flurryEventQuickPlayResult(Court.isUserWin ? 0 : 1);
        }
        else if (UIChooseMode.gameMode != GameMode.LEVELMODE)
        {
            Platform.flurryEventLeaguePlayResult(Court.isUserWin ? 0 : 1);
            Platform.flurryEventPlayLeagueCount((int)UIChooseMode.gameMode);
        }
        else
        {
            if (Court.isUserWin)
            {
                Platform.flurryLevel_Win(UIChooseLevel.currentSelectLevel);
            }
            else
            {
                Platform.flurryLevel_Lose(UIChooseLevel.currentSelectLevel);
            }
        }
    }

    /// <summary>
    /// Slides in a team's event banner showing a number and text. It is skipped unless live play is
    /// on screen and the tutorial is finished or in its real-game step. The banner slides out three
    /// seconds later.
    /// </summary>
    public void show_event(bool isUsers, int num, string strEvent)
    {
        if (currentWidget != widgetPlaying)
            return;

        if (!(GameData.IsFinishTutorial || TutorialController.preTutorialType == TutorialType.Game_RealGame))
        {
            return;
        }

        if (isUsers)
        {
            textureLogo_User_Event.transform.parent.gameObject.SetActiveRecursively(true);
            labelNum_User.text = num.ToString();
            labelEvent_User.text = strEvent;

            TweenPosition tp = textureLogo_User_Event.transform.parent.GetComponent<TweenPosition>();
            tp.enabled = true;
            // Positions are scaled on x only. With factor 1, the user banner moves from x -500 to
            // -308 in 0.3 s, and the computer banner mirrors this from 500 to 308.
            tp.from.Set(-500 * MyScreen.factor, 90, 0);
            tp.to.Set(-308 * MyScreen.factor, 90, 0);
            tp.duration = 0.3f;
            tp.ResetToBeginning();
            tp.PlayForward();
            // Clearing onFinished drops any hideEvent callback left from an earlier slide-out, so
            // the slide-in does not deactivate the banner when it ends.
            tp.onFinished.Clear();

            // The hide coroutine receives the same x values reversed, so the banner returns the
            // way it came.
            StartCoroutine(play_hide_event(textureLogo_User_Event, -308, -500));
        }
        else
        {
            textureLogo_Com_Event.transform.parent.gameObject.SetActiveRecursively(true);
            labelNum_Com.text = num.ToString();
            labelEvent_Com.text = strEvent;

            TweenPosition tp1 = textureLogo_Com_Event.transform.parent.GetComponent<TweenPosition>();
            tp1.enabled = true;
            tp1.from.Set(500 * MyScreen.factor, 90, 0);
            tp1.to.Set(308 * MyScreen.factor, 90, 0);
            tp1.duration = 0.3f;
            tp1.ResetToBeginning();
            tp1.PlayForward();
            tp1.onFinished.Clear();

            StartCoroutine(play_hide_event(textureLogo_Com_Event, 308, 500));
        }
    }

    /// <summary>
    /// Waits three seconds of scaled time, so the wait pauses along with the game, and then tweens
    /// the banner's parent from fromX to toX. hideEvent is attached to run when the tween ends.
    /// </summary>
    IEnumerator play_hide_event(UITexture texture, float fromX, float toX)
    {
        yield return new WaitForSeconds(3f);
        TweenPosition tp1 = texture.transform.parent.GetComponent<TweenPosition>();
        tp1.enabled = true;
        tp1.from.Set(fromX * MyScreen.factor, 90, 0);
        tp1.to.Set(toX * MyScreen.factor, 90, 0);
        tp1.duration = 0.3f;
        tp1.ResetToBeginning();
        tp1.PlayForward();
        tp1.SetOnFinished(hideEvent);
    }

    /// <summary>
    /// NGUI sets UITweener.current to the tweener whose finish is being reported, so this
    /// deactivates the banner that just slid out.
    /// </summary>
    void hideEvent()
    {
        UITweener.current.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Starts the 3-2-1 countdown. Each step fades its sprite in over 0.5 s and plays a tick, and
    /// the coroutines below advance it. The isCountingDown guard keeps a second call from starting
    /// a parallel chain.
    /// </summary>
    public void show_countdown()
    {
        if (isCountingDown)
            return;
        isCountingDown = true;

        spriteCountDown.gameObject.SetActiveRecursively(true);
        spriteCountDown.spriteName = "sprite_game_count3";
        spriteCountDown.MakePixelPerfect();

        TweenAlpha t1 = spriteCountDown.gameObject.GetComponent<TweenAlpha>();
        t1.enabled = true;
        t1.from = 0;
        t1.to = 1;
        t1.duration = 0.5f;
        t1.ResetToBeginning();
        t1.PlayForward();
        t1.onFinished.Clear();
        // Each step starts the next one, and the last step hands off to jumpball.
        StartCoroutine(changeCountDownSpriteTo2());

        Instance<AudioController>.instance.play(AudioType.Sound_countdown);
    }

    /// <summary>
    /// Shows 2 after at least one second of scaled time. It then keeps waiting until the Court is
    /// in its playing or jump-ball state, so the count does not advance in any other state.
    /// </summary>
    IEnumerator changeCountDownSpriteTo2()
    {
        yield return new WaitForSeconds(1f);
        while (!Instance<Court>.instance.isInState(CourtStatePlaying.getInstance()) && !Instance<Court>.instance.isInState(CourtStateJumpBall.getInstance()))
        {
            // Yielding 0 resumes on the next frame, so the state is checked once per frame.
            yield return 0;
        }
        spriteCountDown.spriteName = "sprite_game_count2";
        spriteCountDown.MakePixelPerfect();

        TweenAlpha t1 = spriteCountDown.gameObject.GetComponent<TweenAlpha>();
        t1.enabled = true;
        t1.from = 0;
        t1.to = 1;
        t1.duration = 0.5f;
        t1.ResetToBeginning();
        t1.PlayForward();
        t1.onFinished.Clear();
        StartCoroutine(changeCountDownSpriteTo1());

        Instance<AudioController>.instance.play(AudioType.Sound_countdown);
    }

    /// <summary>
    /// Shows 1 by the same rules. Here jumpball is attached to the fade-in's finish instead of
    /// another timer. With no waiting on state, the timeline is 3 at 0 s, 2 at 1 s, 1 at 2 s and
    /// the jump ball at 2.5 s.
    /// </summary>
    IEnumerator changeCountDownSpriteTo1()
    {
        yield return new WaitForSeconds(1f);
        while (!Instance<Court>.instance.isInState(CourtStatePlaying.getInstance()) && !Instance<Court>.instance.isInState(CourtStateJumpBall.getInstance()))
        {
            yield return 0;
        }
        spriteCountDown.spriteName = "sprite_game_count1";
        spriteCountDown.MakePixelPerfect();

        TweenAlpha t1 = spriteCountDown.gameObject.GetComponent<TweenAlpha>();
        t1.enabled = true;
        t1.from = 0;
        t1.to = 1;
        t1.duration = 0.5f;
        t1.ResetToBeginning();
        t1.PlayForward();

        Instance<AudioController>.instance.play(AudioType.Sound_countdown);

        // The clear comes before SetOnFinished so that only jumpball runs when this fade ends.
        t1.onFinished.Clear();
        t1.SetOnFinished(jumpball);
    }

    /// <summary>
    /// Ends the countdown. It hides the sprite, and only when the Court is still in the jump-ball
    /// state does it toss the ball, switch the Court to playing and set the opening control locks.
    /// </summary>
    void jumpball()
    {
        spriteCountDown.gameObject.SetActiveRecursively(false);

        // In any other state the method returns here, leaving isCountingDown and the lock flags as
        // they were.
        if (!Instance<Court>.instance.isInState(CourtStateJumpBall.getInstance()))
            return;

        // The referee, both teams and the ball each run their jump-ball step before the Court
        // switches to playing.
        Instance<Referee>.instance.do_jumpball();
        Instance<Court>.instance.teamUser.OnJumpBall();
        Instance<Court>.instance.teamComputer.OnJumpBall();
        Instance<Ball>.instance.do_jumpball();
        Instance<Court>.instance.do_playing();
        // After the tip-off, shoot and pause are allowed, while pass and the joystick stay locked.
        isLockPauseBtn = false;
        isLockPassBtn = true;
        isLockShootBtn = false;
        isLockJoystick = true;

        isCountingDown = false;

        // The jump-ball tutorial step is requested after play begins.
        Instance<Court>.instance.tutorial.do_tutorial(TutorialType.Game_JumpBall);
    }

    /// <summary>
    /// Fills the game-over screen with final scores, the eight stat rows per side, both team cards
    /// and the win or lose header.
    /// </summary>
    void init_gameover()
    {
        labeScoreUser_GameOver.text = Instance<Court>.instance.teamUser.Score.ToString();
        labeScoreCom_GameOver.text = Instance<Court>.instance.teamComputer.Score.ToString();

        for (int i = 0; i < 8; i++)
        {
            labelDataUser[i].text = Instance<Court>.instance.ui_getPauseData((PauseDataType)i, true);
            labelDataCom[i].text = Instance<Court>.instance.ui_getPauseData((PauseDataType)i, false);
        }

        ojData.SetActiveRecursively(true);
        ojState.SetActiveRecursively(false);
        // On this screen the Data panel is shown 50 units lower, without its tab buttons or
        // per-panel scores. init_pause puts it back at the origin.
        ojData.transform.localPosition = MathHelper.setY(ojData.transform.localPosition, -50f);
        btnState.gameObject.SetActiveRecursively(false);
        btnData.gameObject.SetActiveRecursively(false);
        labeScoreUser_Data.gameObject.SetActiveRecursively(false);
        labeScoreCom_Data.gameObject.SetActiveRecursively(false);

        card_user.indexInTeamData = UIChooseTeam.indexInTeamData_User;
        card_user.refreshInfomation();
        card_com.indexInTeamData = UIChooseTeam.indexInTeamData_Com;
        // The computer card is set to the chosen computer level before it refreshes, so the shown
        // stats reflect that level.
        card_com.changeLevel(UIChooseTeam.comLevel);
        card_com.refreshInfomation();

        // The header background is drawn in color for a win and with the gray shader for a loss,
        // and the badge sprite is chosen to match.
        if (Court.isUserWin)
        {
            textureTitleBg.shader = Shader.Find("Unlit/Transparent Colored");
            spriteWinOrLose.spriteName = "sprite_gameover_win";
            spriteWinOrLose.MakePixelPerfect();
        }
        else
        {
            textureTitleBg.shader = Shader.Find("Unlit/Transparent Gray");
            spriteWinOrLose.spriteName = "sprite_gameover_lose";
            spriteWinOrLose.MakePixelPerfect();
        }
    }

    /// <summary>
    /// Fills the pause panels with the current scores, quarter, clock and stats. It resets the tab
    /// bar to the State tab and lays out two or three tabs depending on the mode.
    /// </summary>
    void init_pause()
    {
        labeScoreUser_Data.text = Instance<Court>.instance.teamUser.Score.ToString();
        labeScoreCom_Data.text = Instance<Court>.instance.teamComputer.Score.ToString();
        labeScoreUser_State.text = Instance<Court>.instance.teamUser.Score.ToString();
        labeScoreCom_State.text = Instance<Court>.instance.teamComputer.Score.ToString();

        // Quarters 1 to 4 take their full name from index quarter_num - 1, so quarter 3 uses index
        // 2. From quarter 5 on, the label reads OT plus the overtime count, for example OT1.
        if (Instance<Court>.instance.quarter_num < 5)
        {
            labelQuarter.text = Global.str_quarter_fullname[Instance<Court>.instance.quarter_num - 1];
        }
        else
        {
            labelQuarter.text = "OT" + Instance<Court>.instance.OTCount;
        }
        labelTime.text = Instance<Court>.instance.labelQuarterTime.text;

        for (int i = 0; i < 8; i++)
        {
            labelDataUser[i].text = Instance<Court>.instance.ui_getPauseData((PauseDataType)i, true);
            labelDataCom[i].text = Instance<Court>.instance.ui_getPauseData((PauseDataType)i, false);
        }

        // The Data panel goes back to the origin, undoing the -50 shift that init_gameover
        // applies.
        ojData.transform.localPosition = Vector3.zero;
        ojData.SetActiveRecursively(false);
        ojQuest.gameObject.SetActiveRecursively(false);
        ojState.SetActiveRecursively(true);

        // In the tab bar, the btn1 sprite with a black label marks the selected tab, and btn2 with
        // a white label marks the others. State starts selected.
        btnState.normalSprite = "sprite_teammanage_btn1";
        btnData.normalSprite = "sprite_teammanage_btn2";
        btnQuest.normalSprite = "sprite_teammanage_btn2";
        labelData.color = Color.white;
        labelState.color = Color.black;
        labelBtnQuest.color = Color.white;

        labelData.color = Color.white;
        labelState.color = Color.black;

        // The Quest tab exists only in level mode. Without it, two tabs sit at x -90 and 90; with
        // it, three tabs sit at -150, 0 and 150. All tabs take y and z from btnState.
        if (UIChooseMode.gameMode != GameMode.LEVELMODE)
        {
            btnQuest.gameObject.SetActiveRecursively(false);
            btnState.transform.localPosition = MathHelper.setX(btnState.transform.localPosition, -90f);
            btnData.transform.localPosition = MathHelper.setX(btnState.transform.localPosition, 90f);
        }
        else
        {
            btnQuest.gameObject.SetActiveRecursively(true);
            btnState.transform.localPosition = MathHelper.setX(btnState.transform.localPosition, -150f);
            btnData.transform.localPosition = MathHelper.setX(btnState.transform.localPosition, 0f);
            btnQuest.transform.localPosition = MathHelper.setX(btnState.transform.localPosition, 150f);
        }
    }

    /// <summary>
    /// Builds the quarter-end card. It copies names, logos, scores and the quarter label from the
    /// Court, then starts the entry tweens.
    /// </summary>
    void init_quarterend()
    {
        labelName_Com_QuarterEnd.text = Instance<Court>.instance.lableTeamComputerName.text;
        labelName_User_QuarterEnd.text = Instance<Court>.instance.lableTeamUserName.text;
        textureLogo_User_QuarterEnd.mainTexture = Instance<Court>.instance.textureTeamUserLogo.mainTexture;
        textureLogo_Com_QuarterEnd.mainTexture = Instance<Court>.instance.textureTeamComLogo.mainTexture;
        textureLogo_User_QuarterEnd.MakePixelPerfect();
        textureLogo_Com_QuarterEnd.MakePixelPerfect();
        // Logos here are 60 percent of native size, twice the banner scale used in show_playing.
        textureLogo_User_QuarterEnd.transform.localScale = Vector3.one * 0.6f;
        textureLogo_Com_QuarterEnd.transform.localScale = Vector3.one * 0.6f;

        labelScore_User_QuarterEnd.text = Instance<Court>.instance.teamUser.Score.ToString();
        labelScore_Com_QuarterEnd.text = Instance<Court>.instance.teamComputer.Score.ToString();

        labelQuarter_QuarterEnd.text = Instance<Court>.instance.lableQuarterNum.text;

        // The side lines slide in from ±618 to ±187 on x, scaled by the screen factor, over 0.6 s.
        // The quarter label drops from y 290 in 0.4 s.
        TweenPosition tp1 = spriteLeftLine.GetComponent<TweenPosition>();
        tp1.enabled = true;
        tp1.from = new Vector3(-618 * MyScreen.factor, 0, 0);
        tp1.to = new Vector3(-187 * MyScreen.factor, 0, 0);
        tp1.duration = 0.6f;
        tp1.ResetToBeginning();
        tp1.PlayForward();

        TweenPosition tp2 = spriteRightLine.GetComponent<TweenPosition>();
        tp2.enabled = true;
        tp2.from = new Vector3(618 * MyScreen.factor, 0, 0);
        tp2.to = new Vector3(187 * MyScreen.factor, 0, 0);
        tp2.duration = 0.6f;
        tp2.ResetToBeginning();
        tp2.PlayForward();

        TweenPosition tp3 = labelQuarter_QuarterEnd.transform.parent.GetComponent<TweenPosition>();
        tp3.enabled = true;
        tp3.from = new Vector3(0, 290, 0);
        tp3.to = new Vector3(0, 0, 0);
        tp3.duration = 0.4f;
        tp3.ResetToBeginning();
        tp3.PlayForward();

        TweenScale ts1 = spriteStar_QuarterEnd.GetComponent<TweenScale>();
        ts1.enabled = true;
        ts1.from = new Vector3(1 * MyScreen.factor, 1f, 1f);
        ts1.to = new Vector3(1.2f * MyScreen.factor, 1.2f, 1.2f);
        // The star pulse waits 0.6 s, the length of the line slide, and then grows from 1 to 1.2
        // in 0.5 s, with x also multiplied by the screen factor.
        ts1.delay = 0.6f;
        ts1.duration = 0.5f;
        ts1.ResetToBeginning();
        ts1.PlayForward();

        // When quarter_num is 3, the change-ends badge shows and the two teams' items swap sides.
        if (Instance<Court>.instance.quarter_num == 3)
        {
            StartCoroutine(play_ChangeOffenseDirection());
            spriteChangeEnds.gameObject.SetActiveRecursively(true);
        }
        else
        {
            spriteChangeEnds.gameObject.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Swaps the two teams' score, logo and name between the left and right sides in three 0.5 s
    /// stages. First they move apart vertically, computer up 100 and user down 100. Then each moves
    /// across to the other side's offset spot, and finally down or up into the other side's exact
    /// starting spot.
    /// </summary>
    IEnumerator play_ChangeOffenseDirection()
    {
        yield return new WaitForSeconds(0.7f);
        // Starting spots are captured before anything moves. Storing them as Vector2 drops z, so
        // all targets below have z 0.
        Vector2 pos_right1 = labelScore_Com_QuarterEnd.transform.localPosition;
        Vector2 pos_right2 = textureLogo_Com_QuarterEnd.transform.localPosition;
        Vector2 pos_right3 = labelName_Com_QuarterEnd.transform.localPosition;
        Vector2 pos_left1 = labelScore_User_QuarterEnd.transform.localPosition;
        Vector2 pos_left2 = textureLogo_User_QuarterEnd.transform.localPosition;
        Vector2 pos_left3 = labelName_User_QuarterEnd.transform.localPosition;

        ChangeOffenseDirection(labelScore_Com_QuarterEnd.gameObject, MathHelper.setOffsetY(pos_right1, 100));
        ChangeOffenseDirection(textureLogo_Com_QuarterEnd.gameObject, MathHelper.setOffsetY(pos_right2, 100));
        ChangeOffenseDirection(labelName_Com_QuarterEnd.gameObject, MathHelper.setOffsetY(pos_right3, 100));

        ChangeOffenseDirection(labelScore_User_QuarterEnd.gameObject, MathHelper.setOffsetY(pos_left1, -100));
        ChangeOffenseDirection(textureLogo_User_QuarterEnd.gameObject, MathHelper.setOffsetY(pos_left2, -100));
        ChangeOffenseDirection(labelName_User_QuarterEnd.gameObject, MathHelper.setOffsetY(pos_left3, -100));

        yield return new WaitForSeconds(0.5f);
        Transform transParentLeft = labelScore_User_QuarterEnd.transform.parent;
        Transform transParentRight = labelScore_Com_QuarterEnd.transform.parent;

        // Assigning transform.parent keeps world position, so nothing jumps. The items'
        // localPosition is rewritten relative to the new parent, and ChangeOffenseDirection tweens
        // from that value.
        labelScore_Com_QuarterEnd.transform.parent = transParentLeft;
        textureLogo_Com_QuarterEnd.transform.parent = transParentLeft;
        labelName_Com_QuarterEnd.transform.parent = transParentLeft;

        labelScore_User_QuarterEnd.transform.parent = transParentRight;
        textureLogo_User_QuarterEnd.transform.parent = transParentRight;
        labelName_User_QuarterEnd.transform.parent = transParentRight;

        // The cross-over targets reuse the captured spots of the opposite side, with the vertical
        // offset still applied.
        ChangeOffenseDirection(labelScore_Com_QuarterEnd.gameObject, MathHelper.setOffsetY(pos_left1, 100));
        ChangeOffenseDirection(textureLogo_Com_QuarterEnd.gameObject, MathHelper.setOffsetY(pos_left2, 100));
        ChangeOffenseDirection(labelName_Com_QuarterEnd.gameObject, MathHelper.setOffsetY(pos_left3, 100));

        ChangeOffenseDirection(labelScore_User_QuarterEnd.gameObject, MathHelper.setOffsetY(pos_right1, -100));
        ChangeOffenseDirection(textureLogo_User_QuarterEnd.gameObject, MathHelper.setOffsetY(pos_right2, -100));
        ChangeOffenseDirection(labelName_User_QuarterEnd.gameObject, MathHelper.setOffsetY(pos_right3, -100));

        yield return new WaitForSeconds(0.5f);
        // The last stage lands each item on the opposite side's exact original local spot, so the
        // two teams end up fully swapped.
        ChangeOffenseDirection(labelScore_Com_QuarterEnd.gameObject, pos_left1);
        ChangeOffenseDirection(textureLogo_Com_QuarterEnd.gameObject, pos_left2);
        ChangeOffenseDirection(labelName_Com_QuarterEnd.gameObject, pos_left3);

        ChangeOffenseDirection(labelScore_User_QuarterEnd.gameObject, pos_right1);
        ChangeOffenseDirection(textureLogo_User_QuarterEnd.gameObject, pos_right2);
        ChangeOffenseDirection(labelName_User_QuarterEnd.gameObject, pos_right3);
    }

    /// <summary>
    /// Tweens one object over 0.5 s from wherever it is now. A call made while an earlier tween is
    /// running restarts it from the current mid-way position.
    /// </summary>
    void ChangeOffenseDirection(GameObject oj, Vector3 targetPos)
    {
        TweenPosition tp = oj.GetComponent<TweenPosition>();
        tp.enabled = true;
        tp.from = oj.transform.localPosition;
        tp.to = targetPos;
        tp.duration = 0.5f;
        tp.ResetToBeginning();
        tp.PlayForward();
    }

    /// <summary>
    /// Builds the reward list. The first part credits every coin and gem at once. The part after
    /// the first yield only reveals rows 0.8 s apart, each with its coin animation, using the same
    /// thresholds.
    /// </summary>
    IEnumerator init_reward()
    {
        // All seven row slots start hidden; each row is shown only once filled.
        for (int i = 0; i < 7; i++)
        {
            labelAchievement[i].gameObject.SetActiveRecursively(false);
            labelStatus[i].gameObject.SetActiveRecursively(false);
            labelCount[i].gameObject.SetActiveRecursively(false);
        }

        int reachCount = 0;
        // Row 0 is always the match result. Later rows take the next free slot through reachCount,
        // so skipped rewards leave no gaps.
        labelAchievement[reachCount].text = "Game Result";

        // Outside the tutorial, coin amounts come from per-mode win and loss tables indexed by the
        // game mode's number. A win also gives 2 gems and a loss 1.
        if (GameData.IsFinishTutorial || TutorialController.preTutorialType == TutorialType.Game_RealGame)
        {
            labelStatus[reachCount].text = Court.isUserWin ? "Win" : "Lose";

            if (Court.isUserWin)
            {
                labelCount[reachCount].text = Global.reward_gameResult_win[(int)UIChooseMode.gameMode].ToString();
                Instance<UICoinGroup>.instance.rewardAnimation(CoinType.COIN, labelCount[reachCount].transform.localPosition, Global.reward_gameResult_win[(int)UIChooseMode.gameMode], labelCount[reachCount].transform.parent);
                Instance<UICoinGroup>.instance.reward(Global.reward_gameResult_win[(int)UIChooseMode.gameMode], CoinType.COIN);

                labelRewardGem.text = "2";
                Instance<UICoinGroup>.instance.rewardAnimation(CoinType.GEM, labelRewardGem.transform.localPosition, 2, labelRewardGem.transform.parent);
                Instance<UICoinGroup>.instance.reward(2, CoinType.GEM);
            }
            else
            {
                labelCount[reachCount].text = Global.reward_gameResult_lose[(int)UIChooseMode.gameMode].ToString();
                Instance<UICoinGroup>.instance.rewardAnimation(CoinType.COIN, labelCount[reachCount].transform.localPosition, Global.reward_gameResult_lose[(int)UIChooseMode.gameMode], labelCount[reachCount].transform.parent);
                Instance<UICoinGroup>.instance.reward(Global.reward_gameResult_lose[(int)UIChooseMode.gameMode], CoinType.COIN);

                labelRewardGem.text = "1";
                Instance<UICoinGroup>.instance.rewardAnimation(CoinType.GEM, labelRewardGem.transform.localPosition, 1, labelRewardGem.transform.parent);
                Instance<UICoinGroup>.instance.reward(1, CoinType.GEM);
            }

        }
        else
        {
            labelStatus[reachCount].text = "TUTORIAL";
            labelCount[reachCount].text = "300";
            Instance<UICoinGroup>.instance.rewardAnimation(CoinType.COIN, labelCount[reachCount].transform.localPosition, 300, labelCount[reachCount].transform.parent);
            Instance<UICoinGroup>.instance.reward(300, CoinType.COIN);

            labelRewardGem.text = "1";
            Instance<UICoinGroup>.instance.rewardAnimation(CoinType.GEM, labelRewardGem.transform.localPosition, 1, labelRewardGem.transform.parent);
            Instance<UICoinGroup>.instance.reward(1, CoinType.GEM);
        }

        labelAchievement[reachCount].gameObject.SetActiveRecursively(true);
        labelStatus[reachCount].gameObject.SetActiveRecursively(true);
        labelCount[reachCount].gameObject.SetActiveRecursively(true);
        reachCount++;




        // The user's stats are read back as the text shown in the stat rows and parsed as
        // integers.
        int dunks = int.Parse(Instance<Court>.instance.ui_getPauseData(PauseDataType.SLAMDUNKS, true));
        // Dunks pay 30 coins for 5 to 9 and 50 for 10 or more. For example, 7 dunks gives 30
        // coins, and the row later reads 7/5.
        if (dunks >= 5)
        {
            if (dunks >= 10)
            {
                Instance<UICoinGroup>.instance.reward(50, CoinType.COIN);
            }
            else
            {
                Instance<UICoinGroup>.instance.reward(30, CoinType.COIN);
            }
        }


        // Three-pointers pay 50 coins for 5 to 9 and 80 for 10 or more.
        int point3 = int.Parse(Instance<Court>.instance.ui_getPauseData(PauseDataType.THREEPOINTS, true));
        if (point3 >= 5)
        {
            if (point3 >= 10)
            {
                Instance<UICoinGroup>.instance.reward(80, CoinType.COIN);
            }
            else
            {
                Instance<UICoinGroup>.instance.reward(50, CoinType.COIN);
            }
        }

        int steals = int.Parse(Instance<Court>.instance.ui_getPauseData(PauseDataType.STEALS, true));
        // Steals follow the dunk scale outside the tutorial. In the tutorial they pay a flat 50,
        // and so do blocks below.
        if (GameData.IsFinishTutorial || TutorialController.preTutorialType == TutorialType.Game_RealGame)
        {
            if (steals >= 5)
            {
                if (steals >= 10)
                {
                    Instance<UICoinGroup>.instance.reward(50, CoinType.COIN);
                }
                else
                {
                    Instance<UICoinGroup>.instance.reward(30, CoinType.COIN);
                }
            }
        }
        else
        {
            Instance<UICoinGroup>.instance.reward(50, CoinType.COIN);
        }

        // Blocks follow the three-pointer scale, 50 or 80 coins.
        int blocks = int.Parse(Instance<Court>.instance.ui_getPauseData(PauseDataType.BLOCKS, true));
        if (GameData.IsFinishTutorial || TutorialController.preTutorialType == TutorialType.Game_RealGame)
        {
            if (blocks >= 5)
            {
                if (blocks >= 10)
                {
                    Instance<UICoinGroup>.instance.reward(80, CoinType.COIN);
                }
                else
                {
                    Instance<UICoinGroup>.instance.reward(50, CoinType.COIN);
                }
            }
        }
        else
        {
            Instance<UICoinGroup>.instance.reward(50, CoinType.COIN);
        }



        // A winning margin of at least 10 pays 80 coins. For example, 95 to 84 is a margin of 11
        // and qualifies; a loss never does.
        if (Instance<Court>.instance.teamUser.Score - Instance<Court>.instance.teamComputer.Score >= 10)
        {
            Instance<UICoinGroup>.instance.reward(80, CoinType.COIN);
        }


        // League modes, meaning any mode other than quick play or level mode, add a per-mode
        // league bonus. Quick play adds 1000 coins only in the tutorial, and level mode adds
        // nothing here.
        if (UIChooseMode.gameMode != GameMode.QUICKPLAY)
        {
            if (UIChooseMode.gameMode != GameMode.LEVELMODE)
            {
                Instance<UICoinGroup>.instance.reward(Global.reward_leaguereward[(int)UIChooseMode.gameMode], CoinType.COIN);
            }
        }
        else
        {
            if (!(GameData.IsFinishTutorial || TutorialController.preTutorialType == TutorialType.Game_RealGame))
            {
                Instance<UICoinGroup>.instance.reward(1000, CoinType.COIN);
            }
        }






        // Display phase. Every payout above has already been credited; from here on, rows only
        // appear, each followed by a 0.8 s wait.
        yield return new WaitForSeconds(0.8f);
        if (dunks >= 5)
        {
            labelAchievement[reachCount].text = "Dunks";
            if (dunks >= 10)
            {
                // The status shows the count over the threshold reached, for example 12/10 or 7/5.
                labelStatus[reachCount].text = dunks + "/10";
                labelCount[reachCount].text = "50";
                Instance<UICoinGroup>.instance.rewardAnimation(CoinType.COIN, labelCount[reachCount].transform.localPosition, 50, labelCount[reachCount].transform.parent);
            }
            else
            {
                labelStatus[reachCount].text = dunks + "/5";
                labelCount[reachCount].text = "30";
                Instance<UICoinGroup>.instance.rewardAnimation(CoinType.COIN, labelCount[reachCount].transform.localPosition, 30, labelCount[reachCount].transform.parent);
            }
            labelAchievement[reachCount].gameObject.SetActiveRecursively(true);
            labelStatus[reachCount].gameObject.SetActiveRecursively(true);
            labelCount[reachCount].gameObject.SetActiveRecursively(true);
            reachCount++;
            yield return new WaitForSeconds(0.8f);
        }
        if (point3 >= 5)
        {
            labelAchievement[reachCount].text = "3 Points";
            if (point3 >= 10)
            {
                labelStatus[reachCount].text = point3 + "/10";
                labelCount[reachCount].text = "80";
                Instance<UICoinGroup>.instance.rewardAnimation(CoinType.COIN, labelCount[reachCount].transform.localPosition, 80, labelCount[reachCount].transform.parent);
            }
            else
            {
                labelStatus[reachCount].text = point3 + "/5";
                labelCount[reachCount].text = "50";
                Instance<UICoinGroup>.instance.rewardAnimation(CoinType.COIN, labelCount[reachCount].transform.localPosition, 50, labelCount[reachCount].transform.parent);
            }
            labelAchievement[reachCount].gameObject.SetActiveRecursively(true);
            labelStatus[reachCount].gameObject.SetActiveRecursively(true);
            labelCount[reachCount].gameObject.SetActiveRecursively(true);
            reachCount++;
            yield return new WaitForSeconds(0.8f);
        }

        if (GameData.IsFinishTutorial || TutorialController.preTutorialType == TutorialType.Game_RealGame)
        {
            if (steals >= 5)
            {
                labelAchievement[reachCount].text = "Steals";
                if (steals >= 10)
                {
                    labelStatus[reachCount].text = steals + "/10";
                    labelCount[reachCount].text = "50";
                    Instance<UICoinGroup>.instance.rewardAnimation(CoinType.COIN, labelCount[reachCount].transform.localPosition, 50, labelCount[reachCount].transform.parent);
                }
                else
                {
                    labelStatus[reachCount].text = steals + "/5";
                    labelCount[reachCount].text = "30";
                    Instance<UICoinGroup>.instance.rewardAnimation(CoinType.COIN, labelCount[reachCount].transform.localPosition, 30, labelCount[reachCount].transform.parent);
                }
                labelAchievement[reachCount].gameObject.SetActiveRecursively(true);
                labelStatus[reachCount].gameObject.SetActiveRecursively(true);
                labelCount[reachCount].gameObject.SetActiveRecursively(true);
                reachCount++;
                yield return new WaitForSeconds(0.8f);
            }
        }
        else
        {
            // In the tutorial a single Steals row reads 1/1 and 100 coins, matching the two
            // 50-coin credits for steals and blocks. No Blocks row is shown.
            labelAchievement[reachCount].text = "Steals";
            labelStatus[reachCount].text = "1/1";
            labelCount[reachCount].text = "100";
            Instance<UICoinGroup>.instance.rewardAnimation(CoinType.COIN, labelCount[reachCount].transform.localPosition, 100, labelCount[reachCount].transform.parent);
            labelAchievement[reachCount].gameObject.SetActiveRecursively(true);
            labelStatus[reachCount].gameObject.SetActiveRecursively(true);
            labelCount[reachCount].gameObject.SetActiveRecursively(true);
            reachCount++;
            yield return new WaitForSeconds(0.8f);
        }

        if (GameData.IsFinishTutorial || TutorialController.preTutorialType == TutorialType.Game_RealGame)
        {
            if (blocks >= 5)
            {
                labelAchievement[reachCount].text = "Blocks";
                if (blocks >= 10)
                {
                    labelStatus[reachCount].text = blocks + "/10";
                    labelCount[reachCount].text = "80";
                    Instance<UICoinGroup>.instance.rewardAnimation(CoinType.COIN, labelCount[reachCount].transform.localPosition, 80, labelCount[reachCount].transform.parent);
                }
                else
                {
                    labelStatus[reachCount].text = blocks + "/5";
                    labelCount[reachCount].text = "50";
                    Instance<UICoinGroup>.instance.rewardAnimation(CoinType.COIN, labelCount[reachCount].transform.localPosition, 50, labelCount[reachCount].transform.parent);
                }
                labelAchievement[reachCount].gameObject.SetActiveRecursively(true);
                labelStatus[reachCount].gameObject.SetActiveRecursively(true);
                labelCount[reachCount].gameObject.SetActiveRecursively(true);
                reachCount++;
                yield return new WaitForSeconds(0.8f);
            }
        }



        // The Great Score row uses the same margin test as the credit above.
        if (Instance<Court>.instance.teamUser.Score - Instance<Court>.instance.teamComputer.Score >= 10)
        {
            labelAchievement[reachCount].text = "Great Score";
            labelStatus[reachCount].text = "Achieve";
            labelCount[reachCount].text = "80";
            Instance<UICoinGroup>.instance.rewardAnimation(CoinType.COIN, labelCount[reachCount].transform.localPosition, 80, labelCount[reachCount].transform.parent);
            labelAchievement[reachCount].gameObject.SetActiveRecursively(true);
            labelStatus[reachCount].gameObject.SetActiveRecursively(true);
            labelCount[reachCount].gameObject.SetActiveRecursively(true);
            reachCount++;
            yield return new WaitForSeconds(0.8f);
        }




        // The league row is last, so no wait follows it. With every reward earned, the rows fill
        // all seven slots.
        if (UIChooseMode.gameMode != GameMode.QUICKPLAY)
        {
            if (UIChooseMode.gameMode != GameMode.LEVELMODE)
            {
                labelAchievement[reachCount].text = "League Reward";
                labelStatus[reachCount].text = string.Empty;
                labelCount[reachCount].text = Global.reward_leaguereward[(int)UIChooseMode.gameMode].ToString();
                Instance<UICoinGroup>.instance.rewardAnimation(CoinType.COIN, labelCount[reachCount].transform.localPosition, Global.reward_leaguereward[(int)UIChooseMode.gameMode], labelCount[reachCount].transform.parent);
                labelAchievement[reachCount].gameObject.SetActiveRecursively(true);
                labelStatus[reachCount].gameObject.SetActiveRecursively(true);
                labelCount[reachCount].gameObject.SetActiveRecursively(true);
                reachCount++;
            }
        }
        else
        {
            if (!(GameData.IsFinishTutorial || TutorialController.preTutorialType == TutorialType.Game_RealGame))
            {
                labelAchievement[reachCount].text = "League Reward";
                labelStatus[reachCount].text = "TUTORIAL";
                labelCount[reachCount].text = "1000";
                Instance<UICoinGroup>.instance.rewardAnimation(CoinType.COIN, labelCount[reachCount].transform.localPosition, 1000, labelCount[reachCount].transform.parent);
                labelAchievement[reachCount].gameObject.SetActiveRecursively(true);
                labelStatus[reachCount].gameObject.SetActiveRecursively(true);
                labelCount[reachCount].gameObject.SetActiveRecursively(true);
                reachCount++;
            }
        }

    }

    /// <summary>
    /// Writes this game's result into the saved bracket of the current mode. The last argument sets
    /// wins per series: 1 for both season knockouts, 2 for the east and west cups, 3 for the world
    /// cup. The finals keep a two-entry tally, and quick play records nothing.
    /// </summary>
    void handleGameOverLogic()
    {
        if (UIChooseMode.gameMode == GameMode.QUICKPLAY)
        {

        }
        else if (UIChooseMode.gameMode == GameMode.SHORTSEASON)
        {
            handleGameOver_PlayOffs(ref GameData.PlayOffsResult_KnockJ, GameData.PlayOffsTeam_KnockJ, GameData.PlayOffsLevel_KnockJ, GameData.UserIndexInPlayOffs_KnockJ, 1);
        }
        else if (UIChooseMode.gameMode == GameMode.LONGSEASON)
        {
            handleGameOver_PlayOffs(ref GameData.PlayOffsResult_KnockS, GameData.PlayOffsTeam_KnockS, GameData.PlayOffsLevel_KnockS, GameData.UserIndexInPlayOffs_KnockS, 1);
        }
        else if (UIChooseMode.gameMode == GameMode.EASTCUP)
        {
            handleGameOver_PlayOffs(ref GameData.PlayOffsResult_East, GameData.PlayOffsTeam_East, GameData.PlayOffsLevel_East, GameData.UserIndexInPlayOffs_East, 2);
        }
        else if (UIChooseMode.gameMode == GameMode.WESTCUP)
        {
            handleGameOver_PlayOffs(ref GameData.PlayOffsResult_West, GameData.PlayOffsTeam_West, GameData.PlayOffsLevel_West, GameData.UserIndexInPlayOffs_West, 2);
        }
        else if (UIChooseMode.gameMode == GameMode.FINALS)
        {
            // Finals tally: index 0 counts user wins and index 1 counts opponent wins.
            if (Court.isUserWin)
                GameData.FinalsTeam_Result[0]++;
            else
                GameData.FinalsTeam_Result[1]++;
        }
        else if (UIChooseMode.gameMode == GameMode.WORLDCUP)
        {
            handleGameOver_PlayOffs(ref GameData.WorldCupResult, GameData.WorldCupTeam, GameData.WorldCupLevel, GameData.UserIndexInWorldCup, 3);
        }
    }

    /// <summary>
    /// Bracket slots are paired as 2k and 2k+1 in round one, and result holds each slot's total
    /// wins. Reaching winCount clears round one. Reaching twice winCount wins the group of four
    /// slots i/4, and for eight slots the two group winners then meet. The method first finds the
    /// user's current opponent, records the game, then simulates other series so the bracket keeps
    /// pace.
    /// </summary>
    private void handleGameOver_PlayOffs(ref int[] result, int[] team, int[] level, int UserIndex, int winCount)
    {
        int otherUserIndex = 0;
        // Below winCount the user is still in round one, and the opponent is the paired slot. For
        // example, slot 5 faces 4 and slot 2 faces 3.
        if (result[UserIndex] < winCount)
        {
            if (UserIndex % 2 == 0)
            {
                otherUserIndex = UserIndex + 1;
            }
            else
            {
                otherUserIndex = UserIndex - 1;
            }
        }
        else if (result[UserIndex] >= winCount && result[UserIndex] < winCount * 2)
        {
            for (int i = 0; i < level.Length; i++)
            {
                if ((i / 4 == UserIndex / 4) && result[i] >= winCount && i != UserIndex)
                {
                    otherUserIndex = i;
                    break;
                }
            }
        }
        else if (result[UserIndex] >= winCount * 2)
        {
            for (int i = 0; i < level.Length; i++)
            {
                if ((i / 4 != UserIndex / 4) && result[i] >= winCount * 2)
                {
                    otherUserIndex = i;
                    break;
                }
            }
        }

        // Only the winner's total grows, whether that is the user's slot or the opponent's slot.
        if (Court.isUserWin)
            result[UserIndex]++;
        else
            result[otherUserIndex]++;

        // Round one still running on both sides: every other first-round pair that is still
        // unfinished plays one simulated game. For example, with winCount 2 and slot 5 leading 1
        // to 0, pairs 0, 1 and 3 each gain one result.
        if (result[UserIndex] < winCount && result[otherUserIndex] < winCount)
        {
            for (int i = 0; i < level.Length / 2; i++)
            {
                if (i != UserIndex / 2)
                {
                    int userTeamIndex = team[i * 2];
                    int computerTeamIndex = team[i * 2 + 1];
                    if (result[i * 2] < winCount && result[i * 2 + 1] < winCount)
                    {
                        // The first team of a pair is passed as the first side, and a true result
                        // counts as its win. Card types are the team data type minus 1.
                        if (GameHelper.SimulateNPCGameResult(LoadData.teamDatas[userTeamIndex].data_rate, LoadData.teamDatas[computerTeamIndex].data_rate, level[i * 2], level[i * 2 + 1], (CardType)(LoadData.teamDatas[userTeamIndex].data_type - 1), (CardType)(LoadData.teamDatas[computerTeamIndex].data_type - 1)))
                        {
                            result[i * 2]++;
                        }
                        else
                        {
                            result[i * 2 + 1]++;
                        }
                    }
                }
            }
        }
        else if (result[UserIndex] == winCount && result[otherUserIndex] < winCount)
        {
            for (int i = 0; i < level.Length / 2; i++)
            {
                if (i != UserIndex / 2)
                {
                    int userTeamIndex = team[i * 2];
                    int computerTeamIndex = team[i * 2 + 1];
                    while (result[i * 2] < winCount && result[i * 2 + 1] < winCount)
                    {
                        if (GameHelper.SimulateNPCGameResult(LoadData.teamDatas[userTeamIndex].data_rate, LoadData.teamDatas[computerTeamIndex].data_rate, level[i * 2], level[i * 2 + 1], (CardType)(LoadData.teamDatas[userTeamIndex].data_type - 1), (CardType)(LoadData.teamDatas[computerTeamIndex].data_type - 1)))
                        {
                            result[i * 2]++;
                        }
                        else
                        {
                            result[i * 2 + 1]++;
                        }
                    }
                }
            }
        }
        else if (level.Length == 8 && (result[UserIndex] >= winCount && result[UserIndex] < winCount * 2) && (result[otherUserIndex] >= winCount && result[otherUserIndex] < winCount * 2))
        {
            for (int i = 0; i < 8; i++)
            {
                if (i / 4 != UserIndex / 4)
                {
                    int otherUserTeam_up = 0;
                    int otherUserTeam_down = 0;
                    int otherUserIndex_up = 0;
                    int otherUserIndex_down = 0;
                    // In the other group, up is the lowest slot and down the highest slot that
                    // cleared round one; these are that group's two semifinalists.
                    for (int j = 0; j < 4; j++)
                    {
                        if (result[i / 4 * 4 + j] >= winCount)
                        {
                            otherUserTeam_up = team[i / 4 * 4 + j];
                            otherUserIndex_up = i / 4 * 4 + j;
                            break;
                        }
                    }
                    for (int j = 3; j >= 0; j--)
                    {
                        if (result[i / 4 * 4 + j] >= winCount)
                        {
                            otherUserTeam_down = team[i / 4 * 4 + j];
                            otherUserIndex_down = i / 4 * 4 + j;
                            break;
                        }
                    }
                    if (result[otherUserIndex_up] < winCount * 2 && result[otherUserIndex_down] < winCount * 2)
                    {
                        if (GameHelper.SimulateNPCGameResult(LoadData.teamDatas[otherUserTeam_up].data_rate, LoadData.teamDatas[otherUserTeam_down].data_rate, level[otherUserIndex_up], level[otherUserIndex_down], (CardType)(LoadData.teamDatas[otherUserTeam_up].data_type - 1), (CardType)(LoadData.teamDatas[otherUserTeam_down].data_type - 1)))
                        {
                            result[otherUserIndex_up]++;
                        }
                        else
                        {
                            result[otherUserIndex_down]++;
                        }
                    }
                    // Only the first slot in the other group is needed to locate that group, so
                    // the loop stops after handling it.
                    break;
                }
            }
        }
        else if (level.Length == 8 && result[UserIndex] == winCount * 2 && result[otherUserIndex] < winCount * 2)
        {
            for (int i = 0; i < 8; i++)
            {
                if (i / 4 != UserIndex / 4)
                {
                    int otherUserTeam_up = 0;
                    int otherUserTeam_down = 0;
                    int otherUserIndex_up = 0;
                    int otherUserIndex_down = 0;
                    for (int j = 0; j < 4; j++)
                    {
                        if (result[i / 4 * 4 + j] >= winCount)
                        {
                            otherUserTeam_up = team[i / 4 * 4 + j];
                            otherUserIndex_up = i / 4 * 4 + j;
                            break;
                        }
                    }
                    for (int j = 3; j >= 0; j--)
                    {
                        if (result[i / 4 * 4 + j] >= winCount)
                        {
                            otherUserTeam_down = team[i / 4 * 4 + j];
                            otherUserIndex_down = i / 4 * 4 + j;
                            break;
                        }
                    }
                    while (result[otherUserIndex_up] < winCount * 2 && result[otherUserIndex_down] < winCount * 2)
                    {
                        if (GameHelper.SimulateNPCGameResult(LoadData.teamDatas[otherUserTeam_up].data_rate, LoadData.teamDatas[otherUserTeam_down].data_rate, level[otherUserIndex_up], level[otherUserIndex_down], (CardType)(LoadData.teamDatas[otherUserTeam_up].data_type - 1), (CardType)(LoadData.teamDatas[otherUserTeam_down].data_type - 1)))
                        {
                            result[otherUserIndex_up]++;
                        }
                        else
                        {
                            result[otherUserIndex_down]++;
                        }
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Each frame, desktop keys are handled first. Escape then closes whatever is on top: the
    /// dialog first, then the reward dialog, then the full-screen view, and otherwise it pauses or
    /// resumes.
    /// </summary>
    void Update()
    {
        handleInWindows();

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (dialog.gameObject.active)
            {
                dialog.close();
            }
            else if (currentWidget == widgetReward)
            {
                if (Instance<UICoinGroup>.instance.isDialogShowing())
                {
                    Instance<UICoinGroup>.instance.ClickDiaolg_No();
                }
            }
            else if (currentWidget == widgetPlaying)
            {
                // On the playing screen Escape goes through handleClick, so it respects the pause
                // lock.
                handleClick(ButtonID.BTN_UIGAME_PAUSE);
            }
            else if (currentWidget == widgetPause)
            {
                if (Platform.isFullScreenShowing())
                {
                    Platform.closeFullScreen();
                }
                else
                {
                    handleClick(ButtonID.BTN_UIGAME_RESUME);
                }
            }
            else if (currentWidget == widgetGameOver)
            {
                if (Platform.isFullScreenShowing())
                {
                    Platform.closeFullScreen();
                }
            }
            else if (currentWidget == widgetQuarterEnd)
            {
                if (Platform.isFullScreenShowing())
                {
                    Platform.closeFullScreen();
                }
            }
        }
    }

    /// <summary>
    /// Desktop keys on every non-Android platform: S shoots and also sets the shoot-held flag until
    /// release, and Space passes. Both respect the same locks as the on-screen buttons.
    /// </summary>
    private void handleInWindows()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.S))
            {
                handleClick(ButtonID.BTN_UIGAME_SHOOT);
                isPressingShoot = true;
            }
            if (Input.GetKeyUp(KeyCode.S))
            {
                isPressingShoot = false;
            }
            if (Input.GetKeyDown(KeyCode.Space))
            {
                handleClick(ButtonID.BTN_UIGAME_PASS);
            }
        }
    }

    /// <summary>
    /// Single entry point for this screen's buttons and keys, switching on the button id. Lock
    /// flags block pass, shoot and pause, while the other ids act on currentWidget or the pause
    /// tabs.
    /// </summary>
    public void handleClick(ButtonID id)
    {
        switch (id)
        {
            case ButtonID.BTN_UIGAME_PASS:
                {
                    if (isLockPassBtn)
                        break;

                    // In the pass tutorial step, the press resumes normal time, locks every
                    // control and hides the hint before the pass is made.
                    if (TutorialController.preTutorialType == TutorialType.Game_Pass)
                    {
                        Time.timeScale = 1;
                        isLockPauseBtn = true;
                        isLockPassBtn = true;
                        isLockShootBtn = true;
                        isLockJoystick = true;
                        hideTutorialHand();
                        hideTutorialLabel();
                    }

                    Instance<Court>.instance.teamUser.onClickPass();

                    break;
                }
            case ButtonID.BTN_UIGAME_SHOOT:
                {

                    if (isLockShootBtn)
                        break;

                    // Tutorial shoot steps resume normal time and lock every control before the
                    // shot. The pass step leaves its hint visible, and the other steps hide it.
                    if (TutorialController.preTutorialType == TutorialType.Game_JumpBall)
                    {
                        Time.timeScale = 1;
                        isLockPauseBtn = true;
                        isLockPassBtn = true;
                        isLockShootBtn = true;
                        isLockJoystick = true;
                        hideTutorialHand();
                        hideTutorialLabel();
                    }
                    else if (TutorialController.preTutorialType == TutorialType.Game_Pass)
                    {
                        Time.timeScale = 1;
                        isLockPauseBtn = true;
                        isLockPassBtn = true;
                        isLockShootBtn = true;
                        isLockJoystick = true;
                    }
                    else if (TutorialController.preTutorialType == TutorialType.Game_Shoot)
                    {
                        Time.timeScale = 1;
                        isLockPauseBtn = true;
                        isLockPassBtn = true;
                        isLockShootBtn = true;
                        isLockJoystick = true;
                        hideTutorialHand();
                        hideTutorialLabel();
                    }
                    else if (TutorialController.preTutorialType == TutorialType.Game_LayUp)
                    {
                        Time.timeScale = 1;
                        isLockPauseBtn = true;
                        isLockPassBtn = true;
                        isLockShootBtn = true;
                        isLockJoystick = true;
                        // In the layup step, the three shoot-percentage values on the user team
                        // are set to 0 before the shot. EndTutorial is scheduled three seconds
                        // later.
                        Instance<Court>.instance.teamUser.percent_shootlayup_shoot = 0f;
                        Instance<Court>.instance.teamUser.percent_shootdunklayup_shoot = 0f;
                        Instance<Court>.instance.teamUser.percent_shootdunk_shoot = 0f;
                        hideTutorialHand();
                        hideTutorialLabel();

                        Invoke("EndTutorial", 3);
                    }

                    // Once the shoot lock allows it, the shot is taken whichever tutorial branch
                    // ran.
                    Instance<Court>.instance.teamUser.onClickShoot();

                    break;
                }
            case ButtonID.BTN_UIGAME_PAUSE:
                {
                    if (isLockPauseBtn)
                        break;
                    show_pause();
                    break;
                }
            // The shared Next button: it resumes from pause, moves from game over to rewards, and
            // leaves the scene from rewards.
            case ButtonID.BTN_UIGAME_RESUME:
                {
                    if (currentWidget == widgetPause)
                    {
                        show_playing();
                    }
                    else if (currentWidget == widgetGameOver)
                    {
                        show_reward();
                    }
                    else if (currentWidget == widgetReward)
                    {
                        OutUIGame(false);
                    }
                    break;
                }
            // Quit acts only on the pause screen and leaves as a mid-game exit.
            case ButtonID.BTN_UIGAME_QUIT:
                {
                    if (currentWidget == widgetPause)
                    {
                        OutUIGame(true);
                    }
                    break;
                }
            // Pause tabs: each shows its panel, hides the other two, and recolors the tab bar with
            // the same selected and unselected styles that init_pause uses.
            case ButtonID.BTN_UIGAME_PAUSE_DATA:
                {
                    ojData.SetActiveRecursively(true);
                    ojState.SetActiveRecursively(false);
                    ojQuest.SetActiveRecursively(false);

                    btnData.normalSprite = "sprite_teammanage_btn1";
                    btnState.normalSprite = "sprite_teammanage_btn2";
                    btnQuest.normalSprite = "sprite_teammanage_btn2";
                    labelState.color = Color.white;
                    labelBtnQuest.color = Color.white;

                    labelData.color = Color.black;
                    break;
                }
            case ButtonID.BTN_UIGAME_PAUSE_STATE:
                {
                    ojData.SetActiveRecursively(false);
                    ojState.SetActiveRecursively(true);
                    ojQuest.SetActiveRecursively(false);

                    btnState.normalSprite = "sprite_teammanage_btn1";
                    btnData.normalSprite = "sprite_teammanage_btn2";
                    btnQuest.normalSprite = "sprite_teammanage_btn2";

                    labelData.color = Color.white;
                    labelState.color = Color.black;
                    labelBtnQuest.color = Color.white;
                    break;
                }
            case ButtonID.BTN_UIGAME_PAUSE_QUEST:
                {
                    ojData.SetActiveRecursively(false);
                    ojState.SetActiveRecursively(false);
                    ojQuest.SetActiveRecursively(true);

                    btnQuest.normalSprite = "sprite_teammanage_btn1";
                    btnState.normalSprite = "sprite_teammanage_btn2";
                    btnData.normalSprite = "sprite_teammanage_btn2";
                    labelBtnQuest.color = Color.black;

                    labelData.color = Color.white;
                    labelState.color = Color.white;

                    // During play, star 0 is always gray; stars 1 and 2 light up when their
                    // mission already counts as finished.
                    spriteQuestStars[0].spriteName = "sprite_achievement_star_gray";
                    if (isFinishMission(Instance<Court>.instance.mission2))
                    {
                        spriteQuestStars[1].spriteName = "sprite_achievement_star";
                    }
                    else
                    {
                        spriteQuestStars[1].spriteName = "sprite_achievement_star_gray";
                    }
                    if (isFinishMission(Instance<Court>.instance.mission3))
                    {
                        spriteQuestStars[2].spriteName = "sprite_achievement_star";
                    }
                    else
                    {
                        spriteQuestStars[2].spriteName = "sprite_achievement_star_gray";
                    }

                    // Each mission line comes from a pair of the selected level's data columns: 0
                    // and 1, 2 and 3, 4 and 5.
                    labelQuest[0].text = Global.getLevelMode_StrMission(LoadData.levelDatas[UIChooseLevel.currentSelectLevel, 0], LoadData.levelDatas[UIChooseLevel.currentSelectLevel, 1]);
                    labelQuest[1].text = Global.getLevelMode_StrMission(LoadData.levelDatas[UIChooseLevel.currentSelectLevel, 2], LoadData.levelDatas[UIChooseLevel.currentSelectLevel, 3]);
                    labelQuest[2].text = Global.getLevelMode_StrMission(LoadData.levelDatas[UIChooseLevel.currentSelectLevel, 4], LoadData.levelDatas[UIChooseLevel.currentSelectLevel, 5]);
                    break;
                }
            // Dialog buttons: Yes closes the dialog and opens rating, and No closes it and leaves
            // the scene as a finished game.
            case ButtonID.BTN_DIALOG_YES:
                {
                    dialog.close();
                    Platform.rate();
                    break;
                }
            case ButtonID.BTN_DIALOG_NO:
                {
                    dialog.close();
                    OutUIGame(false);
                    break;
                }
            default:
                {
                    LogUtils.Error("not find id: " + id);
                    break;
                }
        }
    }

    /// <summary>
    /// Picks the next scene by mode and, in level mode, records stars, then saves GameData.
    /// isPauseOut is true only for Quit on the pause screen.
    /// </summary>
    private void OutUIGame(bool isPauseOut)
    {
        if (UIChooseMode.gameMode != GameMode.QUICKPLAY)
        {
            if (UIChooseMode.gameMode == GameMode.LEVELMODE)
            {
                // Level mode returns to level select with the quest view queued. isEndGame tells
                // that screen whether the game was finished or quit.
                UIChooseLevel.willShowWidgetType = WidgetType_Level.QUEST;

                if (isPauseOut)
                {
                    UIChooseLevel.isEndGame = false;
                }
                else
                {
                    UIChooseLevel.isEndGame = true;
                    // Stars are saved only for a finished win: star 0 for winning, and stars 1 and
                    // 2 for the two missions judged on the final stats.
                    if (Court.isUserWin)
                    {
                        GameData.LevelStars[UIChooseLevel.currentSelectLevel, 0] = true;
                        if (isFinishMission(Instance<Court>.instance.mission2))
                        {
                            GameData.LevelStars[UIChooseLevel.currentSelectLevel, 1] = true;
                        }
                        if (isFinishMission(Instance<Court>.instance.mission3))
                        {
                            GameData.LevelStars[UIChooseLevel.currentSelectLevel, 2] = true;
                        }
                    }
                }
                SceneController.loadNextScene(Global.sceneChooseLevel);

            }
            else
            {
                SceneController.loadNextScene(Global.sceneChooseMode);
            }
        }
        else
        {
            // Quick play goes to the main menu while the tutorial is unfinished, and to team
            // selection once it is done.
            if (!GameData.IsFinishTutorial)
            {
                SceneController.loadNextScene(Global.sceneMainmenu);
            }
            else
            {
                SceneController.loadNextScene(Global.sceneChooseTeam);
            }
        }

        GameData.save();
    }

    /// <summary>
    /// Ends the layup tutorial. It stops the Court and cancels the Court's pending showGameOver
    /// call, then opens the game-over and reward screens in turn.
    /// </summary>
    void EndTutorial()
    {
        Instance<Court>.instance.do_over();
        Instance<Court>.instance.CancelInvoke("showGameOver");
        show_gameover();
        show_reward();
    }

    /// <summary>
    /// Picks the user's stat that matches the mission type and asks the mission whether that value
    /// meets it. Any type not listed returns false.
    /// </summary>
    private bool isFinishMission(Mission mission)
    {
        switch (mission.missionType)
        {
            case MissionType.SCORE:
                {
                    if (mission.IsFinishMission(Instance<Court>.instance.teamUser.Score))
                    {
                        return true;
                    }
                    break;
                }
            case MissionType.DUNK:
                {
                    if (mission.IsFinishMission(Instance<Court>.instance.count_PauseData_User[(int)PauseDataType.SLAMDUNKS]))
                    {
                        return true;
                    }
                    break;
                }
            case MissionType.THREE:
                {
                    if (mission.IsFinishMission(Instance<Court>.instance.count_PauseData_User[(int)PauseDataType.THREEPOINTS]))
                    {
                        return true;
                    }
                    break;
                }
            case MissionType.PASS:
                {
                    if (mission.IsFinishMission(Instance<Court>.instance.count_PauseData_User[(int)PauseDataType.PASSES]))
                    {
                        return true;
                    }
                    break;
                }
            case MissionType.STEAL:
                {
                    if (mission.IsFinishMission(Instance<Court>.instance.count_PauseData_User[(int)PauseDataType.STEALS]))
                    {
                        return true;
                    }
                    break;
                }
            case MissionType.BLOCK:
                {
                    if (mission.IsFinishMission(Instance<Court>.instance.count_PauseData_User[(int)PauseDataType.BLOCKS]))
                    {
                        return true;
                    }
                    break;
                }
            case MissionType.GREATSCORE:
                {
                    // Great score is judged on the margin, user score minus computer score, which
                    // is negative when the user trails.
                    if (mission.IsFinishMission(Instance<Court>.instance.teamUser.Score - Instance<Court>.instance.teamComputer.Score))
                    {
                        return true;
                    }
                    break;
                }
            case MissionType.QUARTERSCORE:
                {
                    // Quarter score is judged on the Court's quarterScore_Max value.
                    if (mission.IsFinishMission(Instance<Court>.instance.quarterScore_Max))
                    {
                        return true;
                    }
                    break;
                }
        }
        return false;
    }

    /// <summary>
    /// The tutorial hand sits near the joystick and moves with its position tween to suggest
    /// dragging. The click hints below use the scale tween instead. fitXPos then adjusts the x
    /// position.
    /// </summary>
    public void showTutorialHandDragJoystick()
    {
        spriteTutorialHand.transform.localPosition = new Vector3(-240, -170);
        Instance<UIGame>.instance.spriteTutorialHand.gameObject.SetActiveRecursively(true);
        Instance<UIGame>.instance.spriteTutorialHand.GetComponent<TweenPosition>().enabled = true;
        Instance<UIGame>.instance.spriteTutorialHand.GetComponent<TweenScale>().enabled = false;
        MathHelper.fitXPos(spriteTutorialHand);
    }

    public void showTutorialHandClickShoot()
    {
        // This hand sits over the shoot button and pulses with its scale tween.
        spriteTutorialHand.transform.localPosition = new Vector3(345, -130);
        Instance<UIGame>.instance.spriteTutorialHand.gameObject.SetActiveRecursively(true);
        Instance<UIGame>.instance.spriteTutorialHand.GetComponent<TweenPosition>().enabled = false;
        Instance<UIGame>.instance.spriteTutorialHand.GetComponent<TweenScale>().enabled = true;
        MathHelper.fitXPos(spriteTutorialHand);
    }

    public void showTutorialHandClickPass()
    {
        // This hand sits over the pass button, also pulsing.
        spriteTutorialHand.transform.localPosition = new Vector3(280, -210);
        Instance<UIGame>.instance.spriteTutorialHand.gameObject.SetActiveRecursively(true);
        Instance<UIGame>.instance.spriteTutorialHand.GetComponent<TweenPosition>().enabled = false;
        Instance<UIGame>.instance.spriteTutorialHand.GetComponent<TweenScale>().enabled = true;
        MathHelper.fitXPos(spriteTutorialHand);
    }

    public void hideTutorialHand()
    {
        spriteTutorialHand.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Shows the tutorial text together with its background; hideTutorialLabel hides both.
    /// </summary>
    public void showTutorialLabel(string strTutorial)
    {
        labelTutorial.gameObject.SetActiveRecursively(true);
        labelTutorial.text = strTutorial;
        spriteTutorialBg.gameObject.SetActiveRecursively(true);
    }

    public void hideTutorialLabel()
    {
        labelTutorial.gameObject.SetActiveRecursively(false);
        spriteTutorialBg.gameObject.SetActiveRecursively(false);
    }
}
