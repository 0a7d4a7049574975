/*
 * Drives one basketball player on the court: each physics step runs its state machine and, unless
 * the user steers this player, its AI, while the do_* methods pick the next state and set whether
 * the player holds the ball. The rest of the class reads stats from the Court's per-team data
 * arrays, adds height, coach and star bonuses, and answers court queries (half court, fast break,
 * blocking range) from positions and the team's offense direction. It also sets the player's look
 * by phone tier: shadow, clothing texture and skin colour, number texture, hair, and one of three
 * particle effects. Mirrored animation flips hair, ball, effect and number texture, and a
 * coroutine re-applies the flip each frame until setNormalAnimation stops it. Awake must run
 * before the state and AI calls, since it creates the state machine and the AI.
 */
using System;
using System.Collections;
using UnityEngine;

public class Player : BaseObject
{
    /// <summary>
    /// Created in Awake and ticked in FixedUpdate; changeState and isInState both go through it.
    /// </summary>
    public StateMachine<Player> stateMachine;
    /// <summary>
    /// Ticked in FixedUpdate only when the user is not steering this player.
    /// </summary>
    public PlayerAI AI;
    public PlayerType playerType;
    /// <summary>
    /// Its team is what getParaTeam returns, so fast break, being-defended and stat code that
    /// reaches the other team needs this set first.
    /// </summary>
    public Player paraPlayer;
    public Team team;
    public TeamType teamType;
    public HeightType heightType;
    public Transform trans_LeftHand;
    public Transform trans_RightHand;
    public Transform trans_Head;
    public Transform trans_RootBone;
    /// <summary>
    /// Hand-side anchor for the ball: getBallInHand passes it to the ball, and isBallInHand
    /// compares the ball's parent against it.
    /// </summary>
    public Transform trans_ball;
    /// <summary>
    /// Set by every do_* method: true only for dribble run, dribble stay, catch and updownup.
    /// </summary>
    public bool isControlBall;
    public bool isUserRightHand;
    /// <summary>
    /// Seeded with the spawn position in Awake.
    /// </summary>
    public Vector3 pos_pre;
    /// <summary>
    /// Shot stage: do_shoot sets 1, OnEarlyShootEnd raises it to 2, OnNormalShootEnd to 3.
    /// </summary>
    public int jumpShootLevel;
    public bool shoot_layup_is_far;
    public bool shoot_is_layup;
    public bool shoot_is_dunk;
    public float shoot_target_sqr_distance;
    public bool steal_is_success;
    public bool rebound_is_success;
    public bool block_is_success;
    public bool block_is_foul;
    public int wait_frame;
    public Vector3 bassline_targetPos;
    public Vector3 acceptbasslineball_targetPos;
    public bool defense_is__will_handup;
    public bool defense_is_handuped;
    public float defense_handup_time;
    public bool dribblerun_is_charging;
    public bool updownup_is_turnaround;
    public bool catch_is_normal_catch;
    private Transform trans_hair;
    public int number;
    /// <summary>
    /// Material caches filled lazily by getMaterial_Clothe and getMaterial_Num, so the renderer's
    /// material array is searched only until a match is found.
    /// </summary>
    private Material material_clothe;
    private Material material_num;
    private Material material_skin;
    /// <summary>
    /// Random value from 1 to 5 picked in Awake, so each player gets its own.
    /// </summary>
    public float timeGoRight;
    public bool isSingleCrossOver;
    public bool isRootMotion;
    private Texture textureNum;
    /// <summary>
    /// Destroyed and set to null in Awake on LOW and MIDDLE phones.
    /// </summary>
    public GameObject ojShadow;
    /// <summary>
    /// Points at whichever of the three effect objects getEffect last turned on.
    /// </summary>
    public GameObject ojEffect;
    public GameObject ojEffect_Fire;
    public GameObject ojEffect_Light;
    public GameObject ojEffect_Ice;

    public Player()
    {
    }

    /// <summary>
    /// Only drops the references. The effect objects getEffect made are parented to this transform,
    /// so they go with the player's GameObject.
    /// </summary>
    private void OnDestroy()
    {
        this.textureNum = null;
        if (this.ojEffect != null)
        {
            this.ojEffect = null;
        }
        if (this.ojEffect_Fire != null)
        {
            this.ojEffect_Fire = null;
        }
        if (this.ojEffect_Light != null)
        {
            this.ojEffect_Light = null;
        }
        if (this.ojEffect_Ice != null)
        {
            this.ojEffect_Ice = null;
        }
    }

    /// <summary>
    /// Hides the base Awake, so the base version is called by hand first. Then it builds the state
    /// machine and AI that the rest of the class uses.
    /// </summary>
    private void Awake()
    {
        base.Awake();
        this.stateMachine = new StateMachine<Player>(this);
        this.AI = new PlayerAI(this);
        this.pos_pre = this.getPosition();
        this.timeGoRight = UnityEngine.Random.Range(1f, 5f);
        // Low and middle phones skip the shadow, so it is destroyed here. Later shadow code must
        // check for null or run only on HIGH.
        if (MyScreen.phoneType == PhoneType.LOW || MyScreen.phoneType == PhoneType.MIDDLE)
        {
            UnityEngine.Object.Destroy(this.ojShadow);
            this.ojShadow = null;
        }
        // On any phone but LOW, the first material whose name starts with "fu" is replaced by the
        // loaded material. That name also starts with "fu", so getMaterial_Clothe later finds the
        // replacement and not the old material.
        if (MyScreen.phoneType != PhoneType.LOW)
        {
            this.material_skin = (Resources.Load("fuzhuangskin", typeof(Material)) as Material);
            Material[] materials = base.GetComponentInChildren<SkinnedMeshRenderer>().materials;
            for (int i = 0; i < materials.Length; i++)
            {
                if (materials[i].name.StartsWith("fu"))
                {
                    materials[i] = this.material_skin;
                    break;
                }
            }
            // Renderer.materials hands back a copy of the array, so the edited array must be
            // assigned back or the swap has no effect.
            base.GetComponentInChildren<SkinnedMeshRenderer>().materials = materials;
        }
    }

    /// <summary>
    /// Turns on at most one effect, in the order ice, then fire, then light. On LOW or MIDDLE
    /// phones, or while the game scene is loaded, it does nothing.
    /// </summary>
    public void getEffect(bool isIce, bool IsFire, bool isLight)
    {
        if (MyScreen.phoneType == PhoneType.LOW || MyScreen.phoneType == PhoneType.MIDDLE || Application.loadedLevel == Global.sceneGame)
        {
            return;
        }
        // All three are hidden first, so a call with every flag false turns every effect off.
        // ojEffect still points at the last one shown.
        if (this.ojEffect_Ice != null)
        {
            this.ojEffect_Ice.gameObject.SetActiveRecursively(false);
        }
        if (this.ojEffect_Fire != null)
        {
            this.ojEffect_Fire.gameObject.SetActiveRecursively(false);
        }
        if (this.ojEffect_Light != null)
        {
            this.ojEffect_Light.gameObject.SetActiveRecursively(false);
        }
        if (isIce)
        {
            // Each effect is made from Resources once, cached in its field, then parented to the
            // player at local origin so it follows the body.
            if (this.ojEffect_Ice == null)
            {
                this.ojEffect_Ice = UnityEngine.Object.Instantiate(Resources.Load("Effect/2", typeof(GameObject))) as GameObject;
            }
            this.ojEffect_Ice.gameObject.SetActiveRecursively(true);
            this.ojEffect = this.ojEffect_Ice;
            this.ojEffect.transform.parent = base.transform;
            this.ojEffect.transform.localPosition = Vector3.zero;
        }
        else if (IsFire)
        {
            if (this.ojEffect_Fire == null)
            {
                this.ojEffect_Fire = UnityEngine.Object.Instantiate(Resources.Load("Effect/1", typeof(GameObject))) as GameObject;
            }
            this.ojEffect_Fire.gameObject.SetActiveRecursively(true);
            this.ojEffect = this.ojEffect_Fire;
            this.ojEffect.transform.parent = base.transform;
            this.ojEffect.transform.localPosition = Vector3.zero;
        }
        else if (isLight)
        {
            if (this.ojEffect_Light == null)
            {
                this.ojEffect_Light = UnityEngine.Object.Instantiate(Resources.Load("Effect/0", typeof(GameObject))) as GameObject;
            }
            this.ojEffect_Light.gameObject.SetActiveRecursively(true);
            this.ojEffect = this.ojEffect_Light;
            this.ojEffect.transform.parent = base.transform;
            this.ojEffect.transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Runs the state machine every physics step. The AI also runs for every computer-team player,
    /// and for a user-team player who is not the team's ball controller. It also runs for the ball
    /// controller when the team is set to all-AI. So only the ball controller of a user team that
    /// is not all-AI skips the AI.
    /// </summary>
    private void FixedUpdate()
    {
        this.stateMachine.fixedUpdate();
        if (this.teamType == TeamType.COMPUTER || (this.team != null && (this != this.team.getPlayer_ControlBall() || this.team.getIsAllAI())))
        {
            this.AI.fixedUpdate();
        }
        // The shadow still exists only on phone types other than LOW and MIDDLE; this turns it to
        // face a point at x = -10 from its own position.
        if (MyScreen.phoneType == PhoneType.HIGH)
        {
            this.ojShadow.transform.LookAt(MathHelper.setX(this.ojShadow.transform.position, -10f));
        }
    }

    /// <summary>
    /// The shirt texture goes on the clothing material on every tier. The number colour is set only
    /// off LOW, since getMaterial_Num returns null there. The colour lists are checked in the order
    /// red, orange, black, white and the first one holding clotheIndex wins. An index in none of
    /// them leaves the colour as it was.
    /// </summary>
    public void setClothe(Texture texture, int clotheIndex)
    {
        this.getMaterial_Clothe().mainTexture = texture;
        if (MyScreen.phoneType != PhoneType.LOW)
        {
            if (MathHelper.isArrayHaveNum(Global.clotheColor_Red_ClotheIndex, clotheIndex))
            {
                this.getMaterial_Num().color = Global.clotheColor_Red;
            }
            else if (MathHelper.isArrayHaveNum(Global.clotheColor_Orange_ClotheIndex, clotheIndex))
            {
                this.getMaterial_Num().color = Global.clotheColor_Orange;
            }
            else if (MathHelper.isArrayHaveNum(Global.clotheColor_Black_ClotheIndex, clotheIndex))
            {
                this.getMaterial_Num().color = Global.clotheColor_Black;
            }
            else if (MathHelper.isArrayHaveNum(Global.clotheColor_White_ClotheIndex, clotheIndex))
            {
                this.getMaterial_Num().color = Global.clotheColor_White;
            }
        }
    }

    /// <summary>
    /// Sets the clothing material's "_MainColor" to one of three fixed colours for skin 1, 2 or 3.
    /// Any other value only logs an error and changes nothing.
    /// </summary>
    public void setSkin(int skin)
    {
        if (skin == 1)
        {
            this.getMaterial_Clothe().SetColor("_MainColor", new Color(0.7372549f, 0.64705884f, 0.58431375f, 1f));
        }
        else if (skin == 2)
        {
            this.getMaterial_Clothe().SetColor("_MainColor", new Color(0.4627451f, 0.31764707f, 0.22352941f, 1f));
        }
        else if (skin == 3)
        {
            this.getMaterial_Clothe().SetColor("_MainColor", new Color(0.09019608f, 0.011764706f, 0.011764706f, 1f));
        }
        else
        {
            LogUtils.Error("skin wrong");
        }
    }

    /// <summary>
    /// On LOW the renderer is cut down to its first material only, so no number is drawn. Otherwise
    /// the texture path is built from indexInNumber, for example 3 gives "Number/haoma03". The UV
    /// offset is read from LoadData by this.number, so the number must be a valid index into those
    /// arrays.
    /// </summary>
    public void setNum(int _number, int indexInNumber)
    {
        this.number = _number;
        if (MyScreen.phoneType == PhoneType.LOW)
        {
            SkinnedMeshRenderer componentInChildren = base.GetComponentInChildren<SkinnedMeshRenderer>();
            if (componentInChildren == null || componentInChildren.materials == null)
            {
                return;
            }
            componentInChildren.materials = new Material[]
            {
                componentInChildren.materials[0]
            };
        }
        else
        {
            this.textureNum = (Resources.Load("Number/haoma0" + indexInNumber, typeof(Texture)) as Texture);
            this.getMaterial_Num().mainTexture = this.textureNum;
            this.getMaterial_Num().SetTextureOffset("_MainTex", new Vector2(LoadData.numberOffsetX[this.number], LoadData.numberOffsetY[this.number]));
        }
    }

    /// <summary>
    /// Places the hair at the player's position plus offset in world space, then parents it to the
    /// head so it follows head motion. The stored reference is what mirroring later flips.
    /// </summary>
    public void setHair(Transform _transform, Vector3 offset)
    {
        _transform.position = MathHelper.setOffsetXYZ(this.getPosition(), offset.x, offset.y, offset.z);
        _transform.parent = this.trans_Head;
        this.trans_hair = _transform;
    }

    /// <summary>
    /// Returns null on LOW, so callers guard on phone type. Otherwise it caches the first material
    /// whose name starts with "haoma". If no material matches, it stays null and the next call
    /// searches again.
    /// </summary>
    private Material getMaterial_Num()
    {
        if (MyScreen.phoneType == PhoneType.LOW)
        {
            return null;
        }
        if (this.material_num != null)
        {
            return this.material_num;
        }
        // Reading Renderer.materials gives this renderer its own material instances, so changes to
        // the cached material touch only this player.
        Material[] materials = base.GetComponentInChildren<SkinnedMeshRenderer>().materials;
        for (int i = 0; i < materials.Length; i++)
        {
            if (materials[i].name.StartsWith("haoma"))
            {
                this.material_num = materials[i];
                break;
            }
        }
        return this.material_num;
    }

    /// <summary>
    /// Like getMaterial_Num but with no phone-tier check, keyed on the "fu" prefix. Awake may
    /// already have put the loaded skin material in that slot.
    /// </summary>
    public Material getMaterial_Clothe()
    {
        if (this.material_clothe != null)
        {
            return this.material_clothe;
        }
        Material[] materials = base.GetComponentInChildren<SkinnedMeshRenderer>().materials;
        for (int i = 0; i < materials.Length; i++)
        {
            if (materials[i].name.StartsWith("fu"))
            {
                this.material_clothe = materials[i];
                break;
            }
        }
        return this.material_clothe;
    }

    /// <summary>
    /// Flips what the base mirroring does not reach. Hair is flipped only if the team data says
    /// this player type has hair, the root's x scale is about -1, and hair has been set. The ball
    /// is flipped too. The coroutine is started by name, so the name-based StopCoroutine in
    /// setNormalAnimation can stop it.
    /// </summary>
    public override void setMirrorAnimation()
    {
        if (MyScreen.phoneType == PhoneType.LOW)
        {
            return;
        }
        base.setMirrorAnimation();
        if (this.team.data.data_player_hair[(int)this.playerType] != 0)
        {
            if (Mathf.Approximately(base.transform.localScale.x, -1f) && this.trans_hair != null)
            {
                this.trans_hair.localScale = new Vector3(-1f, 1f, 1f);
            }
        }
        Instance<Ball>.instance.myTransform.localScale = new Vector3(-1f, 1f, 1f);
        base.StartCoroutine("setMirror");
        if (MyScreen.phoneType != PhoneType.LOW)
        {
            // The number texture is flipped on U, and the mirror offset X is negated so the
            // flipped digits still land on the right area of the atlas.
            this.getMaterial_Num().SetTextureScale("_MainTex", new Vector2(-1f, 1f));
            this.getMaterial_Num().SetTextureOffset("_MainTex", new Vector2(-LoadData.numberMirrorOffsetX[this.number], LoadData.numberMirrorOffsetY[this.number]));
        }
    }

    /// <summary>
    /// Undoes setMirrorAnimation. The coroutine is stopped right after the base call, so it cannot
    /// re-apply the mirrored scale on a later frame. Hair, ball and the team play effect (when
    /// parented to the root bone) go back to unit scale, and the number texture gets its normal
    /// scale and offset.
    /// </summary>
    public override void setNormalAnimation()
    {
        base.setNormalAnimation();
        base.StopCoroutine("setMirror");
        if (this.team.data.data_player_hair[(int)this.playerType] != 0)
        {
            if (Mathf.Approximately(base.transform.localScale.x, 1f) && this.trans_hair != null)
            {
                this.trans_hair.localScale = Vector3.one;
            }
        }
        Instance<Ball>.instance.myTransform.localScale = Vector3.one;
        if (this.team.ojPlayEffect != null && this.team.ojPlayEffect.transform.parent == this.trans_RootBone)
        {
            this.team.ojPlayEffect.transform.localScale = Vector3.one;
        }
        if (MyScreen.phoneType != PhoneType.LOW)
        {
            this.getMaterial_Num().SetTextureScale("_MainTex", new Vector2(1f, 1f));
            this.getMaterial_Num().SetTextureOffset("_MainTex", new Vector2(LoadData.numberOffsetX[this.number], LoadData.numberOffsetY[this.number]));
        }
    }

    /// <summary>
    /// Height types BIG and SMALL replace the incoming y instead of adding to it. For example, a
    /// BIG player sent to (3, 0, 5) lands at (3, Global.HeightOffset_Big, 5). Other types keep the
    /// y they were given.
    /// </summary>
    public override void setPosition(Vector3 pos)
    {
        if (this.heightType == HeightType.BIG)
        {
            pos = MathHelper.setY(pos, Global.HeightOffset_Big);
        }
        else if (this.heightType == HeightType.SMALL)
        {
            pos = MathHelper.setY(pos, -Global.HeightOffset_Small);
        }
        base.setPosition(pos);
    }

    /// <summary>
    /// Moves the target to the player's own height first, so the height difference plays no part in
    /// facing. LookAtSmooth does the same.
    /// </summary>
    public override void LookAt(Vector3 pos)
    {
        pos = MathHelper.setY(pos, this.getPosition().y);
        base.LookAt(pos);
    }

    public override void LookAtSmooth(Vector3 pos)
    {
        pos = MathHelper.setY(pos, this.getPosition().y);
        base.LookAtSmooth(pos);
    }

    /// <summary>
    /// Starts a jump shot at stage 1, then tells the Court. The state change comes first, so the
    /// Court sees this player already in the shoot state.
    /// </summary>
    public void do_shoot()
    {
        this.isControlBall = false;
        this.jumpShootLevel = 1;
        this.changeState(PlayerStateBehavior_Shoot.getInstance());
        Instance<Court>.instance.OnShoot(this);
    }

    public void do_freethrow()
    {
        this.isControlBall = false;
        this.changeState(PlayerStateBehavior_FreeThrow.getInstance());
    }

    public void do_block()
    {
        this.isControlBall = false;
        this.changeState(PlayerStateBehavior_Block.getInstance());
    }

    public void do_steal()
    {
        this.isControlBall = false;
        this.changeState(PlayerStateBehavior_Steal.getInstance());
    }

    public void do_steal_grab()
    {
        this.isControlBall = false;
        this.changeState(PlayerStateBehavior_Steal_Grab.getInstance());
    }

    public void do_rebound()
    {
        this.isControlBall = false;
        this.changeState(PlayerStateBehavior_Rebound.getInstance());
    }

    public void do_run()
    {
        this.isControlBall = false;
        this.changeState(PlayerStateBehavior_Run.getInstance());
    }

    public void do_walk()
    {
        this.isControlBall = false;
        this.changeState(PlayerStateBehavior_Walk.getInstance());
    }

    public void do_pass()
    {
        this.isControlBall = false;
        this.changeState(PlayerStateBehavior_PassBall.getInstance());
    }

    public void do_idle()
    {
        this.isControlBall = false;
        this.changeState(PlayerStateBehavior_Idle.getInstance());
    }

    public void do_jump()
    {
        this.isControlBall = false;
        this.changeState(PlayerStateBehavior_Jump.getInstance());
    }

    public void do_jumpball()
    {
        this.isControlBall = false;
        this.changeState(PlayerStateBehavior_JumpBall.getInstance());
    }

    public void do_opening()
    {
        this.isControlBall = false;
        this.changeState(PlayerStateBehavior_Opening.getInstance());
    }

    public void do_dribble_run()
    {
        this.isControlBall = true;
        this.changeState(PlayerStateBehavior_Dribble_Run.getInstance());
    }

    public void do_dribble_stay()
    {
        this.isControlBall = true;
        this.changeState(PlayerStateBehavior_Dribble_Stay.getInstance());
    }

    public void do_defense()
    {
        this.isControlBall = false;
        this.changeState(PlayerStateBehavior_Defense.getInstance());
    }

    public void do_defense_back()
    {
        this.isControlBall = false;
        this.changeState(PlayerStateBehavior_Defense_Back.getInstance());
    }

    public void do_catch()
    {
        this.isControlBall = true;
        this.changeState(PlayerStateBehavior_CatchBall.getInstance());
    }

    public void do_callball()
    {
        this.isControlBall = false;
        this.changeState(PlayerStateBehavior_CallBall.getInstance());
    }

    public void do_baseline()
    {
        this.isControlBall = false;
        this.changeState(PlayerStateBehavior_BaseLineThrow.getInstance());
    }

    public void do_tumble()
    {
        this.isControlBall = false;
        this.changeState(PlayerStateBehavior_Tumble.getInstance());
    }

    public void do_updownup()
    {
        this.isControlBall = true;
        this.changeState(PlayerStateBehavior_UpDownUp.getInstance());
    }

    /// <summary>
    /// Skips the state machine when the player is already in the state, so asking for the current
    /// state does not call changeState again. The do_* methods still set isControlBall either way.
    /// </summary>
    public void changeState(State<Player> state)
    {
        if (!this.isInState(state))
        {
            this.stateMachine.changeState(state);
        }
    }

    public bool isInState(State<Player> state)
    {
        return this.stateMachine.isInState(state);
    }

    /// <summary>
    /// The AI hears about the jump ball first and is then sent to idle.
    /// </summary>
    public void OnJumpBall()
    {
        this.AI.OnJumpBall();
        this.AI.do_idle();
    }

    public void OnCatchBall()
    {
        this.do_catch();
    }

    public bool IsOffense()
    {
        return this.team.getIsOffense();
    }

    /// <summary>
    /// Finds the opponent nearest to this player and asks DSS whether that position counts as
    /// defending this player.
    /// </summary>
    public bool IsBeingDefense()
    {
        return DSS.IsBeingDefense(this, this.getParaTeam().getPlayer_ClosestToTarget(this.getPosition()).getPosition());
    }

    public bool IsTeamCrossHalfCourt()
    {
        return this.team.getIsCrossHalfCourt();
    }

    /// <summary>
    /// The half-court line is z = 0. A team attacking LEFT has crossed when z &gt; 0, and any other
    /// direction when z &lt; 0.
    /// </summary>
    public bool IsCrossHalfCourt()
    {
        return (this.getOffenseDirection() != OffenseDirection.LEFT) ? (this.getPosition().z < 0f) : (this.getPosition().z > 0f);
    }

    /// <summary>
    /// True only when all four hold: the ball is in its shoot state, this player is within 1.5
    /// units of the shooter (squared distance under 2.25), this player is nearer the target basket
    /// point than the shooter, and nearer than the ball's spot on the ground. The target is the
    /// right ground point unless this team's offense direction is RIGHT.
    /// </summary>
    public bool IsCanBlock()
    {
        Vector3 target = (this.team.offenseDirection != OffenseDirection.RIGHT) ? Global.posBallIn_Right_Ground : Global.posBallIn_Left_Ground;
        return Instance<Ball>.instance.isInState(BallState_Shoot.getInstance()) && MathHelper.getSqrDistance(this.getPosition(), Instance<Ball>.instance.shoot_player.getPosition()) < 2.25f && MathHelper.getSqrDistance(this.getPosition(), target) < MathHelper.getSqrDistance(Instance<Ball>.instance.shoot_player.getPosition(), target) && MathHelper.getSqrDistance(this.getPosition(), target) < MathHelper.getSqrDistance(MathHelper.setY(Instance<Ball>.instance.getPosition(), 0f), target);
    }

    public bool IsFastBreak()
    {
        // For LEFT, the player must be below the left ground point's z. Then any teammate of
        // another player type, or any opponent, with a larger z ends the fast break. The other
        // direction mirrors this with the right ground point and smaller z. Opponents are checked
        // with no type filter, since this player is not on that team.
        if (this.getOffenseDirection() == OffenseDirection.LEFT)
        {
            if (this.getPosition().z < Global.posBallIn_Left_Ground.z)
            {
                for (int i = 0; i < Team.PlayerCount; i++)
                {
                    if (this.team.getPlayer(i).playerType != this.playerType)
                    {
                        if (this.team.getPlayer(i).getPosition().z > this.getPosition().z)
                        {
                            return false;
                        }
                    }
                    if (this.getParaTeam().getPlayer(i).getPosition().z > this.getPosition().z)
                    {
                        return false;
                    }
                }
            }
        }
        else if (this.getPosition().z > Global.posBallIn_Right_Ground.z)
        {
            for (int j = 0; j < Team.PlayerCount; j++)
            {
                if (this.team.getPlayer(j).playerType != this.playerType)
                {
                    if (this.team.getPlayer(j).getPosition().z < this.getPosition().z)
                    {
                        return false;
                    }
                }
                if (this.getParaTeam().getPlayer(j).getPosition().z < this.getPosition().z)
                {
                    return false;
                }
            }
        }
        return true;
    }

    public OffenseDirection getOffenseDirection()
    {
        return this.team.offenseDirection;
    }

    /// <summary>
    /// Passes only the position and whether the team attacks LEFT; DSS works out the value.
    /// </summary>
    public float getThreaten()
    {
        return DSS.GetThreaten(this.getPosition(), this.getOffenseDirection() == OffenseDirection.LEFT);
    }

    /// <summary>
    /// In a tutorial that is not finished, with no real game played before, every dunk is allowed.
    /// isHaveLayupType does the opposite there, so tutorials give dunks but no layups.
    /// </summary>
    public bool isHaveDunkType(DunkType dunkType)
    {
        if (!GameData.IsFinishTutorial && TutorialController.preTutorialType != TutorialType.Game_RealGame)
        {
            return true;
        }
        // Computer players have every dunk. User players always have NORMAL, and each other type
        // needs its own slot in GameData.IsUnlockAction. Dunk types not listed here return false.
        if (this.teamType == TeamType.USER)
        {
            switch (dunkType)
            {
                case DunkType.NORMAL:
                    return true;
                case DunkType.TWOHAND:
                    if (GameData.IsUnlockAction[5])
                    {
                        return true;
                    }
                    break;
                case DunkType.ONEHAND:
                    if (GameData.IsUnlockAction[1])
                    {
                        return true;
                    }
                    break;
                case DunkType.CROSSLEG:
                    if (GameData.IsUnlockAction[8])
                    {
                        return true;
                    }
                    break;
                case DunkType.TURNAROUND:
                    if (GameData.IsUnlockAction[7])
                    {
                        return true;
                    }
                    break;
                case DunkType.BACK:
                    if (GameData.IsUnlockAction[3])
                    {
                        return true;
                    }
                    break;
                case DunkType.CROSSLEG2:
                    if (GameData.IsUnlockAction[10])
                    {
                        return true;
                    }
                    break;
                case DunkType.ONEHAND_FAR:
                    if (GameData.IsUnlockAction[2])
                    {
                        return true;
                    }
                    break;
            }
        }
        else
        {
            return true;
        }
        return false;
    }

    public bool isHaveLayupType(LayupType layupType)
    {
        if (!GameData.IsFinishTutorial && TutorialController.preTutorialType != TutorialType.Game_RealGame)
        {
            return false;
        }
        // Same rule as for dunks: computer players have all layups, user players always have
        // NORMAL, and the other listed types each depend on their own unlock slot.
        if (this.teamType == TeamType.USER)
        {
            switch (layupType)
            {
                case LayupType.NORMAL:
                    return true;
                case LayupType.BACK:
                    if (GameData.IsUnlockAction[4])
                    {
                        return true;
                    }
                    break;
                case LayupType.EUROSTEP:
                    if (GameData.IsUnlockAction[6])
                    {
                        return true;
                    }
                    break;
                case LayupType.THROW:
                    if (GameData.IsUnlockAction[0])
                    {
                        return true;
                    }
                    break;
                case LayupType.TURNAROUND:
                    if (GameData.IsUnlockAction[9])
                    {
                        return true;
                    }
                    break;
            }
        }
        else
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Slot 2 of the team data, plus the coach column 2 for user players only, plus 10 for NORMAL
    /// height. For example, user data 40 with coach 5 gives 55 for a NORMAL player and 45 for
    /// others.
    /// </summary>
    public int getData_Pass()
    {
        int pass = 0;
        if (this.teamType == TeamType.USER)
        {
            pass = Instance<Court>.instance.teamUserData[2] + GameData.CoachAdd[(int)this.playerType, 2];
        }
        else
        {
            pass = Instance<Court>.instance.teamComData[2];
        }
        if (this.heightType == HeightType.NORMAL)
        {
            pass += 10;
        }
        return pass;
    }

    /// <summary>
    /// A star bonus of 15 applies to teams at index 30 or 31 in the team data, or to the player
    /// whose type equals data_star minus 1. For 1 or 2 points the +10 height bonus goes to NORMAL
    /// players, and for 3 points to SMALL players. Coach points are added only together with that
    /// height bonus. For example, a user NORMAL star taking a 2-pointer with data 50 and coach 5
    /// gets 50 + 10 + 5 + 15 = 80.
    /// </summary>
    public int getData_Shoot(int points)
    {
        int starBonus = 0;
        if (this.team.indexInTeamData == 30 || this.team.indexInTeamData == 31 || this.playerType == (PlayerType)(this.team.data.data_star - 1))
        {
            starBonus = 15;
        }
        if (this.teamType == TeamType.USER)
        {
            if (points == 2 || points == 1)
            {
                if (this.heightType == HeightType.NORMAL)
                {
                    return Instance<Court>.instance.teamUserData[0] + 10 + GameData.CoachAdd[(int)this.playerType, 0] + starBonus;
                }
                return Instance<Court>.instance.teamUserData[0] + starBonus;
            }
            else if (points == 3)
            {
                if (this.heightType == HeightType.SMALL)
                {
                    return Instance<Court>.instance.teamUserData[1] + 10 + GameData.CoachAdd[(int)this.playerType, 1] + starBonus;
                }
                return Instance<Court>.instance.teamUserData[1] + starBonus;
            }
        }
        else
        {
            if (points == 2 || points == 1)
            {
                if (this.heightType == HeightType.NORMAL)
                {
                    return Instance<Court>.instance.teamComData[0] + 10 + starBonus;
                }
                return Instance<Court>.instance.teamComData[0] + starBonus;
            }
            else if (points == 3)
            {
                if (this.heightType == HeightType.SMALL)
                {
                    return Instance<Court>.instance.teamComData[1] + 10 + starBonus;
                }
                return Instance<Court>.instance.teamComData[1] + starBonus;
            }
        }
        // Any points value other than 1, 2 or 3 logs an error and returns 0.
        LogUtils.Error("shoot data not find");
        return 0;
    }

    /// <summary>
    /// Slot 5 of the team data, plus coach points for user players, plus 10 for SMALL players.
    /// Rebound (slot 4) and block (slot 6) follow the same pattern with the bonus for BIG.
    /// </summary>
    public int getData_Steal()
    {
        int steal = 0;
        if (this.teamType == TeamType.USER)
        {
            steal = Instance<Court>.instance.teamUserData[5] + GameData.CoachAdd[(int)this.playerType, 5];
        }
        else
        {
            steal = Instance<Court>.instance.teamComData[5];
        }
        if (this.heightType == HeightType.SMALL)
        {
            steal += 10;
        }
        return steal;
    }

    public int getData_Rebound()
    {
        int rebound = 0;
        if (this.teamType == TeamType.USER)
        {
            rebound = Instance<Court>.instance.teamUserData[4] + GameData.CoachAdd[(int)this.playerType, 4];
        }
        else
        {
            rebound = Instance<Court>.instance.teamComData[4];
        }
        if (this.heightType == HeightType.BIG)
        {
            rebound += 10;
        }
        return rebound;
    }

    public int getData_Block()
    {
        int block = 0;
        if (this.teamType == TeamType.USER)
        {
            block = Instance<Court>.instance.teamUserData[6] + GameData.CoachAdd[(int)this.playerType, 6];
        }
        else
        {
            block = Instance<Court>.instance.teamComData[6];
        }
        if (this.heightType == HeightType.BIG)
        {
            block += 10;
        }
        return block;
    }

    /// <summary>
    /// Physical and speed read slots 7 and 3 with no coach or height bonus.
    /// </summary>
    public int getData_Physical()
    {
        if (this.teamType == TeamType.USER)
        {
            return Instance<Court>.instance.teamUserData[7];
        }
        return Instance<Court>.instance.teamComData[7];
    }

    public int getData_Speed()
    {
        if (this.teamType == TeamType.USER)
        {
            return Instance<Court>.instance.teamUserData[3];
        }
        return Instance<Court>.instance.teamComData[3];
    }

    /// <summary>
    /// User players read the saved level for their team's index. Computer players all share the
    /// level chosen on the team-select screen.
    /// </summary>
    public int getData_Level()
    {
        if (this.teamType == TeamType.USER)
        {
            return GameData.TeamLevel[this.team.indexInTeamData];
        }
        return UIChooseTeam.comLevel;
    }

    public Vector3 getParaPlayerPosition()
    {
        return this.paraPlayer.getPosition();
    }

    public Team getParaTeam()
    {
        return this.paraPlayer.team;
    }

    /// <summary>
    /// Attacking LEFT uses the left ground point; any other direction uses the right.
    /// getDefenseBasketPos returns the opposite point.
    /// </summary>
    public Vector3 getOffenseBasketPos()
    {
        return (this.getOffenseDirection() != OffenseDirection.LEFT) ? Global.posBallIn_Right_Ground : Global.posBallIn_Left_Ground;
    }

    public Vector3 getDefenseBasketPos()
    {
        return (this.getOffenseDirection() != OffenseDirection.LEFT) ? Global.posBallIn_Left_Ground : Global.posBallIn_Right_Ground;
    }

    /// <summary>
    /// Skipped during a free throw. A computer shooter always goes on to the normal shot. A user
    /// shooter goes on only if the shoot button is still held. The normal clip starts at the early
    /// clip's current time, so the motion carries on without a jump, and the stage becomes 2.
    /// </summary>
    public void OnEarlyShootEnd()
    {
        if (Instance<Court>.instance.isInState(CourtStateFreeThrow.getInstance()))
        {
            return;
        }
        if (this.teamType != TeamType.USER)
        {
            base.animation[AnimationName.player_shoot_normal].time = base.animation[AnimationName.player_shoot_early].time;
            base.animation.Play(AnimationName.player_shoot_normal);
            this.jumpShootLevel = 2;
        }
        else if (Instance<UIGame>.instance.isPressingShoot)
        {
            base.animation[AnimationName.player_shoot_normal].time = base.animation[AnimationName.player_shoot_early].time;
            base.animation.Play(AnimationName.player_shoot_normal);
            this.jumpShootLevel = 2;
        }
    }

    /// <summary>
    /// Only user shooters outside a free throw can reach stage 3, and only by still holding shoot
    /// when the normal clip ends. Computer shots stop at stage 2.
    /// </summary>
    public void OnNormalShootEnd()
    {
        if (this.teamType != TeamType.USER || Instance<Court>.instance.isInState(CourtStateFreeThrow.getInstance()))
        {
            return;
        }
        if (Instance<UIGame>.instance.isPressingShoot)
        {
            base.animation[AnimationName.player_shoot_late].time = base.animation[AnimationName.player_shoot_normal].time;
            base.animation.Play(AnimationName.player_shoot_late);
            this.jumpShootLevel = 3;
        }
    }

    /// <summary>
    /// Base speed by height (BIG 4.3, SMALL 4.7, others 4.5) plus 0.4 per speed point above 6. For
    /// example, a BIG player with speed 8 moves at 4.3 + 2 × 0.4 = 5.1, and a NORMAL player with
    /// speed 6 at 4.5. Speed below 6 lowers the value.
    /// </summary>
    public float getMoveSpeed()
    {
        float speed = 0f;
        if (this.heightType == HeightType.BIG)
        {
            speed = 4.3f + (this.getData_Speed() - 6f) * 0.4f;
        }
        else if (this.heightType == HeightType.SMALL)
        {
            speed = 4.7f + (this.getData_Speed() - 6f) * 0.4f;
        }
        else
        {
            speed = 4.5f + (this.getData_Speed() - 6f) * 0.4f;
        }
        return speed;
    }

    /// <summary>
    /// Outside the game scene the ball is left alone.
    /// </summary>
    public void getBallOutHand()
    {
        if (Application.loadedLevel != Global.sceneGame)
        {
            return;
        }
        Instance<Ball>.instance.getBallOutHand();
    }

    public void getBallInHand()
    {
        Instance<Ball>.instance.getBallInHand(this.trans_ball);
    }

    public bool isBallInHand()
    {
        if (Instance<Ball>.instance.myTransform.parent == this.trans_ball)
        {
            return true;
        }
        return false;
    }

    public void playDribbleSound()
    {
        Instance<AudioController>.instance.play(AudioType.Sound_ball_dribble);
    }

    /// <summary>
    /// Runs every frame until setNormalAnimation stops it by name. It yields before the first pass.
    /// Each frame it puts back the mirrored scale on the hair, the ball and the team play effect
    /// (when parented to the root bone), in case other code resets them.
    /// </summary>
    private IEnumerator setMirror()
    {
        while (true)
        {
            yield return 0;
            if (this.trans_hair != null)
            {
                this.trans_hair.localScale = new Vector3(-1f, 1f, 1f);
            }
            Instance<Ball>.instance.myTransform.localScale = new Vector3(-1f, 1f, 1f);
            if (this.team.ojPlayEffect != null && this.team.ojPlayEffect.transform.parent == this.trans_RootBone)
            {
                this.team.ojPlayEffect.transform.localScale = new Vector3(-1f, 1f, 1f);
            }
        }
    }

    /// <summary>
    /// Each frame after the first yield, places the shadow under the root bone at ground height (y
    /// = 0). The null check is needed because Awake removes the shadow on LOW and MIDDLE phones.
    /// </summary>
    private IEnumerator rootMotionCom()
    {
        while (true)
        {
            yield return 0;
            if (this.ojShadow != null)
            {
                this.ojShadow.transform.position = MathHelper.setY(this.trans_RootBone.position, 0f);
            }
        }
    }
}
