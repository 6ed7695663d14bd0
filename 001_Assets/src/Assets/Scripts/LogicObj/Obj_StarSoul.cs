/*
 * Drives a companion object that trails an owning Obj_Character over the NavMesh, idling, randomly
 * switching to XiuXian or a short patrol near the owner, and walking toward attack targets.
 * SetParent must supply the owner before Init, which builds the effect, animation, NavMeshAgent
 * and head board pieces. Update then runs state logic, arrival checks, animation, effects, the
 * follow and teleport check, chat bubbles and queued damage text each frame, in that order. State
 * picks behaviour, MoveState sets the agent destination and stopping distance, and AnimaState maps
 * to clip ids. Distances to the owner use a squared Chebyshev measure on the XZ plane.
 */
using Games.GlobeDefine;
using System.Collections.Generic;
using System.Linq;
using Games.Animation_Modle;
using Games.LogicObj;
using UnityEngine;
using UnityEngine.AI;
using Shark;

public class Obj_StarSoul : ComponentBase
{
    public GameObject StarSoulModel;
    /// <summary>
    /// Seconds Idle must last before UpdateIdle switches to XiuXian or Patrol; rerolled to 5–10 on
    /// each such switch.
    /// </summary>
    private float m_Interval = 5f;
    /// <summary>
    /// Time.time of the last StartIdle, measured against m_Interval.
    /// </summary>
    private float m_PassedTime;
    private enum State
    {
        Idle,
        Follow,
        XiuXian,
        Patrol,
        Attack,
    }
    /// <summary>
    /// Chooses the agent destination in SetMoveState; None halts the agent, every other value plays
    /// the move clip.
    /// </summary>
    private enum MoveState
    {
        None,
        Follow,
        ReadyStop,
        Patrol,
        Attack,
    }
    private enum AnimaState
    {
        Idle,
        Move,
        Attack,
        XiuXian,
    }

    private Obj_Character m_ObjChar;
    private Shark.FB_CharSoul m_CharSoul;
    private Transform m_ObjTrans;
    private Obj_Character m_Target;
    private Games.Animation_Modle.AnimationLogic AnimLogic;
    private NavMeshAgent m_MeshAgent;
    private EffectLogic EffectLogic;
    /// <summary>
    /// Owner distance beyond which Idle, XiuXian and Patrol switch to Follow, and within which
    /// Follow turns into ReadyStop; also the upper bound for random stop and patrol distances.
    /// Awake rewrites all four of these public distances.
    /// </summary>
    public float StopDistance = 4f;
    /// <summary>
    /// Lower bound of the random distance behind the owner in GetStopPosition.
    /// </summary>
    public float MoveDistance = 2f;
    /// <summary>
    /// Stopping distance while walking to an attack target; a target already closer than this skips
    /// the walk.
    /// </summary>
    public float AttackDistance = 7f;
    /// <summary>
    /// Lower bound of the patrol offset length; with StopDistance 4 the offset is 3 to 4 units.
    /// </summary>
    public float PatrolDistance = 3f;
    private StarSoulHeadInfo HeadInfo;

    private State m_State = State.Idle;
    private MoveState m_MoveState = MoveState.Follow;
    /// <summary>
    /// Last destination pushed to the agent; MoveState.None leaves it unchanged.
    /// </summary>
    private Vector3 MoveTargetPos = Vector3.zero;
    /// <summary>
    /// Set by DisappearModel and cleared by AppearModel; ShowPaoPao skips bubbles while it is true.
    /// </summary>
    private bool IsDisappear = false;
    /// <summary>
    /// Mean seconds between bubble attempts, read from client config id 24.
    /// </summary>
    private float m_PaoPaoDuration = 0.0f;
    /// <summary>
    /// Threshold compared against a RandomHelper.Range(0, 99) roll, read from client config id 23.
    /// </summary>
    private float m_PaoPoaRate = 0.0f;
    /// <summary>
    /// Time.time when the next bubble attempt is due.
    /// </summary>
    private float m_ShowPaoPaoTime = -1f;

    /// <summary>
    /// Reads the owner's base move speed, so it needs SetParent to have run.
    /// </summary>
    private float MoveSpeed
    {
        get
        {
            return m_ObjChar.BaseAttr.MoveSpeed;
        }
    }

    /// <summary>
    /// Lazily caches this.transform; Awake and Init also fill it.
    /// </summary>
    public Transform ObjTrans
    {
        get
        {
            if (m_ObjTrans == null)
            {
                m_ObjTrans = this.transform;
            }
            return m_ObjTrans;
        }
    }
    /// <summary>
    /// Texts from ShowDamageBoard waiting to be shown one at a time by UpdateDamageBoard.
    /// </summary>
    private Queue<string> m_SkillNameQueue = new Queue<string>();
    /// <summary>
    /// Time.time before which no further text is dequeued; -1 lets the first one show at once.
    /// </summary>
    private float m_SkillNameTime = -1f;
    /// <summary>
    /// Model visibility saved when the big-skill event hides the model, restored when the event
    /// reports true.
    /// </summary>
    private bool m_OriginState = true;

    /// <summary>
    /// Resets every field to its default, reads the bubble rate and duration from client config,
    /// schedules the first bubble one duration ahead, and registers the big-skill event through
    /// OnEnable.
    /// </summary>
    public override void Awake()
    {
        StopDistance = 4f;
        MoveDistance = 2f;
        AttackDistance = 7f;
        PatrolDistance = 3f;
        m_PassedTime = 0f;
        m_Interval = 5f;

        m_PaoPaoDuration = 0f;
        m_ShowPaoPaoTime = -1f;
        m_PaoPoaRate = 0f;
        m_State = State.Idle;
        m_MoveState = MoveState.Follow;
        MoveTargetPos = Vector3.zero;
        IsDisappear = false;
        m_SkillNameQueue = new Queue<string>();
        m_SkillNameTime = -1f;

        m_ObjTrans = this.transform;

        m_PaoPoaRate = FB_ClientConfigProvider.Instance.GetDataById(23).Param;
        m_PaoPaoDuration = FB_ClientConfigProvider.Instance.GetDataById(24).Param;
        m_ShowPaoPaoTime = Time.time + m_PaoPaoDuration;

        this.OnEnable();
    }

    /// <summary>
    /// Paired with OnDisable, which removes the same handler; Awake also calls it directly.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_BigSkillShowTime, SetHeadInfoState);
    }

    /// <summary>
    /// Must run before Init: Init, SetState, MoveSpeed and Update all read m_ObjChar.
    /// </summary>
    public void SetParent(Obj_Character obj)
    {
        m_ObjChar = obj;
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_BigSkillShowTime, SetHeadInfoState);
    }

    /// <summary>
    /// Unregisters the event, destroys the GameObject if it still exists, drops references and
    /// hands HeadInfo back to ComponentFactory.
    /// </summary>
    public override void OnDestroy()
    {
        this.OnDisable();
        if (this.gameObject)
        {
            GameObject.Destroy(this.gameObject);
        }
        this.StarSoulModel = null;
        this.m_ObjChar = null;
        this.m_CharSoul = null;
        this.m_Target = null;

        this.m_MeshAgent = null;
        this.AnimLogic = null;
        this.EffectLogic = null;

        ComponentFactory.Inst.RemoveComponent(this.HeadInfo);
        this.HeadInfo = null;

        m_SkillNameQueue = null;
    }

    /// <summary>
    /// Binds the table row and builds the object; returns early, leaving it unbuilt, when data is
    /// null or no FB_CharModel row matches data.CharModelId. Existing EffectLogic, AnimationLogic
    /// and NavMeshAgent are reused, so Init can run again on the same object.
    /// </summary>
    public void Init(GameObject go, Shark.FB_CharSoul data, bool bHide)
    {
        if (data == null)
        {
            return;
        }
        
        m_ObjTrans = this.transform;
        this.m_CharSoul = data;

        Shark.FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(data.CharModelId);
        if (charModel == null)
        {
            return;
        }

        if (this.EffectLogic == null)
        {
            this.EffectLogic = CheckAndAddComp<EffectLogic>(this.gameObject);
        }
        this.EffectLogic.InitEffect(gameObject, data.CharModelId);


        if (this.AnimLogic == null)
        {
            this.AnimLogic = CheckAndAddComp<Games.Animation_Modle.AnimationLogic>(this.gameObject);
        }
        this.AnimLogic.AnimResFilePath = charModel.AnimPath;
        this.AnimLogic.CharModelId = data.CharModelId;
        this.AnimLogic.InitState(this.StarSoulModel, null ,false);
        // Clip end callbacks go to OnAnimationEnd, which moves the attack and other states on.
        this.AnimLogic.AnimationFinished = this.OnAnimationEnd;

        // Placed at a NavMesh-sampled point behind the owner, then turned to face the owner's way.
        ObjTrans.position = GetPosition(GetStopPosition());
        if (m_ObjChar.gameObject != null)
        {
            ObjTrans.forward = m_ObjChar.ObjTransform.forward;
        }

        if (m_MeshAgent == null)
        {
            m_MeshAgent = gameObject.GetComponent<NavMeshAgent>();
            if (m_MeshAgent == null)
            {
                m_MeshAgent = gameObject.AddComponent<NavMeshAgent>();
            }
        }

        if (null != m_MeshAgent)
        {
            m_MeshAgent.enabled = true;
            // Speed starts at 0 and is set to the owner's speed by ResetMoveSpeed below.
            m_MeshAgent.speed = 0;
            m_MeshAgent.radius = 0;
            // Divided by the local X scale; at scale 0.5 the height becomes 4.
            m_MeshAgent.height = 2 / gameObject.transform.localScale.x;
            m_MeshAgent.angularSpeed = 10000;
            m_MeshAgent.acceleration = 10000;
            m_MeshAgent.angularSpeed = 30000;
            // With autoRepath off, paths change only when SetMoveState assigns a new destination.
            m_MeshAgent.autoRepath = false;
            m_MeshAgent.autoBraking = true;
        }

        // Entering Idle stops the agent and starts the idle timer.
        this.SetState(State.Idle);
        this.ResetMoveSpeed();

        m_Target = null;

        // The head board prefab is loaded once; later Inits only refresh its visibility.
        if (this.HeadInfo == null)
        {
            this.InitNameBoard();
        }
        else
        {
            this.ResetNameBoard();
        }
    }

    public void SetModelActive(bool bActive)
    {
        if (bActive)
        {
            this.AppearModel();
        }
        else
        {
            this.DisappearModel();
        }
    }

    public void SetEffectActive(bool bActive)
    {
        if (this.EffectLogic != null)
        {
            this.EffectLogic.IsShowEffect = bActive;
        }
    }

    public void ResetMoveSpeed()
    {
        if (this.m_MeshAgent != null)
        {
            this.m_MeshAgent.speed = MoveSpeed;
        }
    }

    /// <summary>
    /// Shows the model and restarts effect 302 by stopping it first; needs the EffectLogic that
    /// Init creates.
    /// </summary>
    public  void AppearModel()
    {
        IsDisappear = false;
        if (null != this.StarSoulModel)
        {
            if (false == this.StarSoulModel.activeSelf)
            {
                this.StarSoulModel.SetActive(true);
            }
            EffectLogic.StopEffect(302);
            EffectLogic.PlayEffect(302);
        }
    }

    /// <summary>
    /// Hides the model, stops effect 302 and marks the object hidden so ShowPaoPao skips its
    /// bubble.
    /// </summary>
    public void DisappearModel()
    {
        IsDisappear = true;
        if (null != this.StarSoulModel)
        {
            if (this.StarSoulModel.activeSelf)
            {
                this.StarSoulModel.SetActive(false);
            }
            EffectLogic.StopEffect(302);
        }
    }

    /// <summary>
    /// Does nothing until SetParent and Init have supplied an owner and a NavMeshAgent. State
    /// checks run before arrival checks, and FixedUpdateMove runs after them, so one frame can
    /// change state more than once.
    /// </summary>
    public override void Update()
    {
        if (m_ObjChar == null)
        {
            return;
        }

        if (m_ObjChar.gameObject == null)
        {
            return;
        }

        if (ObjTrans == null)
        {
            return;
        }

        if (m_MeshAgent == null)
        {
            return;
        }

        this.UpdateState();
        this.UpdateMove();

        this.AnimLogic?.AnimationUpdate();

        this.EffectLogic?.MyUpdate();

        this.FixedUpdateMove();

        this.UpdateNpcPaoPao();

        this.UpdateDamageBoard();
    }

    /// <summary>
    /// Billboard positioning runs after this frame's Update movement.
    /// </summary>
    public void LateUpdate()
    {
        if (this.HeadInfo != null && this.HeadInfo.m_BillBoard != null)
        {
            this.HeadInfo.m_BillBoard.RunUpdate();
        }
    }

    /// <summary>
    /// Negative ids are ignored; an id with no character in the scene still clears m_Target.
    /// Otherwise the object turns level toward the target and plays the attack clip in place;
    /// walking toward the target starts only when that clip ends, in OnAnimationEnd.
    /// </summary>
    public void PlayAttack(int nTargetId)
    {
        if (nTargetId < 0)
        {
            return;
        }
        Obj_Character target = ObjManager.Instance.FindObjCharacterInScene(nTargetId);
        m_Target = target;
        if (m_Target == null)
        {
            return;
        }

        ObjTrans.forward = GetDirection(ObjTrans.position, m_Target.ObjTransform.position);
        SetState(State.Attack);
    }

    /// <summary>
    /// After the attack clip, MoveState.Attack walks toward the target or falls back to Idle; any
    /// other finished clip returns to Idle.
    /// </summary>
    void OnAnimationEnd(int nId)
    {
        switch (m_State)
        {
            case State.Attack:
                {
                    SetMoveState(MoveState.Attack);
                    break;
                }
            default:
                {
                    SetState(State.Idle);
                    break;
                }
        }
    }

    /// <summary>
    /// Ignored until an owner is set; each state's Start method picks the move state and clip.
    /// </summary>
    void SetState(State state)
    {
        if (m_ObjChar == null)
        {
            return;
        }
        m_State = state;

        switch (m_State)
        {
            case State.Idle:
                StartIdle();
                break;
            case State.Follow:
                StartFollow();
                break;
            case State.XiuXian:
                StartXiuXian();
                break;
            case State.Attack:
                StartAttack();
                break;
            case State.Patrol:
                StartPatrol();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Stamps the idle start for UpdateIdle's timer and halts the agent.
    /// </summary>
    void StartIdle()
    {
        m_PassedTime = Time.time;
        SetMoveState(MoveState.None);
        SetAnimaState(AnimaState.Idle);
    }

    void StartFollow()
    {
        SetMoveState(MoveState.Follow);
    }

    void StartXiuXian()
    {
        SetAnimaState(AnimaState.XiuXian);
        SetMoveState(MoveState.None);
    }

    void StartAttack()
    {
        SetAnimaState(AnimaState.Attack);
        SetMoveState(MoveState.None);
    }

    void StartPatrol()
    {
        SetMoveState(MoveState.Patrol);
    }

    /// <summary>
    /// Computes MoveTargetPos and the stopping distance for the new move state, then pushes both to
    /// the agent. Attack with no live target, or one within AttackDistance plus 0.01, goes to Idle
    /// and returns without touching the agent. Follow and ReadyStop targets are NavMesh-sampled;
    /// the Patrol target is a plain vector sum.
    /// </summary>
    void SetMoveState(MoveState state)
    {
        m_MoveState = state;
        float stoppingDistance = 0;

        switch (state)
        {
            case MoveState.Attack:
                {
                    if (m_Target == null || m_Target.IsDie())
                    {
                        SetState(State.Idle);
                        return;
                    }
                    else if (Vector3.Distance(ObjTrans.position, m_Target.ObjTransform.position) < 0.01f + AttackDistance)
                    {
                        SetState(State.Idle);
                        return;
                    }
                    this.MoveTargetPos = m_Target.ObjTransform.position;
                    stoppingDistance = this.AttackDistance;
                    break;
                }
            case MoveState.Follow:
                {
                    if (m_ObjChar != null && m_ObjChar.gameObject != null)
                    {
                        // Heads for one unit to the owner's right; FixedUpdateMove re-sets Follow
                        // every frame while the owner is far, so this tracks a moving owner.
                        this.MoveTargetPos = GetPosition(m_ObjChar.ObjTransform.position + m_ObjChar.ObjTransform.right);
                    }
                    break;
                }
            case MoveState.Patrol:
                {
                    if (m_ObjChar != null && m_ObjChar.gameObject != null)
                    {
                        // Owner position plus GetOffset; this GetPosition overload only adds the
                        // vectors and does not sample the NavMesh.
                        this.MoveTargetPos = GetPosition(m_ObjChar.ObjTransform.position, GetOffset(PatrolDistance, m_ObjChar.ObjTransform.forward));
                    }
                    break;
                }
            case MoveState.ReadyStop:
                {
                    this.MoveTargetPos = GetPosition(GetStopPosition());
                    break;
                }
            case MoveState.None:
                {
                    break;
                }
            default:
                break;
        }

        if (m_MeshAgent != null)
        {
            // An agent off the NavMesh is re-enabled and the transform snapped to a sampled point
            // before the destination is assigned.
            if (false == m_MeshAgent.isOnNavMesh)
            {
                m_MeshAgent.enabled = true;
                ObjTrans.position = GetPosition(ObjTrans.position);
            }
            m_MeshAgent.destination = MoveTargetPos;
            m_MeshAgent.stoppingDistance = stoppingDistance;
            m_MeshAgent.isStopped = false;

            // None keeps the new destination but halts the agent; the caller plays whatever clip
            // it needs.
            if (m_MoveState != MoveState.None)
            {
                this.SetAnimaState(AnimaState.Move);
            }
            else
            {
                m_MeshAgent.isStopped = true;
            }
        }
    }

    /// <summary>
    /// Follow has no case here; FixedUpdateMove drives it.
    /// </summary>
    void UpdateState()
    {
        switch (m_State)
        {
            case State.Idle:
                {
                    UpdateIdle();
                    break;
                }
            case State.XiuXian:
                {
                    UpdateXiuXian();
                    break;
                }
            case State.Attack:
                {
                    UpdateAttack();
                    break;
                }
            case State.Patrol:
                {
                    UpdatePatrol();
                    break;
                }
            default:
                break;
        }
    }

    /// <summary>
    /// The timer check comes first, so an expired interval enters XiuXian or Patrol even when the
    /// owner is far; the next frame's distance check in that state then sends it to Follow.
    /// </summary>
    void UpdateIdle()
    {
        if (Time.time - m_PassedTime > m_Interval)
        {
            // The new interval is measured from the next StartIdle.
            m_Interval = UnityEngine.Random.Range(5f, 10f);
            bool bIsYinuXian = RandomHelper.Instance.Range(0, 2) > 0;
            SetState(bIsYinuXian ? State.XiuXian : State.Patrol);
            return;
        }

        // Example: an owner offset of (3, 0, -5) gives max(3, 5)² = 25, above 4² = 16, so Follow
        // starts.
        var dis = GetVector3sqrMagnitude(m_ObjChar.ObjTransform.position, ObjTrans.position);
        if (dis > this.StopDistance * this.StopDistance)
        {
            SetState(State.Follow);
        }
    }
    void UpdateXiuXian()
    {
        var dis = GetVector3sqrMagnitude(m_ObjChar.ObjTransform.position, ObjTrans.position);
        if (dis > this.StopDistance * this.StopDistance)
        {
            SetState(State.Follow);
        }
    }
    void UpdatePatrol()
    {
        var dis = GetVector3sqrMagnitude(m_ObjChar.ObjTransform.position, ObjTrans.position);
        if (dis > this.StopDistance * this.StopDistance)
        {
            SetState(State.Follow);
        }
    }

    /// <summary>
    /// m_Target is only cleared by Init, OnDestroy or a PlayAttack whose lookup fails.
    /// </summary>
    void UpdateAttack()
    {
        if (m_Target == null)
        {
            SetState(State.Idle);
        }
    }

    /// <summary>
    /// Ends any movement once the agent is within stoppingDistance plus 0.01 (full 3D distance) of
    /// its destination, returning to Idle; this is how Patrol, ReadyStop and Attack walks finish.
    /// </summary>
    void UpdateMove()
    {
        if (m_MoveState == MoveState.None)
        {
            return;
        }

        if (m_MeshAgent == null)
        {
            return;
        }

        if (Vector3.Distance(ObjTrans.position, m_MeshAgent.destination) < 0.01f + m_MeshAgent.stoppingDistance)
        {
            SetState(State.Idle);
            return;
        }
    }

    /// <summary>
    /// Runs every frame from Update. An owner more than 10 units away on X or Z (squared value over
    /// 100) triggers a teleport in any state. In Follow, while the owner is beyond StopDistance the
    /// Follow destination is recomputed each frame; once within, ReadyStop picks one random stop
    /// point and holds it unless the owner moves away again, leaving UpdateMove to finish into
    /// Idle.
    /// </summary>
    private void FixedUpdateMove()
    {
        if (m_CharSoul == null)
        {
            return;
        }

        if (m_ObjChar.gameObject == null)
        {
            return;
        }

        var dis = GetVector3sqrMagnitude(m_ObjChar.ObjTransform.position, ObjTrans.position);
        if (dis > 100)
        {
            ResetPosition();
            return;
        }

        if (m_State != State.Follow)
        {
            return;
        }

        if (m_MoveState == MoveState.ReadyStop)
        {
            if (dis > this.StopDistance * this.StopDistance)
            {
                SetMoveState(MoveState.Follow);
            }

            return;
        }

        if (m_MoveState != MoveState.Follow)
        {
            return;
        }

        if (dis < (this.StopDistance * this.StopDistance))
        {
            SetMoveState(MoveState.ReadyStop);
        }
        else
        {
            SetMoveState(MoveState.Follow);
        }
    }

    /// <summary>
    /// Plays clip ids 2, 3 and 4 for idle, move and XiuXian, and the row's AttackAnimaId for
    /// attacks.
    /// </summary>
    void SetAnimaState(AnimaState state)
    {
        if (AnimLogic == null)
        {
            return;
        }
        switch (state)
        {
            case AnimaState.Idle:
                {
                    this.AnimLogic.Play(2);
                    break;
                }
            case AnimaState.Move:
                {
                    this.AnimLogic.Play(3);
                    break;
                }
            case AnimaState.Attack:
                {
                    this.AnimLogic.Play(this.m_CharSoul.AttackAnimaId);
                    break;
                }
            case AnimaState.XiuXian:
                {
                    this.AnimLogic.Play(4);
                    break;
                }
            default:
                break;
        }
    }

    /// <summary>
    /// Teleports beside the owner: the agent is stopped and disabled while the transform moves,
    /// re-enabled afterward, and the state returns to Idle. Does nothing before Init has created
    /// the agent.
    /// </summary>
    void ResetPosition()
    {
        if (m_MeshAgent != null)
        {
            m_MeshAgent.isStopped = true;

            m_MeshAgent.enabled = false;
            ObjTrans.position = this.GetPosition(this.GetStopPosition());
            if (m_ObjChar.ObjTransform != null)
            {
                ObjTrans.forward = m_ObjChar.ObjTransform.forward;
            }
            m_MeshAgent.enabled = true;
            SetState(State.Idle);
        }
    }

    /// <summary>
    /// Snaps a point through the active scene's NavMesh sampling.
    /// </summary>
    Vector3 GetPosition(Vector3 pos)
    {
        return GameManager.gameManager.ActiveScene.GetNavSamplePosition(pos);
    }

    /// <summary>
    /// Component-wise sum of v1 and v2, with no NavMesh sampling.
    /// </summary>
    Vector3 GetPosition(Vector3 v1, Vector3 v2)
    {
        Vector3 pos = Vector3.zero;
        pos.Set(v1.x + v2.x, v1.y + v2.y, v1.z + v2.z);
        return pos;
    }

    /// <summary>
    /// Not a true squared magnitude: squares the larger of |dx| and |dz| and ignores Y, so callers
    /// compare it with squared thresholds; a difference of (3, 9, -5) gives 25.
    /// </summary>
    float GetVector3sqrMagnitude(Vector3 from, Vector3 to)
    {
        var dis = Mathf.Max(Mathf.Abs(from.x - to.x), Mathf.Abs(from.z - to.z));
        return dis * dis;
    }

    /// <summary>
    /// Zeroing Y keeps the resulting facing level.
    /// </summary>
    Vector3 GetDirection(Vector3 from, Vector3 to)
    {
        from.y = 0;
        to.y = 0;
        return (to - from).normalized;
    }

    /// <summary>
    /// Rotates the forward vector by a Slerp between yaw 90° and yaw 270° at a random t, scaled to
    /// a random length between dis and StopDistance; t = 0 points to the forward's right side, t =
    /// 1 to its left.
    /// </summary>
    Vector3 GetOffset(float dis, Vector3 forward)
    {
        float distance = UnityEngine.Random.Range(dis, StopDistance);

        return Quaternion.Slerp(Quaternion.Euler(0f, 90f, 0f), Quaternion.Euler(0f, 270f, 0f), UnityEngine.Random.Range(0f, 1f)) * forward * distance;
    }

    /// <summary>
    /// Random point 2 to 4 units (MoveDistance to StopDistance) behind the owner, shifted one unit
    /// along this object's own right. Owner at the origin facing +Z, dis 3, own right +X gives (1,
    /// 0, -3). Without an owner the point is ahead of this object instead.
    /// </summary>
    Vector3 GetStopPosition()
    {
        float dis = UnityEngine.Random.Range(MoveDistance, StopDistance);
        if (m_ObjChar == null)
        {
            return ObjTrans.position + ObjTrans.forward * dis+ ObjTrans.right;
        }

        if (m_ObjChar.gameObject == null)
        {
            return transform.position;
        }
        Vector3 point = m_ObjChar.ObjTransform.position + ( -m_ObjChar.ObjTransform.forward  * dis) + ObjTrans.right;
        return point;
    }

    /// <summary>
    /// Queues non-empty text only once Init has bound data; display happens in UpdateDamageBoard.
    /// </summary>
    public void ShowDamageBoard(string strValue)
    {
        if (m_CharSoul == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(strValue))
        {
            return;
        }

        m_SkillNameQueue.Enqueue(strValue);
    }

    /// <summary>
    /// Shows at most one queued text per 0.5 s, raised by the model's DamageInfoHeight, so a burst
    /// of five texts takes about two seconds to drain.
    /// </summary>
    void UpdateDamageBoard()
    {
        if (m_SkillNameTime > Time.time)
        {
            return;
        }

        if (m_SkillNameQueue.Count <= 0)
        {
            return;
        }

        string strSkillName = m_SkillNameQueue.Dequeue();
        var position = ObjTrans.position;
        var info = FB_CharModelProvider.Instance.GetDataById(m_CharSoul.CharModelId);
        if (info != null)
            position.y += info.DamageInfoHeight;

        GameManager.gameManager.ActiveScene.DamageBoardManager.ShowDamageBoard(13, strSkillName, position, true);

        m_SkillNameTime = Time.time + 0.5f;
    }

    /// <summary>
    /// Calls ShowPaoPao whenever the timer has expired; only ShowPaoPao reschedules it.
    /// </summary>
    public void UpdateNpcPaoPao()
    {
        if (m_ShowPaoPaoTime > Time.time)
        {
            return;
        }
        ShowPaoPao();
    }

    /// <summary>
    /// Only main-player owners speak. The next attempt is scheduled before the hidden and chance
    /// checks, so a skipped attempt still waits duration ± 3 seconds; with a duration of 20 the
    /// wait is 17 to 23. Rows are filtered by scene, falling back to rows with negative SceneID,
    /// then by inclusive level range, and one is picked at random.
    /// </summary>
    public void ShowPaoPao()
    {
        if (m_ObjChar.ObjType != GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
        {
            return;
        }
        m_ShowPaoPaoTime = Random.Range(m_PaoPaoDuration - 3f, m_PaoPaoDuration + 3f) + Time.time;
        if (IsDisappear)
        {
            return;
        }
        if (RandomHelper.Instance.Range(0, 99) >= m_PaoPoaRate)
        {
            return;
        }
        int SceneId = GameManager.gameManager.PlayerDataPool.CurSceneClassId;
        int RoleLvl = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level;

        var structinfos = FB_StarSoulPaoPaoProvider.Instance.ListData.Where(x => x.SceneID == SceneId);
        if (structinfos.Count() <= 0)
        {
            structinfos = FB_StarSoulPaoPaoProvider.Instance.ListData.Where(x => x.SceneID < 0);
        }

        // The pooled list is recycled on every exit below.
        var listinfo = MyListPool<Shark.FB_StarSoulPaoPao>.Get();
        foreach (var x in structinfos)
        {

            if (RoleLvl >= x.LvlMin && RoleLvl <= x.LvlMax)
            {
                listinfo.Add(x);
            }
        }

        if (listinfo.Count <= 0)
        {
            MyListPool<Shark.FB_StarSoulPaoPao>.Recycle(listinfo);
            return;
        }

        int Ran = RandomHelper.Instance.Range(0, listinfo.Count);

        // Guards against RandomHelper.Range returning an index outside the list.
        if (Ran < 0 || Ran >= listinfo.Count)
        {
            MyListPool<Shark.FB_StarSoulPaoPao>.Recycle(listinfo);
            return;
        }

        ShowPaoPao(listinfo[Ran].Text, 3f);

        MyListPool<Shark.FB_StarSoulPaoPao>.Recycle(listinfo);
    }

    /// <summary>
    /// Fires the bubble event only when PaoPaoRoot under center-anchored UI object 339 is active;
    /// the bubble height is the row's PaoPaoHeight plus 0.2.
    /// </summary>
    public void ShowPaoPao(string strText, float fLifeTime = 3f)
    {
        bool bIsShow = NewMianUIControlLogic.Instance.GetObjByAnchor(EMainUIAchorType.Type_Center, 339).transform.Find("PaoPaoRoot").gameObject.activeSelf;
        if (bIsShow)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ShowStoryPaoPao, strText, fLifeTime, m_ObjChar.ServerID, this.gameObject, m_CharSoul.PaoPaoHeight + 0.2f);
        }
    }

    /// <summary>
    /// The load completes through the OnLoadNameBoard callback.
    /// </summary>
    protected void InitNameBoard()
    {
        ResourceManager.LoadHeadInfoPrefab(333, this.gameObject, "StarSoulHeadInfo", OnLoadNameBoard);
    }

    /// <summary>
    /// Discards the loaded board if one is already attached or no owner is set. Otherwise attaches
    /// StarSoulHeadInfo and a BillBoard bound to this object and the scene camera, then applies
    /// visibility.
    /// </summary>
    void OnLoadNameBoard(GameObject objNameBoard)
    {
        if (this.HeadInfo != null)
        {
            ResourceManager.UnLoadHeadInfoPrefab(objNameBoard);
            return;
        }

        if (this.m_ObjChar == null)
        {
            ResourceManager.UnLoadHeadInfoPrefab(objNameBoard);
            return;
        }

        this.HeadInfo = CheckAndAddComp<StarSoulHeadInfo>(objNameBoard);
        this.HeadInfo.ProcessInit();

        var billBoard = objNameBoard.GetComponent<BillBoard>();
        if (billBoard != null)
        {
            billBoard.enabled = true;
            HeadInfo.m_BillBoard = billBoard;
        }
        else
        {
            HeadInfo.m_BillBoard = objNameBoard.AddComponent<BillBoard>();
        }

        HeadInfo.m_BillBoard.BindObj = this.gameObject;
        if (GameManager.gameManager.ActiveScene.MainCamera != null)
        {
            HeadInfo.m_BillBoard.MainCarmra = GameManager.gameManager.ActiveScene.MainCamera;
        }
        HeadInfo.m_BillBoard.InitCameraPos();

        GameManager.gameManager.BillSetAttr(HeadInfo.m_BillBoard);

        HeadInfo.m_BillBoard.ResetBillBoardPosition();
        HeadInfo.m_BillBoard.InitScale();

        ResetNameBoard();
    }

    /// <summary>
    /// Shown only when the owner allows name boards and this object is active.
    /// </summary>
    public void ResetNameBoard()
    {
        if (this.m_ObjChar.IsShowNameBoard() && this.gameObject.activeSelf)
        {
            this.ShowNameBoard();
        }
        else
        {
            this.HideNameBoard();
        }
    }

    public void ShowNameBoard()
    {
        if (this.HeadInfo != null)
        {
            if (false == this.HeadInfo.gameObject.activeSelf)
            {
                this.HeadInfo.gameObject.SetActive(true);
            }
            // Fills the board with this row's name and the owner's role name.
            HeadInfo.InitHeadInfo(m_CharSoul.Name, m_ObjChar.BaseAttr.RoleName, false);

            var billBoard = HeadInfo.gameObject.GetComponent<BillBoard>();
            if (billBoard != null)
            {
                GameManager.gameManager.BillSetAttr(billBoard);
                billBoard.ResetBillBoardPosition();
            }
        }
    }

    public void HideNameBoard()
    {
        if (this.HeadInfo != null)
        {
            if (this.HeadInfo.gameObject.activeSelf == true)
            {
                this.HeadInfo.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// HeadInfoHeight of the bound model row, or 0 when no row is bound or found.
    /// </summary>
    public float GetDeltaHeight()
    {
        float fDeltaHeight = 0f;
        if (m_CharSoul != null)
        {
            Shark.FB_CharModel TN_CharModel = FB_CharModelProvider.Instance.GetDataById(m_CharSoul.CharModelId);
            if (TN_CharModel != null)
            {
                fDeltaHeight = TN_CharModel.HeadInfoHeight;
            }
        }
        return fDeltaHeight;
    }

    /// <summary>
    /// Unloads the head board and removes this from ComponentFactory only when a board exists, then
    /// destroys the object.
    /// </summary>
    public void OnRemoveStarSoul()
    {
        if (HeadInfo != null)
        {
            ResourceManager.UnLoadHeadInfoPrefab(HeadInfo.gameObject);
            ComponentFactory.Inst.RemoveComponent(this);
        }
        Destroy(gameObject);
    }

    /// <summary>
    /// On activation, model and effect visibility follow the owner's flags, the object is reset
    /// beside the owner, and the appear effect plays only if it was inactive before and UI 30 is
    /// not open. Deactivating only hides the name board.
    /// </summary>
    public void SetActive(bool bActive)
    {
        if (gameObject == null)
        {
            return;
        }
        bool bOriginState = gameObject.activeSelf;
        if (bOriginState != bActive)
        {
            gameObject.SetActive(bActive);
        }
        if (bActive)
        {
            this.SetModelActive(this.m_ObjChar.CanActiveModel());
            SetEffectActive(m_ObjChar.CanActiveEffect());
            ResetPosition();
            if (!bOriginState && this.m_CharSoul != null && UIManager.GetUIByUIInfo(30) == null)
            {
                EffectManager.Instance.CreateEffect(this.m_CharSoul.AppearEffectId, this.gameObject);
            }
            if (this.m_ObjChar.IsShowNameBoard())
            {
                ShowNameBoard();
            }
            else
            {
                HideNameBoard();
            }
        }
        else
        {
            HideNameBoard();
        }
    }

    public void ResetStarSoulPos()
    {
        ResetPosition();
    }

    /// <summary>
    /// Handler for Event_BigSkillShowTime that toggles StarSoulModel, not the head board: false
    /// saves the model's visibility and hides it, true restores the saved value.
    /// </summary>
    private void SetHeadInfoState(bool bShow)
    {
        if (StarSoulModel != null)
        {
            if (bShow)
            {
                if (StarSoulModel.activeSelf != m_OriginState)
                {
                    StarSoulModel.SetActive(m_OriginState);
                }
            }
            else
            {
                m_OriginState = StarSoulModel.activeSelf;
                if (m_OriginState)
                {
                    StarSoulModel.SetActive(false);
                }
            }
        }
    }
}
