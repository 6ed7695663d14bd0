/*
 * Drives a companion model that follows an owner character over the nav mesh, idles, plays a
 * leisure animation, patrols near the owner and attacks targets. SetParent supplies the owner
 * before Init, which sets up effects, animation, a NavMeshAgent and an asynchronously loaded name
 * board. Each Update advances a behaviour state (m_State). Each state sets a movement state
 * (m_MoveState), which fixes the agent's destination and stopping distance and picks the
 * animation. Animation-end callbacks and arrival checks bring it back to Idle. It also queues
 * skill-name boards and answers two global events that hide the model or play a skill effect.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Games.GlobeDefine;
using Games.LogicObj;
using Games.Animation_Modle;
using Shark;
using GameLogic;
using Common;

public class Obj_MaiDianStarSoul : ComponentBase
{
    #region fileds
    public GameObject MaiDianStarSoulModel;
    /// <summary>
    /// Radius, measured with GetVector3sqrMagnitude, inside which the companion may stay put;
    /// beyond it, Idle, XiuXian and Patrol switch to Follow. It is also the upper bound of the
    /// random distances in GetOffset and GetStopPosition.
    /// </summary>
    public float StopDistance = 4f;
    /// <summary>
    /// Lower bound of the random distance behind the owner that GetStopPosition picks.
    /// </summary>
    public float MoveDistance = 2.0f;
    /// <summary>
    /// Agent stopping distance while walking toward an attack target. A target already closer than
    /// this plus 0.01 ends the attack in Idle.
    /// </summary>
    public float AttackDistance = 7.0f;
    /// <summary>
    /// Lower bound of the random patrol offset in GetOffset.
    /// </summary>
    public float PatrolDistance = 3.0f;
    /// <summary>
    /// Behaviour states. UpdateState has per-frame logic for every state except Follow, which
    /// FixedUpdateMove handles.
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
    /// Movement states. SetMoveState turns each into an agent destination; None stops the agent.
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
    /// <summary>
    /// Time.time at which Idle began. Together with m_Interval it decides when Idle turns into
    /// XiuXian or Patrol.
    /// </summary>
    float m_PassedTime = 0;
    float m_Interval = 5f;
    Obj_Character m_ObjChar = null;
    FB_MaiDianStarSoulModel m_MaiDianStarSoul;
    Transform m_ObjTrans = null;
    /// <summary>
    /// Read from the owner's attributes on each access, so it needs m_ObjChar.
    /// </summary>
    float MoveSpeed { get { return m_ObjChar.BaseAttr.MoveSpeed; } }
    State m_State = State.Idle;
    Obj_Character m_Target = null;
    UnityEngine.AI.NavMeshAgent m_MeshAgent = null;
    AnimationLogic AnimLogic;

    EffectLogic EffectLogic;
    MaiDianStarSoulHeadInfo HeadInfo;

    MoveState m_MoveState = MoveState.Follow;
    Vector3 MoveTargetPos = Vector3.zero;
    bool IsDisappear = false;

    /// <summary>
    /// Skill-name strings waiting to be shown. m_SkillNameTime holds the earliest time the next one
    /// may appear; -1 lets the first appear at once.
    /// </summary>
    Queue<string> m_SkillNameQueue = new Queue<string>();
    float m_SkillNameTime = -1;

    /// <summary>
    /// Caches transform on first access.
    /// </summary>
    public Transform ObjTrans { get { if (m_ObjTrans == null) m_ObjTrans = transform; return m_ObjTrans; } }
    #endregion

    #region init
    /// <summary>
    /// Resets every tunable and state field to its default, then registers the event handlers by
    /// calling OnEnable.
    /// </summary>
    public override void Awake()
    {
        StopDistance = 4.0f;
        MoveDistance = 2.0f;
        AttackDistance = 7.0f;
        PatrolDistance = 3.0f;
        m_PassedTime = 0;
        m_Interval = 5f;
        m_State = State.Idle;
        m_MoveState = MoveState.Follow;
        MoveTargetPos = Vector3.zero;
        IsDisappear = false;
        m_SkillNameQueue = new Queue<string>();
        m_SkillNameTime = -1;
        m_ObjTrans = transform;

        OnEnable();
    }

    public override void OnEnable()
    {
        // Event_BigSkillShowTime drives SetHeadInfoState and Event_Effect_UseSkill drives
        // ShowSkillEffect; OnDisable removes the same pair.
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_BigSkillShowTime, SetHeadInfoState);
        CEventManager.Instance.RegisterEvent(EEventType.Event_Effect_UseSkill, ShowSkillEffect);
    }

    /// <summary>
    /// Init, Update and ResetNameBoard read the owner without a null check, so this must be called
    /// before them.
    /// </summary>
    public void SetParent(Obj_Character obj)
    {
        m_ObjChar = obj;
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_BigSkillShowTime, SetHeadInfoState);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_Effect_UseSkill, ShowSkillEffect);
    }

    /// <summary>
    /// Unregisters the events, destroys the GameObject and clears the references. HeadInfo is
    /// handed back to ComponentFactory before it is cleared.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
        if (gameObject)
        {
            GameObject.Destroy(gameObject);
        }

        MaiDianStarSoulModel = null;
        m_ObjChar = null;
        m_MaiDianStarSoul = null;
        m_Target = null;
        m_MeshAgent = null;
        AnimLogic = null;
        EffectLogic = null;
        ComponentFactory.Inst.RemoveComponent(HeadInfo);
        HeadInfo = null;

        m_SkillNameQueue = null;
    }

    /// <summary>
    /// Returns without setup when data is null or its ModelId has no FB_CharModel config. In that
    /// case m_MaiDianStarSoul may already be set while the agent is not.
    /// </summary>
    public void Init(GameObject go, FB_MaiDianStarSoulModel data, bool bHide)
    {
        if (data == null)
        {
            return;
        }
        m_ObjTrans = transform;
        m_MaiDianStarSoul = data;

        FB_CharModel cfg = FB_CharModelProvider.Instance.GetDataById(data.ModelId);
        if (cfg == null)
        {
            return;
        }
        if (EffectLogic == null)
        {
            EffectLogic = CheckAndAddComp<EffectLogic>(gameObject);
        }
        EffectLogic.InitEffect(gameObject, data.ModelId);

        if (AnimLogic == null)
        {
            AnimLogic = CheckAndAddComp<AnimationLogic>(gameObject);
        }

        AnimLogic.AnimResFilePath = cfg.AnimPath;
        AnimLogic.CharModelId = data.ModelId;
        AnimLogic.InitState(MaiDianStarSoulModel, null, false);
        AnimLogic.AnimationFinished = OnAnimationEnd;

        // Starts at a nav-sampled spot behind the owner, facing the owner's direction.
        m_ObjTrans.position = GetPosition(GetStopPosition());
        if (m_ObjChar.gameObject != null)
        {
            m_ObjTrans.forward = m_ObjChar.ObjTransform.forward;
        }
        if (this.m_MeshAgent == null)
        {
            m_MeshAgent = this.gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>();
            if (null == m_MeshAgent)
            {
                m_MeshAgent = this.gameObject.AddComponent<UnityEngine.AI.NavMeshAgent>();
            }
        }
        // Speed starts at 0 and is set from the owner's move speed by ResetMoveSpeed below. Radius
        // 0 and very large angular speed and acceleration let the agent turn and reach speed
        // almost at once.
        if (null != m_MeshAgent)
        {
            m_MeshAgent.enabled = true;
            m_MeshAgent.speed = 0;
            m_MeshAgent.radius = 0;
            m_MeshAgent.height = 2.0f / this.transform.localScale.x;
            m_MeshAgent.angularSpeed = 10000;
            m_MeshAgent.acceleration = 10000;
            m_MeshAgent.angularSpeed = 30000;
            m_MeshAgent.autoRepath = false;
            m_MeshAgent.autoBraking = true;
        }
        
        SetState(State.Idle);
        ResetMoveSpeed();
        m_Target = null;

        // The name board is loaded only once; later Init calls just refresh its visibility.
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
    /// Effect 302 is stopped before it is played, so it restarts on every appearance.
    /// </summary>
    public void AppearModel()
    {
        IsDisappear = false;
        if (MaiDianStarSoulModel != null)
        {
            if (!MaiDianStarSoulModel.activeSelf)
            {
                MaiDianStarSoulModel.SetActive(true);
            }
            this.EffectLogic.StopEffect(302, true, false);
            this.EffectLogic.PlayEffect(302, null, null);
        }
    }

    public void DisappearModel()
    {
        IsDisappear = true;
        if (MaiDianStarSoulModel != null)
        {
            if (MaiDianStarSoulModel.activeSelf)
            {
                MaiDianStarSoulModel.SetActive(false);
            }

            this.EffectLogic.StopEffect(302, true);
        }
    }
    #endregion

    #region update
    /// <summary>
    /// Skips the frame until Init has set the config and an agent exists. The order is: state
    /// logic, arrival check, animation and effect updates, follow logic, then the skill-name queue.
    /// </summary>
    public override void Update()
    {
        if (m_MaiDianStarSoul == null || m_ObjChar.gameObject == null)
        {
            return;
        }
        if (m_ObjTrans == null || m_MeshAgent == null)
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

    /// <summary>
    /// 播放显示技能的特效
    /// </summary>
    private void ShowSkillEffect()
    {
        EffectLogic.PlayEffect(1610001, null, null);
    }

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

    #endregion

    #region state

    /// <summary>
    /// Ignores negative ids and ids with no character in the scene. Otherwise it turns flat toward
    /// the target and enters Attack, which plays the attack animation in place.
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
            case State.Follow:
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
    /// Example: Idle began at Time.time 20 with m_Interval 5. After time 25, the next call picks a
    /// new interval of 5 to 10 seconds and switches to XiuXian when RandomHelper's Range(0, 2) is
    /// above zero, otherwise to Patrol. Before that, the owner moving beyond StopDistance switches
    /// to Follow.
    /// </summary>
    void UpdateIdle()
    {
        if (Time.time - m_PassedTime > m_Interval)
        {
            m_Interval = UnityEngine.Random.Range(5f, 10f);
            bool XiuXianOrPatrol = RandomHelper.Instance.Range(0, 2) > 0;
            SetState(XiuXianOrPatrol ? State.XiuXian : State.Patrol);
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
    /// Only a null target ends Attack here. The walk toward the target begins when the attack
    /// animation ends, in OnAnimationEnd.
    /// </summary>
    void UpdateAttack()
    {
        if (m_Target == null)
        {
            SetState(State.Idle);
        }
    }
    #endregion

    #region move
    /// <summary>
    /// Arrival check: once within stoppingDistance + 0.01 of the agent destination, any moving
    /// state returns to Idle. In Follow this is the stop position set by ReadyStop; in Attack it is
    /// AttackDistance from the target.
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
        if (UnityEngine.Vector3.Distance(m_ObjTrans.position, m_MeshAgent.destination) < 0.01 + m_MeshAgent.stoppingDistance)
        {
            SetState(State.Idle);
        }
    }

    /// <summary>
    /// Teleports back behind the owner when more than 10 units away on x or z (squared, 100). Only
    /// in the Follow state does it then switch between chasing the owner and heading to a stop
    /// position. While in the Follow move state, the destination is refreshed every frame to the
    /// owner's current position.
    /// </summary>
    void FixedUpdateMove()
    {
        if (m_MaiDianStarSoul == null)
        {
            return;
        }
        if (m_ObjChar.ObjTransform == null)
        {
            return;
        }
        float SqrDis = GetVector3sqrMagnitude(m_ObjChar.ObjTransform.position, m_ObjTrans.position);
        if (SqrDis > 100)
        {
            ResetPosition();
            return;
        }
        if (m_State != State.Follow)
        {
            return;
        }
        // If the owner moves beyond StopDistance while the companion heads to its stop position,
        // it chases again.
        if (m_MoveState == MoveState.ReadyStop)
        {
            if (SqrDis > StopDistance * StopDistance)
            {
                SetMoveState(MoveState.Follow);
            }
            return;
        }
        else if (m_MoveState == MoveState.Follow)
        {
            if (SqrDis < StopDistance * StopDistance)
            {
                SetMoveState(MoveState.ReadyStop);
                return;
            }
            else
            {
                SetMoveState(MoveState.Follow);
            }
            return;
        }
    }
    #endregion

    public void SetEffectActive(bool bActive)
    {
        if (EffectLogic != null)
        {
            EffectLogic.IsShowEffect = bActive;
        }
    }

    public void ResetMoveSpeed()
    {
        if (m_MeshAgent != null)
        {
            m_MeshAgent.speed = MoveSpeed;
        }
    }

    #region anima

    /// <summary>
    /// Any animation ending outside Attack returns to Idle, so XiuXian lasts one clip. After the
    /// attack animation, the Attack move state either walks toward the target or falls back to
    /// Idle.
    /// </summary>
    void OnAnimationEnd(int nId)
    {
        switch (m_State)
        {
            case State.Idle:
            case State.Follow:
            case State.XiuXian:
            case State.Patrol:
                SetState(State.Idle);
                break;
            case State.Attack:
                SetMoveState(MoveState.Attack);
                break;
        }
    }

    /// <summary>
    /// Does nothing without an owner. Each Start routine sets the movement state. Idle, XiuXian and
    /// Attack also set their own animation, while Follow and Patrol get the run animation from
    /// SetMoveState.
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
        }
    }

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
    /// Sets MoveTargetPos and the stopping distance for the new state and passes them to the agent;
    /// only Attack uses a non-zero stopping distance. None keeps the previous destination but stops
    /// the agent; every other state plays the run animation.
    /// </summary>
    void SetMoveState(MoveState state)
    {
        m_MoveState = state;
        float stopDistance = 0;
        switch (state)
        {
            case MoveState.Attack:
                // Gives up when the target is gone, dead or already within AttackDistance + 0.01.
                // The nested SetState(Idle) sets None, so returning skips the agent update below.
                if (m_Target == null || m_Target.IsDie() || UnityEngine.Vector3.Distance(m_ObjTrans.position, m_Target.ObjTransform.position) < 0.01 + AttackDistance)
                {
                    SetState(State.Idle);
                    return;
                }

                MoveTargetPos = m_Target.ObjTransform.position;
                stopDistance = AttackDistance;
                break;
            case MoveState.Follow:
                if (m_ObjChar != null && m_ObjChar.ObjTransform != null)
                {
                    MoveTargetPos = GetPosition(m_ObjChar.ObjTransform.position);
                }
                break;
            case MoveState.Patrol:
                if (m_ObjChar != null && m_ObjChar.ObjTransform != null)
                {
                    // The patrol target is the owner's position plus the GetOffset vector, summed
                    // without nav sampling.
                    MoveTargetPos = GetPosition(m_ObjChar.ObjTransform.position, GetOffset(PatrolDistance, m_ObjChar.ObjTransform.forward));
                }
                break;
            case MoveState.ReadyStop:
                MoveTargetPos = GetPosition(GetStopPosition());

                break;
            case MoveState.None:
                break;
        }

        if (m_MeshAgent != null)
        {
            // A destination can only be set while the agent is on the nav mesh, so the agent is
            // enabled and the transform is snapped to a sampled nav position first.
            if (!m_MeshAgent.isOnNavMesh)
            {
                m_MeshAgent.enabled = true;
                m_ObjTrans.position = GetPosition(m_ObjTrans.position);

            }
            m_MeshAgent.destination = MoveTargetPos;
            m_MeshAgent.stoppingDistance = stopDistance;
            m_MeshAgent.isStopped = false;

            if (m_MoveState == MoveState.None)
            {
                m_MeshAgent.isStopped = true;
                return;
            }
            else
            {
                SetAnimaState(AnimaState.Move);
            }
        }
    }

    Vector3 GetPosition(Vector3 pos)
    {
        return GameManager.gameManager.ActiveScene.GetNavSamplePosition(pos);
    }

    /// <summary>
    /// Plain component sum of the two vectors, with no nav sampling.
    /// </summary>
    Vector3 GetPosition(Vector3 v1, Vector3 v2)
    {
        Vector3 pos = Vector3.zero;
        pos.Set(v1.x + v2.x, v1.y + v2.y, v1.z + v2.z);
        return pos;
    }

    /// <summary>
    /// Not a true squared distance: it squares the larger of the x and z differences and ignores y.
    /// Example: (0,0,0) to (3,5,4) gives max(3, 4) = 4, so 16. That equals StopDistance squared, so
    /// it does not count as beyond it.
    /// </summary>
    float GetVector3sqrMagnitude(Vector3 from, Vector3 to)
    {
        float dist = Mathf.Max(Mathf.Abs(from.x - to.x), Mathf.Abs(from.z - to.z));
        return dist * dist;
    }

    /// <summary>
    /// Both points are flattened so the direction has no vertical part; equal points give a zero
    /// vector.
    /// </summary>
    Vector3 GetDirection(Vector3 from, Vector3 to)
    {
        from.y = 0;
        to.y = 0;
        return (to - from).normalized;
    }

    /// <summary>
    /// Scales forward by a random distance from dis up to StopDistance (3 to 4 for patrol), then
    /// rotates it by a random yaw interpolated between 90 and 270 degrees.
    /// </summary>
    Vector3 GetOffset(float dis, Vector3 forward)
    {
        float randomDis = UnityEngine.Random.Range(dis, StopDistance);
        return UnityEngine.Quaternion.Slerp(UnityEngine.Quaternion.Euler(0, 90, 0), UnityEngine.Quaternion.Euler(0, 270, 0), UnityEngine.Random.Range(0f, 1f))
            * forward * randomDis;
    }

    /// <summary>
    /// Picks a point a random 2 to 4 units behind the owner. If the second active suit's Wear
    /// matches this companion's ID, the point shifts right by 0.4 of that distance; otherwise it
    /// shifts left by 0.6, using this object's own right vector. Example: owner at the origin
    /// facing +z, right = +x, distance 3 gives (1.2, 0, -3) versus (-1.8, 0, -3).
    /// </summary>
    Vector3 GetStopPosition()
    {
        bool bIsChild = false;

        if (GameManager.gameManager.PlayerDataPool.MaiDianStarSoulPanelData.ActiveList.Count > 1)///查找第二套的
        {
            Shark.FB_MaiDianSuit cfg = Shark.FB_MaiDianSuitProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.MaiDianStarSoulPanelData.ActiveList[1]);
            if (cfg != null && cfg.Wear == m_MaiDianStarSoul.ID)
                bIsChild = true;
        }

        if (bIsChild)
        {
            float distance = UnityEngine.Random.Range(MoveDistance, StopDistance);

            // Without an owner, the point is ahead of the companion plus one unit to its right.
            // With an owner but no owner transform, the current position is kept.
            if (m_ObjChar == null)
                return ObjTrans.position + ObjTrans.forward * distance + ObjTrans.right;
            else if (m_ObjChar.ObjTransform == null)
                return transform.position;
            else
                return m_ObjChar.ObjTransform.position + (-m_ObjChar.ObjTransform.forward) * distance + ObjTrans.right * distance * 0.4f;
        }
        else
        {
            float distance = UnityEngine.Random.Range(MoveDistance, StopDistance);

            if (m_ObjChar == null)
                return ObjTrans.position + ObjTrans.forward * distance + ObjTrans.right;
            else if (m_ObjChar.ObjTransform == null)
                return transform.position;
            else
                return m_ObjChar.ObjTransform.position + (-m_ObjChar.ObjTransform.forward) * distance + (-ObjTrans.right) * distance * 0.6f;
        }
    }

    /// <summary>
    /// Attack plays the animation id from the companion config; the other states play fixed
    /// AnimNameDefine entries.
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
                AnimLogic.Play((int)Games.Animation_Modle.AnimNameDefine.Idle);
                break;
            case AnimaState.Move:
                AnimLogic.Play((int)Games.Animation_Modle.AnimNameDefine.Run);
                break;
            case AnimaState.Attack:
                {
                    AnimLogic.Play(m_MaiDianStarSoul.AttrAckAction);
                } break;
            case AnimaState.XiuXian:
                AnimLogic.Play((int)Games.Animation_Modle.AnimNameDefine.XiuXian);
                break;
        }
    }

    #endregion

    #region headInfo

    protected void InitNameBoard()
    {
        ResourceManager.LoadHeadInfoPrefab(333, this.gameObject, "MaiDianStarSoulHeadInfo", OnLoadNameBoard);
    }

    /// <summary>
    /// Runs when the asynchronous load finishes. The board is unloaded again if one already exists
    /// or there is no owner, so at most one board is attached. Otherwise its BillBoard is bound to
    /// this object, given the scene camera, initial position and scale, then shown or hidden by
    /// ResetNameBoard.
    /// </summary>
    void OnLoadNameBoard(GameObject objNameBoard)
    {
        if (HeadInfo != null)
        {
            ResourceManager.UnLoadHeadInfoPrefab(objNameBoard);
            return;
        }

        if (m_ObjChar == null)
        {
            ResourceManager.UnLoadHeadInfoPrefab(objNameBoard);
            return;
        }

        HeadInfo = CheckAndAddComp<MaiDianStarSoulHeadInfo>(objNameBoard);
        HeadInfo.ProcessInit();

        BillBoard bb = objNameBoard.GetComponent<BillBoard>();
        if (bb != null)
        {
            bb.enabled = true;
            HeadInfo.m_BillBoard = bb;
        }
        else
        {
            HeadInfo.m_BillBoard = objNameBoard.AddComponent<BillBoard>();
        }
        HeadInfo.m_BillBoard.BindObj = gameObject;
        if (GameManager.gameManager.ActiveScene.MainCamera != null)
            HeadInfo.m_BillBoard.MainCarmra = GameManager.gameManager.ActiveScene.MainCamera;
        HeadInfo.m_BillBoard.InitCameraPos();
        GameManager.gameManager.BillSetAttr(HeadInfo.m_BillBoard);
        HeadInfo.m_BillBoard.ResetBillBoardPosition();
        HeadInfo.m_BillBoard.InitScale();
        ResetNameBoard();
    }

    public void ResetNameBoard()
    {
        // Shown only when the owner allows name boards and this GameObject itself is active.
        bool isShow = m_ObjChar.IsShowNameBoard() && gameObject.activeSelf;
        if (isShow)
        {
            ShowNameBoard();
        }
        else
        {
            HideNameBoard();
        }
    }

    /// <summary>
    /// Each time the board is shown, its text is refreshed with the model name and the owner's role
    /// name, and the billboard is repositioned.
    /// </summary>
    public void ShowNameBoard()
    {
        if (HeadInfo != null)
        {
            if (!HeadInfo.gameObject.activeSelf)
            {
                HeadInfo.gameObject.SetActive(true);
            }

            FB_CharModel cfg = FB_CharModelProvider.Instance.GetDataById(m_MaiDianStarSoul.ModelId);
            if (cfg != null)
            {
                HeadInfo.InitHeadInfo(cfg.Name, m_ObjChar.BaseAttr.RoleName, false);
            }

            BillBoard bb = HeadInfo.gameObject.GetComponent<BillBoard>();
            if (bb != null)
            {
                GameManager.gameManager.BillSetAttr(bb);
                bb.ResetBillBoardPosition();
            }
        }
    }

    public void HideNameBoard()
    {
        if (HeadInfo != null)
        {
            if (HeadInfo.gameObject.activeSelf)
            {
                HeadInfo.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Returns 0 before Init or when the model has no config.
    /// </summary>
    public float GetDeltaHeight()
    {
        float div = 0;
        if (m_MaiDianStarSoul != null)
        {
            FB_CharModel cfg = FB_CharModelProvider.Instance.GetDataById(m_MaiDianStarSoul.ModelId);
            if (cfg != null)
            {
                div = cfg.HeadInfoHeight;
            }
        }
        return div;
    }
    #endregion

    /// <summary>
    /// Teleport. The agent is stopped and disabled while the transform moves to a nav-sampled stop
    /// position behind the owner, then re-enabled, and the behaviour restarts in Idle. Nothing
    /// happens without an agent.
    /// </summary>
    void  ResetPosition()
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

    /// <summary>
    /// 显示战灵伤害信息
    /// </summary>
    public void ShowDamageBoard(string strValue)
    {
        // Ignored before Init and for null or empty strings. Strings are only queued here and
        // shown later by UpdateDamageBoard.
        if (m_MaiDianStarSoul == null) return;

        if (!string.IsNullOrEmpty(strValue))
        {
            m_SkillNameQueue.Enqueue(strValue);
        }
    }

    /// <summary>
    /// 需要在update里面执行
    /// </summary>
    private void UpdateDamageBoard()
    {
        // Example: three strings queued at time 10 appear on the first Updates at or after 10,
        // 10.5 and 11. Each is raised by the model's DamageInfoHeight.
        if (m_SkillNameTime > Time.time)
        {
            return;
        }

        if (m_SkillNameQueue.Count <= 0)
        {
            return;
        }

        string dis = m_SkillNameQueue.Dequeue();
        Vector3 pos = m_ObjTrans.position;
        FB_CharModel cfg = FB_CharModelProvider.Instance.GetDataById(m_MaiDianStarSoul.ModelId);
        if (cfg != null)
        {
            pos.y += cfg.DamageInfoHeight;
        }
        GameManager.gameManager.ActiveScene.DamageBoardManager.ShowDamageBoard((int)Games.GlobeDefine.GameDefine_BoardType.BOARD_SKILLNAME, dis, pos, true);
        m_SkillNameTime = Time.time + 0.5f;
    }

    /// <summary>
    /// HeadInfo is unloaded, and this component removed from ComponentFactory, only when a name
    /// board exists; the GameObject is destroyed in either case.
    /// </summary>
    public void OnRemoveMaiDianStarSoul()
    {
        if (HeadInfo != null)
        {
            ResourceManager.UnLoadHeadInfoPrefab(HeadInfo.gameObject);
            ComponentFactory.Inst.RemoveComponent(this);
        }
        GameObject.Destroy(gameObject);
    }

    /// <summary>
    /// On activation, model and effect visibility follow the owner and the companion teleports
    /// behind the owner. The born effect plays only on a change from inactive and while the
    /// Guide_32 UI is not open. Deactivation only hides the name board.
    /// </summary>
    public void SetActive(bool bActive)
    {
        if (gameObject == null)
        {
            return;
        }
        bool bLastActive = gameObject.activeSelf;
        if (bLastActive != bActive)
        {
            gameObject.SetActive(bActive);
        }
        if (bActive)
        {
            SetModelActive(m_ObjChar.CanActiveModel());
            SetEffectActive(m_ObjChar.CanActiveEffect());

            ResetPosition();
            if (!bLastActive)
            {
                if (m_MaiDianStarSoul != null && UIManager.GetUIByUIInfo(UIInfo.Guide_32) == null)
                {
                    EffectManager.Instance.CreateEffect(m_MaiDianStarSoul.BornEffctID, this.gameObject);
                }
            }
            bool isShow = m_ObjChar.IsShowNameBoard();
            if (isShow)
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

    public void ResetMaiDianStarSoulPos()
    {
        ResetPosition();
    }

    /// <summary>
    /// Handles Event_BigSkillShowTime. False records whether the model was active in m_OriginState
    /// and hides it; true restores the recorded state. Because m_OriginState defaults to true, a
    /// true event with no earlier false makes the model active.
    /// </summary>
    private void SetHeadInfoState(bool bShow)
    {
        if (MaiDianStarSoulModel != null)
        {
            if(bShow)
            {
                if (MaiDianStarSoulModel.activeSelf != m_OriginState)
                {
                    MaiDianStarSoulModel.SetActive(m_OriginState);
                    return;
                }
            }
            else
            {
                m_OriginState = MaiDianStarSoulModel.activeSelf;
                if (m_OriginState == true)
                    MaiDianStarSoulModel.SetActive(false);
            }
        }
    }
    bool m_OriginState = true;
}
