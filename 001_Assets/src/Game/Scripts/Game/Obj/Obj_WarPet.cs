/*
 * Drives a pet that accompanies an owner character: it follows the owner on a NavMeshAgent, idles,
 * randomly switches to a XiuXian pose or a short patrol behind the owner, and can run an attack on
 * a chosen target. SetParent and then Init must run before the per-frame logic does anything. Each
 * Update ticks the behaviour State, checks arrival, advances animation and effects, applies the
 * distance rules in FixedUpdateMove, and shows queued skill-name popups. m_State and m_MoveState
 * are separate layers: each Start method picks a MoveState, and SetMoveState turns it into an
 * agent destination plus a Run animation, or a stopped agent. A floating name board is loaded
 * asynchronously and shown or hidden to match the owner's flags.
 */
using UnityEngine;
using UnityEngine.AI;
using Shark;
using System.Collections.Generic;
using Games.Animation_Modle;
using Games.LogicObj;

public class Obj_WarPet : ComponentBase
{
    public GameObject WarPetModel;
    /// <summary>
    /// The four distances below are reset to these same values in Awake, so values set in the
    /// Inspector do not survive. Each is compared squared against GetVector3sqrMagnitude, so it
    /// bounds the larger of the x and z gaps.
    /// </summary>
    public float StopDistance = 4;
    public float MoveDistance = 2;
    public float AttackDistance = 7;
    public float PatrolDistance = 3;
    /// <summary>
    /// Time.time at which Idle last started, set by StartIdle. UpdateIdle measures m_Interval from
    /// it.
    /// </summary>
    float m_PassedTime = 0f;
    /// <summary>
    /// Seconds Idle lasts before a random idle action. It starts at 5 and is re-rolled to 5–10 each
    /// time one fires.
    /// </summary>
    float m_Interval = 5;
    /// <summary>
    /// Behaviour layer. Follow has no per-frame handler in UpdateState; FixedUpdateMove drives it
    /// instead.
    /// </summary>
    enum State
    {
        Idle,
        Follow,
        XiuXian,
        Patrol,
        Attack,
    }
    /// <summary>
    /// Movement layer. None means the agent is stopped; ReadyStop heads for a resting spot near the
    /// owner instead of the owner itself.
    /// </summary>
    enum MoveState
    {
        None,
        Follow,
        ReadyStop,
        Patrol,
        Attack,
    }
    enum AnimaState
    {
        Idle,
        Move,
        Attack,
        XiuXian,
    }
    Games.LogicObj.Obj_Character m_ObjChar;
    FB_WarPetModel m_WarPet = null;
    Transform m_ObjTrans;
    Obj_Character m_Target;
    public Transform ObjTrans
    {
        get
        {
            if (null == m_ObjTrans)
            {
                m_ObjTrans = transform;
            }
            return m_ObjTrans;
        }
    }
    UnityEngine.AI.NavMeshAgent m_MeshAgent;
    MoveState m_MoveState = MoveState.Follow;
    /// <summary>
    /// Last destination handed to the agent by SetMoveState.
    /// </summary>
    Vector3 MoveTargetPos = Vector3.zero;
    AnimationLogic AnimLogic;
    EffectLogic EffectLogic;
    WarPetHeadInfo HeadInfo;
    State m_State;
    bool IsDisappear;
    /// <summary>
    /// Puts every field back to its default and creates a fresh skill-name queue. It calls OnEnable
    /// directly so the two event handlers are registered as part of Awake.
    /// </summary>
    public override void Awake()
    {
        StopDistance = 4;
        MoveDistance = 2;
        AttackDistance = 7;
        PatrolDistance = 3;
        m_PassedTime = 0f;
        m_Interval = 5;
        m_State = State.Idle;
        m_MoveState = MoveState.Follow;
        MoveTargetPos = Vector3.zero;
        IsDisappear = false;
        // The field initializer already builds a queue; this line replaces it.
        m_SkillNameQueue = new Queue<string>();
        m_SkillNameTime = -1;
        m_ObjTrans = transform;
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_BigSkillShowTime, SetHeadInfoState);
        CEventManager.Instance.RegisterEvent(EEventType.Event_Effect_UseSkill, ShowSkillEffect);
    }

    public void SetParent(Games.LogicObj.Obj_Character obj)
    {
        m_ObjChar = obj;
    }

    /// <summary>
    /// Unregisters the same two handlers, with the same generic form, that OnEnable registered. A
    /// mismatch would leave a handler bound after the pet goes away.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_BigSkillShowTime, SetHeadInfoState);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_Effect_UseSkill, ShowSkillEffect);
    }

    /// <summary>
    /// Tears the pet down: unregisters events, destroys its GameObject, hands the name board back
    /// to ComponentFactory and drops every reference.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
        if (gameObject)
        {
            GameObject.Destroy(gameObject);
        }
        WarPetModel = null;
        m_ObjChar = null;
        m_WarPet = null;
        m_Target = null;
        m_MeshAgent = null;
        AnimLogic = null;
        EffectLogic = null;
        ComponentFactory.Inst.RemoveComponent(HeadInfo);
        HeadInfo = null;
        m_SkillNameQueue = null;
    }

    /// <summary>
    /// Sets the pet up from its data row and is safe to call again. Existing EffectLogic,
    /// AnimationLogic and agent components are reused rather than added twice. SetParent must have
    /// been called first, because m_ObjChar is read here without a null check. A null data row or
    /// an unknown ModelId returns early and leaves the pet uninitialized.
    /// </summary>
    public void Init(GameObject go , FB_WarPetModel data, bool bHide)
    {
        if (null == data)
        {
            return;
        }
        m_ObjTrans = transform;
        m_WarPet = data;
        FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(data.ModelId);
        if (null == charModel)
        {
            return;
        }

        if (EffectLogic == null)
        {
            EffectLogic = CheckAndAddComp<EffectLogic>(gameObject, true);
        }
        EffectLogic.InitEffect(gameObject, data.ModelId);

        if (AnimLogic == null)
        {
            AnimLogic = CheckAndAddComp<AnimationLogic>(gameObject, true);
        }
        AnimLogic.AnimResFilePath = charModel.AnimPath;
        AnimLogic.CharModelId = data.ModelId;
        AnimLogic.InitState(WarPetModel ,null, false);
        AnimLogic.AnimationFinished = OnAnimationEnd;

        // The pet is placed at a nav-sampled resting spot behind the owner before the agent is
        // configured. It is then turned to the owner's facing.
        m_ObjTrans.position = GetPosition(GetStopPosition());

        if (m_ObjChar.gameObject != null)
        {
            m_ObjTrans.forward = m_ObjChar.ObjTransform.forward;
        }

        if (null == m_MeshAgent)
        {
            m_MeshAgent = gameObject.GetComponent<NavMeshAgent>();
            if (null == m_MeshAgent)
            {
                m_MeshAgent = gameObject.AddComponent<NavMeshAgent>();
            }
        }

        if (null != m_MeshAgent)
        {
            m_MeshAgent.enabled = true;
            // Speed is zeroed here and set to the owner's move speed by ResetMoveSpeed further
            // down, so the pet always travels at the owner's pace.
            m_MeshAgent.speed = 0;
            m_MeshAgent.radius = 0;
            // 2.0 divided by the x scale; an object at scale 2 gets an agent height of 1.0.
            m_MeshAgent.height = 2.0f/transform.localScale.x;
            m_MeshAgent.angularSpeed = 10000f;
            m_MeshAgent.acceleration = 10000f;
            m_MeshAgent.angularSpeed = 30000;
            m_MeshAgent.autoRepath = false;
            m_MeshAgent.autoBraking = true;
        }

        SetState(State.Idle);
        ResetMoveSpeed();
        m_Target = null;
        // The first Init loads the name-board prefab asynchronously; later calls only re-evaluate
        // whether the existing board should be visible.
        if (HeadInfo == null)
        {
            InitNameBoard();
        }
        else
        {
            ResetNameBoard();
        }
    }

    /// <summary>
    /// Shows the model and restarts effect 302 by stopping it before playing it. DisappearModel
    /// stops the same effect without replaying it.
    /// </summary>
    public void AppearModel()
    {
        IsDisappear = false;
        if (WarPetModel != null)
        {
            if (!WarPetModel.activeSelf)
            {
                WarPetModel.SetActive(true);
            }
            EffectLogic.StopEffect(302,true);
            EffectLogic.PlayEffect(302, null);
        }
    }

    public void DisappearModel()
    {
        IsDisappear = true;
        if (WarPetModel != null)
        {
            if (WarPetModel.activeSelf)
            {
                WarPetModel.SetActive(false);
            }
            EffectLogic.StopEffect(302,true);
        }
    }
    
    #region core_logic
    /// <summary>
    /// Does nothing until Init has stored a data row and an agent exists. The order matters:
    /// UpdateState may switch states, UpdateMove may end a move that has reached its goal, and
    /// FixedUpdateMove then applies the owner-distance rules that can override both.
    /// </summary>
    public override void Update()
    {
        if (null == m_WarPet || null == m_ObjChar.gameObject)
        {
            return;
        }
        if (null == m_ObjTrans || null == m_MeshAgent)
        {
            return;
        }
        UpdateState();
        UpdateMove();
        if (AnimLogic != null)
        {
            AnimLogic.AnimationUpdate();
        }
        if (EffectLogic != null)
        {
            EffectLogic.MyUpdate();
        }
        FixedUpdateMove();
        UpdateDamageBoard();
    }

    private void ShowSkillEffect()
    {
        EffectLogic.PlayEffect(1610001,null);
    }

    /// <summary>
    /// Ticks the billboard after all Updates, so the name board tracks the position the pet reached
    /// this frame.
    /// </summary>
    public void LateUpdate()
    {
        if (HeadInfo != null)
        {
            if (HeadInfo.m_BillBoard != null)
            {
                HeadInfo.m_BillBoard.RunUpdate();
            }
        }
    }

    /// <summary>
    /// Negative ids are ignored. An id with no character in the scene clears m_Target but leaves
    /// the current state unchanged. Otherwise the pet turns flat toward the target and enters
    /// Attack, which plays the attack animation in place; moving closer happens only when that
    /// animation ends, in OnAnimationEnd.
    /// </summary>
    public void PlayAttack(int nTargetId)
    {
        if (nTargetId < 0)
        {
            return;
        }
        Obj_Character target = ObjManager.Instance.FindObjCharacterInScene(nTargetId);
        m_Target = target;
        if (null == m_Target)
        {
            return;
        }
        m_ObjTrans.forward = GetDirection(m_ObjTrans.position, m_Target.Position);
        SetState(State.Attack);
    }

    void UpdateState()
    {
        switch (m_State)
        {
            case State.Idle:
                UpdateIdle();
                break;
            case State.XiuXian:
                UpdateXiuXian();
                break;
            case State.Patrol:
                UpdatePatrol();
                break;
            case State.Attack:
                UpdateAttack();
                break;
        }
    }

    /// <summary>
    /// Once more than m_Interval seconds have passed since StartIdle, a new 5–10 second interval is
    /// drawn. XiuXian is chosen when RandomHelper returns above zero, Patrol otherwise. Example:
    /// Idle starts at t=20 with an interval of 5; at t=25.1 the random action fires. Before that,
    /// an owner more than StopDistance away on x or z starts Follow.
    /// </summary>
    void UpdateIdle()
    {
        if ((Time.time - m_PassedTime) > m_Interval)
        {
            m_Interval = UnityEngine.Random.Range(5f, 10f);
            bool isXiXian = RandomHelper.Instance.Range(0, 2) > 0;
            SetState(isXiXian ? State.XiuXian : State.Patrol);
        }
        else
        {
            if (GetVector3sqrMagnitude(m_ObjChar.ObjTransform.position, m_ObjTrans.position) > StopDistance * StopDistance)
            {
                SetState(State.Follow);
            }
        }
    }

    void UpdateXiuXian()
    {
        if (GetVector3sqrMagnitude(m_ObjChar.ObjTransform.position, m_ObjTrans.position) > StopDistance * StopDistance)
        {
            SetState(State.Follow);
        }
    }

    void UpdatePatrol()
    {
        if (GetVector3sqrMagnitude(m_ObjChar.ObjTransform.position, m_ObjTrans.position) > StopDistance * StopDistance)
        {
            SetState(State.Follow);
        }
    }

    /// <summary>
    /// Only drops to Idle when the target reference is missing. Range and death checks happen in
    /// SetMoveState(MoveState.Attack).
    /// </summary>
    void UpdateAttack()
    {
        if (null == m_Target)
        {
            SetState(State.Idle);
            return;
        }
    }
    /// <summary>
    /// Ends any active move once the pet is within stoppingDistance + 0.01 of the agent
    /// destination. That is 0.01 for Follow, Patrol and ReadyStop, and AttackDistance + 0.01 when
    /// closing on a target.
    /// </summary>
    void UpdateMove()
    {
        if (MoveState.None == m_MoveState)
        {
            return;
        }
        if (null == m_MeshAgent)
        {
            return;
        }
        if (Vector3.Distance(m_ObjTrans.position, m_MeshAgent.destination) < 0.01f + m_MeshAgent.stoppingDistance)
        {
            SetState(State.Idle);
        }
    }
    
    /// <summary>
    /// dis is the squared larger axis gap to the owner, so above 100 means more than 10 units on x
    /// or z, and the pet is teleported back by ResetPosition. While in Follow, the pet keeps
    /// chasing the owner's current position until it is inside StopDistance, then switches to
    /// ReadyStop. If the owner pulls away again it returns to Follow.
    /// </summary>
    void FixedUpdateMove()
    {
        if (null == m_WarPet)
            return;
        if (null == m_ObjChar.ObjTransform)
            return;

        float dis = GetVector3sqrMagnitude(m_ObjChar.ObjTransform.position, m_ObjTrans.position);
        if (dis > 100)
        {
            ResetPosition();
        }
        else
        {
            if (State.Follow != m_State)
                return;
            if (MoveState.ReadyStop == m_MoveState)
            {
                if (dis > StopDistance * StopDistance)
                {
                    SetMoveState(MoveState.Follow);
                }
            }
            else
            {
                if (MoveState.Follow == m_MoveState)
                {
                    if (dis < StopDistance * StopDistance)
                    {
                        SetMoveState(MoveState.ReadyStop);
                    }
                    else
                    {
                        // Calling SetMoveState(Follow) every frame re-aims the destination at the
                        // owner's current position as the owner moves.
                        SetMoveState(MoveState.Follow);
                    }
                }
            }
        }
    }
    #endregion core_logic

    public void SetEffectActive(bool bActive)
    {
        if (null != EffectLogic)
            EffectLogic.IsShowEffect = bActive;
    }

    public void ResetMoveSpeed()
    {
        if (m_MeshAgent != null)
            m_MeshAgent.speed = MoveSpeed;
    }

    private float MoveSpeed 
    {
        get
        {
            return m_ObjChar.BaseAttr.MoveSpeed; 
        }
    }
    #region state_opear
    /// <summary>
    /// Called by AnimationLogic when a clip ends. After the attack clip the pet starts closing on
    /// the target. Any other clip returns it to Idle, which also restarts the Idle timer.
    /// </summary>
    void OnAnimationEnd(int nId)
    {
        switch (m_State)
        {
            case State.Attack:
                SetMoveState(MoveState.Attack);
                break;
            default:
                SetState(State.Idle);
                break;
        }
    }

    /// <summary>
    /// Ignored until SetParent has supplied an owner. m_State is stored before the Start method
    /// runs, because those methods and SetMoveState can call back into SetState.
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
    /// Records the start time for UpdateIdle and stops the agent. The Idle clip is played after
    /// SetMoveState(None) so it is the clip left playing.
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

    /// <summary>
    /// The attack clip plays with the agent stopped; movement toward the target comes later, from
    /// OnAnimationEnd.
    /// </summary>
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
    /// Turns a movement mode into an agent destination and stopping distance. The stopping distance
    /// is 0 for every mode except Attack. Every mode except None plays Run. None keeps the previous
    /// destination but stops the agent.
    /// </summary>
    void SetMoveState(MoveState state)
    {
        m_MoveState = state;
        float stopDis = 0;
        switch (state)
        {
            case MoveState.Attack:
                // A missing, dead or already close target ends the attack. For example, with
                // AttackDistance 7, a target 6.5 away needs no approach, and SetState(Idle) then
                // replaces this move state with None.
                if (null == m_Target || m_Target.IsDie() || Vector3.Distance(m_ObjTrans.position, m_Target.ObjTransform.position) < 0.01f + AttackDistance)
                {
                    SetState(State.Idle);
                    return;
                }
                MoveTargetPos = m_Target.ObjTransform.position;
                stopDis = AttackDistance;
                break;
            case MoveState.Follow:
                if (m_ObjChar != null)
                {
                    if (null != m_ObjChar.ObjTransform)
                        MoveTargetPos = GetPosition(m_ObjChar.ObjTransform.position);
                }
                break;
            case MoveState.Patrol:
                if (m_ObjChar != null)
                {
                    if (null != m_ObjChar.ObjTransform)
                        MoveTargetPos = GetPosition(m_ObjChar.ObjTransform.position, GetOffset(PatrolDistance, m_ObjChar.ObjTransform.forward));
                }                
                break;
            case MoveState.ReadyStop:
                MoveTargetPos = GetPosition(GetStopPosition());
                break;
        }
        if (m_MeshAgent != null)
        {
            // An agent that is off the mesh is enabled, and the transform is snapped to the
            // nearest sampled nav point before a destination is set.
            if (!m_MeshAgent.isOnNavMesh)
            {
                m_MeshAgent.enabled = true;
                m_ObjTrans.position = GetPosition(m_ObjTrans.position);
            }
            m_MeshAgent.destination = MoveTargetPos;
            m_MeshAgent.stoppingDistance = stopDis;
            m_MeshAgent.isStopped = false;
            if (MoveState.None != m_MoveState)
            {
                SetAnimaState(AnimaState.Move);
            }
            else
            {
                m_MeshAgent.isStopped = true;
            }
        }
    }
    #endregion state_opear
    #region get_position
    /// <summary>
    /// Projects a point onto the active scene's navigation mesh through the scene's sampling
    /// helper.
    /// </summary>
    Vector3 GetPosition(Vector3 pos)
    {
        return GameManager.gameManager.ActiveScene.GetNavSamplePosition(pos);
    }
    Vector3 GetPosition(Vector3 v1, Vector3 v2)
    {
        Vector3 v = Vector3.zero;
        v.Set(v1.x + v2.x, v1.y + v2.y, v1.z + v2.z);
        return v;
    }
    /// <summary>
    /// Squared Chebyshev distance on the ground plane; y is ignored. From (0,0,0) to (3,9,4) gives
    /// max(3,4)=4, returned as 16.
    /// </summary>
    float GetVector3sqrMagnitude(Vector3 from, Vector3 to)
    {
        float dis = Mathf.Max(Mathf.Abs(from.x - to.x), Mathf.Abs(from.z - to.z));
        return dis * dis;
    }

    /// <summary>
    /// Flattens both points, so the pet only turns around the vertical axis.
    /// </summary>
    Vector3 GetDirection(Vector3 from, Vector3 to)
    {
        from.y = 0;
        to.y = 0;
        return (to - from).normalized;
    }
    /// <summary>
    /// Returns a point behind the owner. The length is random between dis and StopDistance, 3 to 4
    /// by default. The direction is forward yawed by 90 to 270 degrees: t=0 gives the right side,
    /// t=0.5 directly behind, t=1 the left side.
    /// </summary>
    Vector3 GetOffset(float dis, Vector3 forward)
    {
        float offsetDis = UnityEngine.Random.Range(dis, StopDistance);
        Quaternion qFrom = Quaternion.Euler(0, 90, 0);
        Quaternion qTo = Quaternion.Euler(0, 270, 0);
        return Quaternion.Slerp(qFrom, qTo, UnityEngine.Random.Range(0f, 1f)) * forward * offsetDis;
    }

    /// <summary>
    /// Picks a resting spot with dis random between MoveDistance and StopDistance, 2 to 4 by
    /// default. With an owner, the spot is dis behind the owner and dis*0.6 along the pet's own
    /// left. For dis=3 that is 3 back and 1.8 sideways. With no owner it is ahead of the pet plus
    /// one unit right. If the owner has no transform it is the pet's current position.
    /// </summary>
    Vector3 GetStopPosition()
    {
        float dis = UnityEngine.Random.Range(MoveDistance, StopDistance);
        if (m_ObjChar == null)
        {
            return ObjTrans.position + ObjTrans.forward * dis + ObjTrans.right;
        }
        else
        {
            if (null == m_ObjChar.ObjTransform)
            {
                return transform.position;
            }
            return (m_ObjChar.ObjTransform.position + (-m_ObjChar.ObjTransform.forward * dis) - ObjTrans.right * (dis * 0.6f));
        }
    }
    #endregion get_position

    void SetAnimaState(AnimaState state)
    {
        if (AnimLogic == null) return;
        switch (state)
        {
            case AnimaState.Idle:
                AnimLogic.Play((int)Anima2D_Type.Anima2D_Idle);
                break;
            case AnimaState.Move:
                AnimLogic.Play((int)Anima2D_Type.Anima2D_Run);
                break;
            case AnimaState.Attack:
                // The attack clip id comes from the pet's data row rather than a fixed animation
                // type.
                AnimLogic.Play(m_WarPet.AttrAckAction);
                break;
            case AnimaState.XiuXian:
                AnimLogic.Play((int)Anima2D_Type.Anima2D_Sleep);
                break;
        }
    }
    #region name_board
    /// <summary>
    /// Loads the name-board prefab asynchronously; OnLoadNameBoard finishes the setup when it
    /// arrives.
    /// </summary>
    protected void InitNameBoard()
    {
        ResourceManager.LoadHeadInfoPrefab(333, gameObject, "WarPetHeadInfo", OnLoadNameBoard);
    }

    /// <summary>
    /// Overlapping loads are handled by unloading any prefab that arrives after a board already
    /// exists, or after the owner is gone. Otherwise it attaches WarPetHeadInfo, reuses or adds a
    /// BillBoard bound to this pet and the scene camera, and lets ResetNameBoard decide whether it
    /// is visible.
    /// </summary>
    void OnLoadNameBoard(GameObject objNameBoard)
    {
        if (HeadInfo != null)
        {
            ResourceManager.UnLoadHeadInfoPrefab(objNameBoard);
            return;
        }

        if (null == m_ObjChar)
        {
            ResourceManager.UnLoadHeadInfoPrefab(objNameBoard);
            return;
        }

        HeadInfo = CheckAndAddComp<WarPetHeadInfo>(objNameBoard, true);
        HeadInfo.ProcessInit(null);
        BillBoard billBoard = objNameBoard.GetComponent<BillBoard>();
        if (null != billBoard)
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
    /// The board is shown only when the owner allows name boards and this pet's GameObject is
    /// itself active.
    /// </summary>
    public void ResetNameBoard()
    {
        if (m_ObjChar.IsShowNameBoard() && gameObject.activeSelf)
        {
            ShowNameBoard();
        }
        else
        {
            HideNameBoard();
        }
    }

    /// <summary>
    /// Refreshes the board text each time it is shown: the model's name plus the owner's RoleName.
    /// The billboard's position is then recomputed.
    /// </summary>
    public void ShowNameBoard()
    {
        if (null != HeadInfo)
        {
            if (!HeadInfo.gameObject.activeSelf)
            {
                HeadInfo.gameObject.SetActive(true);
            }
            FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(m_WarPet.ModelId);
            if (null != charModel)
            {
                HeadInfo.InitHeadInfo(charModel.Name, m_ObjChar.BaseAttr.RoleName, false);
            }
            BillBoard billBoard = HeadInfo.gameObject.GetComponent<BillBoard>();
            if (null != billBoard)
            {
                GameManager.gameManager.BillSetAttr(billBoard);
                billBoard.ResetBillBoardPosition();
            }
        }
    }

    public void HideNameBoard()
    {
        if (null != HeadInfo)
        {
            if (HeadInfo.gameObject.activeSelf)
            {
                HeadInfo.gameObject.SetActive(false);
            }
        }
    }
    #endregion name_board
    #region helper
    /// <summary>
    /// Head-info height from the model row; 0 when the pet has no data or the model id is unknown.
    /// </summary>
    public float GetDeltaHeight()
    {
        float height = 0;
        if (m_WarPet != null)
        {
            var charModel = FB_CharModelProvider.Instance.GetDataById(m_WarPet.ModelId);
            if (charModel != null)
            {
                height = charModel.HeadInfoHeight;
            }
        }
        return height;
    }

    /// <summary>
    /// Teleports the pet back to a resting spot behind the owner. The agent is disabled while the
    /// transform moves, so the agent does not hold the old position, then re-enabled at the new
    /// spot. Has no effect while no agent exists.
    /// </summary>
    private void ResetPosition()
    {
        if (m_MeshAgent != null)
        {
            m_MeshAgent.isStopped = true;
            m_MeshAgent.enabled = false;
            m_ObjTrans.position = GetPosition(GetStopPosition());
            if (m_ObjChar.gameObject != null)
            {
                m_ObjTrans.forward = m_ObjChar.ObjTransform.forward;
            }
            m_MeshAgent.enabled = true;
            SetState(State.Idle);
        }
    }
    #endregion helper

    #region Damage_Board
    /// <summary>
    /// Skill-name popups waiting to be shown. m_SkillNameTime is the earliest time the next one may
    /// appear.
    /// </summary>
    Queue<string> m_SkillNameQueue = new Queue<string>();
    float m_SkillNameTime = -1f;
    /// <summary>
    /// Null or empty strings, and any call before Init has stored data, are dropped.
    /// </summary>
    public void ShowDamageBoard(string strValue)
    {
        if (null == m_WarPet)
        {
            return;
        }
        if (!string.IsNullOrEmpty(strValue))
        {
            m_SkillNameQueue.Enqueue(strValue);
        }
    }

    /// <summary>
    /// Shows at most one queued name per 0.5 seconds, raised by the model's DamageInfoHeight. Three
    /// names queued at t=10 appear at about t=10, 10.5 and 11.
    /// </summary>
    private void UpdateDamageBoard()
    {
        if (m_SkillNameTime > Time.time)
        {
            return;
        }

        if (m_SkillNameQueue.Count <= 0)
        {
            return;
        }

        string strDamage = m_SkillNameQueue.Dequeue();
        Vector3 objpos = m_ObjTrans.position;
        FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(m_WarPet.ModelId);
        if (charModel != null)
        {
            objpos.y += charModel.DamageInfoHeight;
        }
        GameManager.gameManager.ActiveScene.DamageBoardManager.ShowDamageBoard((int)DAMAGE_TYPE.DAMAGE_WARPET_SKILLNAME, strDamage, objpos);
        m_SkillNameTime = Time.time +0.5f;
    }
    #endregion Damage_Board

    /// <summary>
    /// The board prefab is unloaded, and this component removed from ComponentFactory, only when a
    /// board exists. The GameObject is destroyed in either case.
    /// </summary>
    public void OnRemoveWarPet()
    {
        if (null != HeadInfo)
        {
            ResourceManager.UnLoadHeadInfoPrefab(HeadInfo.gameObject);
            ComponentFactory.Inst.RemoveComponent(this);
        }
        GameObject.Destroy(gameObject);
    }

    #region interface_deal
    /// <summary>
    /// On activation it applies the owner's model and effect flags, snaps the pet back beside the
    /// owner and sets name-board visibility. The born effect plays only on an inactive-to-active
    /// change, and only when UIManager finds no UI for id 30. Deactivation only hides the board.
    /// </summary>
    public void SetActive(bool bActive)
    {
        if (gameObject == null) return;

        bool bPreActive = gameObject.activeSelf;
        if (bActive != bPreActive)
        {
            gameObject.SetActive(bActive);
        }
        if (bActive)
        {
            SetModelActive(m_ObjChar.CanActiveModel());
            SetEffectActive(m_ObjChar.CanActiveEffect());
            ResetPosition();
            if(!bPreActive && m_WarPet != null)
            {
                if(UIManager.GetUIByUIInfo(30) == null)
                    EffectManager.Instance.CreateEffect(m_WarPet.BornEffctID, gameObject);
            } 
            if (m_ObjChar.IsShowNameBoard())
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

    public void SetModelActive(bool bActive)
    {
        if (bActive)
        {
            AppearModel();
        }
        else
        {
            DisappearModel();
        }
    }

    public void ResetWarPetPos()
    {
        ResetPosition();
    }
    #endregion interface_deal
    /// <summary>
    /// Whether the model was active before Event_BigSkillShowTime hid it.
    /// </summary>
    private bool m_OriginState = true;
    /// <summary>
    /// Despite the name, this toggles the pet model. On false it remembers the model's active state
    /// and hides it; on true it puts that remembered state back.
    /// </summary>
    void SetHeadInfoState(bool bShow)
    {
        if (WarPetModel != null)
        {
            if (!bShow)
            {
                m_OriginState = WarPetModel.activeSelf;
                if (m_OriginState)
                    WarPetModel.SetActive(false);
            }
            else
            {
                if (WarPetModel.activeSelf != m_OriginState)
                    WarPetModel.SetActive(m_OriginState);
            }
        }
    }
}
