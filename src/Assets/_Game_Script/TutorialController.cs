/*
 * Runs the first-play tutorial as a chain of steps, each accepted only when the static
 * preTutorialType holds the step before it. The order is Main_Welcome, Game_JumpBall, Game_Move,
 * Game_Pass, Game_Shoot, Game_Steal, Game_LayUp, Game_RealGame, then Main_League after
 * Main_GetCard. Main_GetCard instead requires the activity to report that the real game was
 * entered. In-game steps lock or unlock the pause, pass, shoot and joystick controls on UIGame,
 * often freeze time, and show a hand hint and a label. Menu steps open a one-button dialog from a
 * coroutine. Once GameData.IsFinishTutorial is set, every request is ignored.
 */
using UnityEngine;
using System.Collections;

public class TutorialController : MonoBehaviour {

    public static bool willShowEnd;
    /// <summary>
    /// Static, so progress outlives any one controller instance; NULL means no step has started,
    /// the only state Main_Welcome accepts.
    /// </summary>
    public static TutorialType preTutorialType = TutorialType.NULL;
    /// <summary>
    /// Reset to 0 when the steal step starts.
    /// </summary>
    public int stealCount;

    public void do_tutorial(TutorialType tutorialType)
    {
        if (GameData.IsFinishTutorial)
        {
            return;
        }

        switch (tutorialType)
        {
            case TutorialType.Main_Welcome:
                // Only the very first request runs; Main_Welcome is ignored once any step has been
                // recorded.
                if (preTutorialType != TutorialType.NULL)
                {
                    return;
                }
                // Zeros each balance by adding its negation, so 250 coins lead to
                // addCoinCount(-250); off Android both reads are 0 and nothing is sent.
                if (Platform.getCoinCount() != 0)
                {
                    Platform.addCoinCount(-Platform.getCoinCount());
                }
                if (Platform.getGemCount() != 0)
                {
                    Platform.addGemCount(-Platform.getGemCount());
                }
                // The accept ID stays -1 until handleWelcome has shown the dialog and sets it to
                // the dialog's yes button.
                Instance<UIMain>.instance.setAcceptID(-1);
                StartCoroutine(handleWelcome());
                // Set at once rather than after the coroutine's one-second wait, so a repeated
                // Main_Welcome request during the wait is rejected.
                preTutorialType = TutorialType.Main_Welcome;
                Platform.flurryTutorial(1);
                break;
            case TutorialType.Game_JumpBall:
                if (preTutorialType != TutorialType.Main_Welcome)
                {
                    return;
                }
                // Every control is locked here; handleJumpBall unlocks only the shoot button after
                // its delay.
                Instance<UIGame>.instance.isLockPauseBtn = true;
                Instance<UIGame>.instance.isLockPassBtn = true;
                Instance<UIGame>.instance.isLockShootBtn = true;
                Instance<UIGame>.instance.isLockJoystick = true;
                StartCoroutine(handleJumpBall());
                preTutorialType = TutorialType.Game_JumpBall;
                Platform.flurryTutorial(2);

                break;
            case TutorialType.Game_Move:
                if (preTutorialType != TutorialType.Game_JumpBall)
                {
                    return;
                }
                Instance<UIGame>.instance.isLockPauseBtn = true;
                Instance<UIGame>.instance.isLockPassBtn = true;
                Instance<UIGame>.instance.isLockShootBtn = true;
                // Only the joystick is free while the player learns to move.
                Instance<UIGame>.instance.isLockJoystick = false;
                preTutorialType = TutorialType.Game_Move;
   
                Instance<UIGame>.instance.showTutorialHandDragJoystick();
                Instance<UIGame>.instance.showTutorialLabel("Drag the button to move your players");
                Platform.flurryTutorial(3);

                break;
            case TutorialType.Game_Pass:
                if (preTutorialType != TutorialType.Game_Move)
                {
                    return;
                }
                Instance<UIGame>.instance.isLockPauseBtn = true;
                Instance<UIGame>.instance.isLockPassBtn = true;
                Instance<UIGame>.instance.isLockShootBtn = true;
                Instance<UIGame>.instance.isLockJoystick = false;
                preTutorialType = TutorialType.Game_Pass;

                // For example, if time_out_three_to_steal is 3.0, the user's controlled player
                // gets a chase time of 4.0, one second more than the computer team's value.
                Instance<Court>.instance.teamUser.player_control.paraPlayer.AI.defense_defense_time_chase = Instance<Court>.instance.teamComputer.time_out_three_to_steal + 1.0f;
                Instance<Court>.instance.teamUser.player_control.paraPlayer.AI.time_Stop = 0;
                // handlePass waits for a screen position before freezing time, so play and the
                // joystick stay live until then.
                StartCoroutine(handlePass());
                Platform.flurryTutorial(4);

                break;
            case TutorialType.Game_Shoot:
                if (preTutorialType != TutorialType.Game_Pass)
                {
                    return;
                }
                Instance<UIGame>.instance.isLockPauseBtn = true;
                Instance<UIGame>.instance.isLockPassBtn = true;
                Instance<UIGame>.instance.isLockShootBtn = false;
                Instance<UIGame>.instance.isLockJoystick = true;
                // Freezes time at once, unlike the jump-ball step, which freezes after its
                // coroutine's delay.
                Time.timeScale = 0;
                preTutorialType = TutorialType.Game_Shoot;
                Instance<UIGame>.instance.showTutorialHandClickShoot();
                Instance<UIGame>.instance.showTutorialLabel("Hold and release offence button to jump-shot");
                Platform.flurryTutorial(5);

                break;
            case TutorialType.Game_Steal:
                if (preTutorialType != TutorialType.Game_Shoot)
                {
                    return;
                }
                Instance<UIGame>.instance.isLockPauseBtn = true;
                Instance<UIGame>.instance.isLockPassBtn = true;
                Instance<UIGame>.instance.isLockShootBtn = true;
                Instance<UIGame>.instance.isLockJoystick = false;
                preTutorialType = TutorialType.Game_Steal;
                stealCount = 0;
                Instance<UIGame>.instance.showTutorialHandDragJoystick();
                Instance<UIGame>.instance.showTutorialLabel("Move your player in front of that guy");
                // The circle marker is skipped on LOW phones; otherwise it is spawned at the
                // computer ball holder's position passed through MathHelper.setOffsetZ with 1.0.
                if (MyScreen.phoneType != PhoneType.LOW)
                {
                    Instance<Court>.instance.ojTutorialCircleTip =
                        GameObject.Instantiate(Resources.Load("Effect/PlaneTutorialCircle", typeof(GameObject)) ) as GameObject;
                    Instance<Court>.instance.ojTutorialCircleTip.transform.position = MathHelper.setOffsetZ(Instance<Court>.instance.teamComputer.getPlayer_ControlBall().getPosition(),1.0f);
                }
                Platform.flurryTutorial(6);

                break;
            case TutorialType.Game_LayUp:
                if (preTutorialType != TutorialType.Game_Steal)
                {
                    return;
                }
                Instance<UIGame>.instance.isLockPauseBtn = true;
                Instance<UIGame>.instance.isLockPassBtn = true;
                Instance<UIGame>.instance.isLockShootBtn = false;
                Instance<UIGame>.instance.isLockJoystick = true;
                preTutorialType = TutorialType.Game_LayUp;
                Time.timeScale = 0;
                // Recentres the joystick, which was free during the steal step, before it is
                // locked.
                Instance<UIGame>.instance.joystick.resetToCenterPos();
                Instance<UIGame>.instance.showTutorialHandClickShoot();
                Instance<UIGame>.instance.showTutorialLabel("Move forward and tap offence button to layup or dunk");
                Platform.flurryTutorial(7);
                break;
            case TutorialType.Game_RealGame:

                // This step sends no tutorial analytics step.
                if (preTutorialType != TutorialType.Game_LayUp)
                {
                    return;
                }

                Instance<UIMain>.instance.setAcceptID(-1);
                StartCoroutine(handleRealGame());
                preTutorialType = TutorialType.Game_RealGame;
                break;
            case TutorialType.Main_GetCard:
                // Does not check preTutorialType, so it can run after an app restart resets the
                // static to NULL, as long as the activity reports the real game was entered.
                if (Platform.IsEnterRealGame() == false)
                {
                    return;
                }

                Instance<UIMain>.instance.setAcceptID(-1);
                StartCoroutine(handleGetCard());
                preTutorialType = TutorialType.Main_GetCard;
                break;
            case TutorialType.Main_League:

                if (preTutorialType != TutorialType.Main_GetCard)
                {
                    return;
                }

                Instance<UIMain>.instance.setAcceptID(-1);
                StartCoroutine(handleLeague());
                preTutorialType = TutorialType.Main_League;
                break;
        }
    }

    /// <summary>
    /// WaitForSeconds runs on scaled time, so this delay and the ones below only elapse while
    /// Time.timeScale is above 0.
    /// </summary>
    IEnumerator handleWelcome()
    {
        yield return new WaitForSeconds(1.0f);
       
        Instance<UIMain>.instance.dialog.show();
        Instance<UIMain>.instance.dialog.showOk();
        Instance<UIMain>.instance.dialog.hideBtnClose();
        Instance<UIMain>.instance.dialog.setContent("Thank you for playing our game. Let's see how to control your players.");
        Instance<UIMain>.instance.dialog.setTitle("WELCOME");

        // The accept ID is set last, after the dialog's buttons, content and title are in place.
        Instance<UIMain>.instance.setAcceptID((int)ButtonID.BTN_DIALOG_YES);
    }

    IEnumerator handleJumpBall()
    {
        yield return new WaitForSeconds(0.5f);

        // Time is frozen only after the half-second delay, so the jump ball is already under way
        // when the hint appears.
        Time.timeScale = 0;
        Instance<UIGame>.instance.isLockPauseBtn = true;
        Instance<UIGame>.instance.isLockPassBtn = true;
        Instance<UIGame>.instance.isLockShootBtn = false;
        Instance<UIGame>.instance.isLockJoystick = true;
        Instance<UIGame>.instance.showTutorialHandClickShoot();
        Instance<UIGame>.instance.showTutorialLabel("Tap offence button to get the ball");
    }

    IEnumerator handlePass()
    {
        // Polls once per frame while the controlled player is beyond 80% of the screen width, for
        // example past x = 1024 on a 1280-pixel screen, and moves on once the player is left of
        // that line.
        while (Instance<CameraController>.instance.cameraMain.WorldToScreenPoint(Instance<Court>.instance.teamUser.player_control.paraPlayer.getPosition()).x > Screen.width * 0.8f)
        {
            yield return 0;
        }

    
        // While time is frozen, only the pass button is unlocked.
        Time.timeScale = 0;
        Instance<UIGame>.instance.joystick.resetToCenterPos();
        Instance<UIGame>.instance.isLockPauseBtn = true;
        Instance<UIGame>.instance.isLockPassBtn = false;
        Instance<UIGame>.instance.isLockShootBtn = true;
        Instance<UIGame>.instance.isLockJoystick = true;
        Instance<UIGame>.instance.showTutorialHandClickPass();
        Instance<UIGame>.instance.showTutorialLabel("Tap control button to pass the ball");
    }

    IEnumerator handleRealGame()
    {
        yield return new WaitForSeconds(0.5f);
      
        Instance<UIMain>.instance.dialog.show();
        Instance<UIMain>.instance.dialog.showOk();
        Instance<UIMain>.instance.dialog.hideBtnClose();
        Instance<UIMain>.instance.dialog.setContent("Congratulations you know how to control the players! Now let's have a real match to practice these skills!");
        Instance<UIMain>.instance.dialog.setTitle("A REAL MATCH");

        Instance<UIMain>.instance.setAcceptID((int)ButtonID.BTN_DIALOG_YES);
    }

    IEnumerator handleGetCard()
    {
        yield return new WaitForSeconds(0.5f);

        Instance<UIMain>.instance.dialog.show();
        Instance<UIMain>.instance.dialog.showOk();
        Instance<UIMain>.instance.dialog.hideBtnClose();
        Instance<UIMain>.instance.dialog.setContent("Now you have experienced a real match. Let's open a package and get your own team cards!");
        Instance<UIMain>.instance.dialog.setTitle("GET YOUR TEAM CARDS");
        Instance<UIMain>.instance.setAcceptID((int)ButtonID.BTN_DIALOG_YES);
        // Reports step 12; the real-game and league dialogs send no step.
        Platform.flurryTutorial(12);
    }

    IEnumerator handleLeague()
    {
        yield return new WaitForSeconds(0.5f);

        Instance<UIMain>.instance.dialog.show();
        Instance<UIMain>.instance.dialog.showOk();
        Instance<UIMain>.instance.dialog.hideBtnClose();
        Instance<UIMain>.instance.dialog.setContent("Congratulations you finish the tutorial! Now you can play QUICK GAME or select LEAGUE MATCH to start your career! Here are 1000 coins for you, GOOD LUCK!");
        Instance<UIMain>.instance.dialog.setTitle("START YOUR CAREER");
        
        Instance<UIMain>.instance.setAcceptID((int)ButtonID.BTN_DIALOG_YES);
    }

}
