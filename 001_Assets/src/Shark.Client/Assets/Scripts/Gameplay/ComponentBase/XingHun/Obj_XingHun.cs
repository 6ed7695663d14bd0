/*
 * Keeps a companion model trailing an owning Obj_OtherPlayer at a fixed point in the owner's local
 * space. Each frame, Update runs a three-state machine (Idle, XiuXian, Move), expires attack
 * hiding, ticks animation and effects, teleports the companion back when it falls too far behind,
 * and shows queued floating texts. Walking uses a NavMeshAgent; flying moves the transform
 * directly with its own turning. Init must run first, since most paths read m_ObjChar,
 * m_CharXingHun, EffectLogic and m_MeshAgent. SetFlyState, ResetPosition and the state machine all
 * share m_TargetPos and whether the agent is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.LogicObj;
using UnityEngine.AI;
using Games.Animation_Modle;

public class Obj_XingHun : ComponentBase
{
    /// <summary>
    /// Offset in the owner's local space, applied through TransformPoint in GetStopPosition; the
    /// defaults put the stop point one unit to the owner's right and one unit behind.
    /// </summary>
    public float StopPosX = 1.0f;
    public float StopPosZ = -1.0f;
    /// <summary>
    /// Follow threshold, compared in squared form against path length: with 4, movement starts once
    /// the path is longer than 4 (squared value above 16).
    /// </summary>
    public float MoveDistance = 4.0f;
    /// <summary>
    /// Seconds spent in Idle before switching to XiuXian; each switch re-rolls it to a random value
    /// from 5 to 10.
    /// </summary>
    private float m_Interval = 5.0f;
    /// <summary>
    /// Time at which the hidden model reappears; -1 means no attack is pending.
    /// </summary>
    private float AttackEndTime = -1f;
    public GameObject XingHunModel;
    /// <summary>
    /// Time.time at which the current Idle began, set by StartIdle.
    /// </summary>
    float m_PassedTime;
    Obj_OtherPlayer m_ObjChar;
    FB_CharXingHun m_CharXingHun;

    private Transform m_ObjTrans;
    /// <summary>
    /// Reads the owner's base attributes, so it is only valid once Init has set m_ObjChar.
    /// </summary>
    private float MoveSpeed
    {
        get
        {
            return m_ObjChar.BaseAttr.MoveSpeed;
        }
    }

    /// <summary>
    /// Returns 0 when there is no owner, which makes UpdateFlyMove move zero distance.
    /// </summary>
    private float FlySpeed
    {
        get
        {
            if (m_ObjChar != null)
            {
                if (m_ObjChar.IsSpeedup)
                {
                    return m_ObjChar.FlySpeedUp;
                }
                else
                {
                    return m_ObjChar.FlySpeed;
                }
            }
            return 0.0f;
        }
    }

    public Transform ObjTrans
    {
        get
        {
            if (m_ObjTrans == null)
            {
                m_ObjTrans = transform;
            }

            return m_ObjTrans;
        }
    }

    private NavMeshAgent m_MeshAgent;
    /// <summary>
    /// Reused by every NavMesh.CalculatePath call in GetVector3sqrMagnitude; created in Awake.
    /// </summary>
    private NavMeshPath m_Path;
    private AnimationLogic AnimLogic;
    private EffectLogic EffectLogic;
    private StarSoulHeadInfo HeadInfo;

    State m_State = State.Idle;
    bool IsAttack = false;
    Vector3 m_TargetPos;
    bool m_IsFlying;

    public override void Awake()
    {
        m_Path = new NavMeshPath();
        m_ObjTrans = transform;
    }

    /// <summary>
    /// Returns early when data or its model row is missing, leaving effects, animation and agent
    /// unset. Effects and animation are prepared before SetFlyState and SetState, because those
    /// play effects and animations.
    /// </summary>
    public void Init(GameObject go, Obj_OtherPlayer obj, FB_CharXingHun data, bool bHide)
    {
        if (data == null)
        {
            return;
        }

        m_ObjTrans = transform;
        m_ObjChar = obj;
        m_CharXingHun = data;
        FB_CharModel charModelObj = FB_CharModelProvider.Instance.GetDataById(data.CharModelId);
        if (charModelObj == null)
        {
            return;
        }

        if (EffectLogic == null)
        {
            EffectLogic = CheckAndAddComp<EffectLogic>(gameObject);
        }
        EffectLogic.InitEffect(gameObject, data.CharModelId);
        EffectLogic.StopEffect((int)enEffectType.EET_XingHunFlying);

        if (AnimLogic == null)
        {
            AnimLogic = CheckAndAddComp<AnimationLogic>(gameObject);
        }
        AnimLogic.AnimResFilePath = charModelObj.AnimPath;
        AnimLogic.CharModelId = data.CharModelId;
        AnimLogic.InitState(XingHunModel, null, false);
        // Every finished animation comes back through OnAnimationEnd.
        AnimLogic.AnimationFinished = OnAnimationEnd;

        // Places the companion on the NavMesh-sampled stop point, facing the same way as the
        // owner.
        m_ObjTrans.position = GetPosition(GetStopPosition());
        m_ObjTrans.forward = m_ObjChar.ObjTransform.forward;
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
            // Speed stays 0 until ResetMoveSpeed at the end of Init copies the owner's move speed.
            m_MeshAgent.speed = 0;
            m_MeshAgent.radius = 0.0f;
            // Height is divided by the x scale; for example a scale of 2 gives 1.0.
            m_MeshAgent.height = 2.0f / transform.localScale.x;
            m_MeshAgent.angularSpeed = 10000;
            m_MeshAgent.acceleration = 10000;
            m_MeshAgent.angularSpeed = 30000;
            m_MeshAgent.autoRepath = false;
            m_MeshAgent.autoBraking = true;
        }
        SetEffectActive(m_ObjChar.CanActiveEffect());

        SetState(State.Idle);
        // SetFlyState also calls ResetPosition, which snaps to the stop point and re-enters Idle.
        SetFlyState(m_ObjChar.IsFlying);
        ResetMoveSpeed();

        // An empty model name hides the board. Otherwise the prefab is loaded once asynchronously,
        // or the existing one is refreshed through the same callback.
        if (string.IsNullOrEmpty(charModelObj.Name))
        {
            HideNameBoard();
        }
        else
        {
            if (HeadInfo == null)
            {
                InitNameBoard();
            }
            else
            {
                OnLoadNameBoard(HeadInfo.gameObject);
            }
        }
    }

    public void SetEffectActive(bool bActive)
    {
        if (null != EffectLogic)
        {
            EffectLogic.IsShowEffect = bActive;
        }
    }

    public void ResetMoveSpeed()
    {
        m_MeshAgent.speed = MoveSpeed;
    }

    /// <summary>
    /// Hides the model and pushes the end time out, never pulling it earlier: at Time 10, type 1
    /// sets 12; type 0 at 10.5 gives max(12, 12.3) = 12.3. UpdateAttack calls AttacktEnd once that
    /// time passes.
    /// </summary>
    public void AttackStart(int nType)
    {
        IsAttack = true;

        if (XingHunModel != null)
        {
            if (XingHunModel.activeSelf)
            {
                XingHunModel.SetActive(false);
            }
        }

        if (nType == 1)
        {
            AttackEndTime = Mathf.Max(AttackEndTime, Time.time + 2);
        }
        else
        {
            AttackEndTime = Mathf.Max(AttackEndTime, Time.time + 1.8f);
        }

        EffectLogic.PlayEffect(m_CharXingHun.DisappearEffectId);
    }

    /// <summary>
    /// Shows the model again, clears the timer back to -1 and plays the appear effect.
    /// </summary>
    public void AttacktEnd()
    {
        IsAttack = false;
        if (XingHunModel != null)
        {
            if (!XingHunModel.activeSelf)
            {
                XingHunModel.SetActive(true);
            }
        }
        AttackEndTime = -1f;
        EffectLogic.PlayEffect(m_CharXingHun.AppearEffectId);
    }

    /// <summary>
    /// The agent is disabled while flying, because flight writes the transform directly and does
    /// not follow the NavMesh.
    /// </summary>
    public void SetFlyState(bool isFlying)
    {
        m_IsFlying = isFlying;
        if (m_MeshAgent != null)
        {
            m_MeshAgent.enabled = !m_IsFlying;
        }

        ResetPosition();
        EffectLogic.PlayEffect(m_CharXingHun.AppearEffectId);
        EffectLogic.StopEffect((int)enEffectType.EET_XingHunFlying);
        if (!isFlying)
        {
            EffectLogic.PlayEffect((int)enEffectType.EET_XingHunFlying);
        }

        ResetOffsetY();
    }

    /// <summary>
    /// Picks the model child's height: a mounted owner uses the mount row's SoulStarOffsetY, plus
    /// FlyAddHeight when flying. An owner on foot uses FlyOffsetY when flying, and ModelOffsetY
    /// otherwise. A mounted owner with no mount row also keeps ModelOffsetY.
    /// </summary>
    public void ResetOffsetY()
    {
        float offsetY = m_CharXingHun.ModelOffsetY;
        if (m_ObjChar.IsOnMount())
        {
            FB_CharMount mountData = FB_CharMountProvider.Instance.GetDataById(m_ObjChar.MountID);
            if (mountData != null)
            {
                offsetY = mountData.SoulStarOffsetY;
                if (m_ObjChar.IsFlying)
                {
                    offsetY += mountData.FlyAddHeight;
                }
            }
        }
        else
        {
            if (m_ObjChar.IsFlying)
            {
                offsetY = m_CharXingHun.FlyOffsetY;
            }
        }

        XingHunModel.transform.localPosition = new Vector3(0.0f, offsetY, 0.0f);
    }

    public override void Update()
    {
        if (m_ObjChar == null)
        {
            Destroy(gameObject);
        }

        // The state machine runs before the distance check, so a teleport in FixedUpdateDistance
        // overrides any move made this frame.
        UpdateState();
        UpdateAttack();
        if (null != AnimLogic)
        {
            AnimLogic.AnimationUpdate();
        }
        if (EffectLogic != null)
        {
            EffectLogic.MyUpdate();
        }
        FixedUpdateDistance();

        UpdateDamageBoard();
    }

    public void PlayAttack(int nType)
    {
        AttackStart(nType);
    }

    /// <summary>
    /// When an animation finishes in any of these states, the companion re-enters Idle. This
    /// restarts the idle timer and replays the idle animation, so a XiuXian animation ends back in
    /// Idle.
    /// </summary>
    private void OnAnimationEnd(int nId)
    {
        switch (m_State)
        {
            case State.Idle:
            case State.Move:
            case State.XiuXian:
                SetState(State.Idle);
                break;
        }
    }

    /// <summary>
    /// Re-entering the current state still reruns its Start method, which resets timers and
    /// destinations.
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
            case State.Move:
                StartMove();
                break;
            case State.XiuXian:
                StartXiuXian();
                break;
            default:
                break;
        }
    }

    private void StartIdle()
    {
        m_PassedTime = Time.time;
        SetAnimaState(AnimaState.Idle);
    }

    /// <summary>
    /// Walking sets an agent path once here; flying has no setup, because UpdateFlyMove steers
    /// every frame.
    /// </summary>
    private void StartMove()
    {
        m_TargetPos = GetStopPosition();
        if (!m_IsFlying)
        {
            // An agent that is off the mesh is re-enabled and moved to a sampled point before its
            // destination is set, since destinations need an agent on the NavMesh.
            if (!m_MeshAgent.isOnNavMesh)
            {
                m_MeshAgent.enabled = true;
                m_ObjTrans.position = GetPosition(m_ObjTrans.position);
            }

            m_MeshAgent.destination = m_TargetPos;
            m_MeshAgent.stoppingDistance = 0;
            m_MeshAgent.isStopped = false;
        }
    }

    private void StartXiuXian()
    {
        SetAnimaState(AnimaState.XiuXian);
    }

    void UpdateState()
    {
        if (m_ObjChar == null)
        {
            return;
        }

        switch (m_State)
        {
            case State.Idle:
                UpdateIdle();
                break;
            case State.Move:
                UpdateMove();
                break;
            case State.XiuXian:
                UpdateXiuXian();
                break;
            default:
                break;
        }
    }
    
    private void UpdateIdle()
    {
        // The idle timer is checked first, so entering XiuXian wins over following in the same
        // frame.
        if (Time.time - m_PassedTime > m_Interval)
        {
            m_Interval = Random.Range(5.0f, 10.0f);
            SetState(State.XiuXian);
            return;
        }

        Vector3 targetPos = m_ObjChar.ObjTransform.position;

        // Compares path length squared; for example a 5-unit path gives 25 > 16 and switches to
        // Move.
        if (GetVector3sqrMagnitude(targetPos, m_ObjTrans.position) > MoveDistance * MoveDistance)
        {
            SetState(State.Move);
            return;
        }
    }

    private void UpdateXiuXian()
    {
        Vector3 targetPos = m_ObjChar.ObjTransform.position;

        if (GetVector3sqrMagnitude(targetPos, m_ObjTrans.position) > MoveDistance * MoveDistance)
        {
            SetState(State.Move);
            return;
        }
    }

    void UpdateAttack()
    {
        if (IsAttack == false)
        {
            return;
        }

        if (Time.time > AttackEndTime)
        {
            AttacktEnd();
        }
    }

    private void UpdateMove()
    {
        if (m_State != State.Move) return;

        // The target is recomputed every frame because the owner keeps moving. The companion
        // returns to Idle once it is within 0.01 of the target.
        m_TargetPos = GetStopPosition();
        if (m_IsFlying)
        {
            UpdateFlyMove();
        }
        else
        {
            UpdateMoving();
        }
        if (Vector3.Distance(m_ObjTrans.position, m_TargetPos) < 0.01)
        {
            SetState(State.Idle);
        }
    }

    /// <summary>
    /// Moves straight toward the target, vertical axis included, by FlySpeed times deltaTime, while
    /// turning only about the y axis toward the horizontal direction.
    /// </summary>
    private void UpdateFlyMove()
    {
        Vector3 targetPos = m_TargetPos;
        Vector3 targetDir = targetPos - m_ObjTrans.position;
        targetDir.y = 0;
        targetDir = targetDir.normalized;

        Vector3 moveDir = (targetPos - m_ObjTrans.position).normalized;
        Vector3 forward = m_ObjTrans.forward;
        forward.y = 0;
        forward = forward.normalized;
        float moveDistance = FlySpeed * Time.deltaTime;
        Vector3 position = m_ObjTrans.position + moveDir * moveDistance;
        Vector3 difDir = targetPos - position;

        float dotValue = Vector3.Dot(difDir.normalized, moveDir);

        // Signed yaw from world forward, negative when x < 0. The difference is wrapped to the
        // range -180 to 180, so facing 170 with the target at -170 gives -340, which becomes +20:
        // a 20-degree turn rather than 340.
        float angle = Vector3.Angle(Vector3.forward, forward) * (forward.x >= 0 ? 1 : -1);
        float angle2 = Vector3.Angle(Vector3.forward, targetDir) * (targetDir.x >= 0 ? 1 : -1);
        float angleCha = angle2 - angle;
        if (angleCha > 180)
        {
            angleCha -= 360;
        }
        else if (angleCha <= -180)
        {
            angleCha = 360 + angleCha;
        }

        float rotateSpeed = 4800.0f;

        // The turn is capped at 4800 degrees per second (80 per frame at 60 fps) and clamped so it
        // never passes the target yaw.
        float angleMove = ((angleCha >= 0 ? 1 : -1) * rotateSpeed * Time.deltaTime);
        if ((angleCha >= 0 && angleMove > angleCha) || (angleCha < 0 && angleMove < angleCha))
        {
            angleMove = angleCha;
        }

        m_ObjTrans.Rotate(Vector3.up, angleMove);
        m_ObjTrans.position = position;

        // A negative dot means this step went past the target; for example 0.5 away with a step of
        // 1 flips difDir, so the companion snaps onto the target.
        if (difDir.sqrMagnitude > 0 && dotValue < 0)
        {
            m_ObjTrans.position = targetPos;
        }
    }

    /// <summary>
    /// Refreshes the agent destination each frame; the agent does the actual walking.
    /// </summary>
    private void UpdateMoving()
    {
        if (!m_MeshAgent.isOnNavMesh)
        {
            m_MeshAgent.enabled = true;
            m_ObjTrans.position = GetPosition(m_ObjTrans.position);
        }
        m_MeshAgent.destination = m_TargetPos;
    }

    private void FixedUpdateDistance()
    {
        if (m_ObjChar == null)
        {
            return;
        }

        if (m_CharXingHun == null)
        {
            return;
        }

        Vector3 targetPos = m_ObjChar.ObjTransform.position;
        // A squared value above 100 means more than 10 units along the path (or in a straight line
        // when flying or when no path is found). The companion is then teleported rather than
        // walked back.
        if (GetVector3sqrMagnitude(targetPos, m_ObjTrans.position) > 100)
        {
            ResetPosition();
            return;
        }
    }

    private enum AnimaState
    {
        Idle,
        Move,
        XiuXian,
    }

    /// <summary>
    /// Maps companion states to player animation ids; nothing plays without AnimLogic.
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
                AnimLogic.Play((int)enPlayerAnimState.idle);
                break;
            case AnimaState.Move:
                AnimLogic.Play((int)enPlayerAnimState.jump_run);
                break;
            case AnimaState.XiuXian:
                AnimLogic.Play((int)enPlayerAnimState.fainting);
                break;
        }
    }

    /// <summary>
    /// The agent is stopped (only allowed on the mesh) and disabled before the transform is set, so
    /// it does not hold the old position. It is re-enabled only when walking, and the state always
    /// returns to Idle.
    /// </summary>
    private void ResetPosition()
    {
        if (m_MeshAgent != null)
        {
            if (m_MeshAgent.isOnNavMesh)
            {
                m_MeshAgent.isStopped = true;
            }

            m_MeshAgent.enabled = false;
        }

        m_TargetPos = GetStopPosition();
        m_ObjTrans.position = m_TargetPos;
        m_ObjTrans.forward = m_ObjChar.ObjTransform.forward;

        if (!m_IsFlying)
        {
            if (m_MeshAgent != null)
            {
                m_MeshAgent.enabled = true;
            }
        }
        SetState(State.Idle);
    }

    private enum State
    {
        Idle,
        Move,
        XiuXian,
    }

    /// <summary>
    /// Samples the active scene's NavMesh near pos.
    /// </summary>
    private Vector3 GetPosition(Vector3 pos)
    {
        return GameManager.gameManager.ActiveScene.GetNavSamplePosition(pos);
    }

    /// <summary>
    /// When flying, returns the straight-line distance squared. When walking, it sums segment
    /// lengths along a complete path and squares the total, falling back to the straight line if
    /// the path fails or is partial. For corners (0,0,0), (3,0,0), (3,0,4) from the origin: 0+3+4 =
    /// 7, giving 49.
    /// </summary>
    private float GetVector3sqrMagnitude(Vector3 from, Vector3 to)
    {
        float dis = 0f;
        Vector3 start = from;

        if (m_IsFlying)
        {
            return (from - to).sqrMagnitude;
        }

        bool bPath = false;
        if (NavMesh.CalculatePath(from, to, -1, m_Path) && m_Path.status == NavMeshPathStatus.PathComplete)
        {
            for (int i = 0; i < m_Path.corners.Length; i++)
            {
                dis += Vector3.Distance(start, m_Path.corners[i]);
                start = m_Path.corners[i];
            }
            bPath = true;
        }

        if (!bPath)
        {
            dis = (from - to).magnitude;
        }

        return dis * dis;
    }

    /// <summary>
    /// Flattens both points to y = 0 and returns the horizontal unit direction, which is zero when
    /// the points share x and z.
    /// </summary>
    private Vector3 GetDirection(Vector3 from, Vector3 to)
    {
        from.y = 0;
        to.y = 0;
        return (to - from).normalized;
    }

    private Vector3 GetStopPosition()
    {
        Vector3 pos = m_ObjChar.ObjTransform.TransformPoint(new Vector3(StopPosX, 0, StopPosZ));
        // Flying skips NavMesh sampling, so the stop point keeps the owner's height.
        if (!m_IsFlying)
        {
            pos = GetPosition(pos);
        }
        return pos;
    }

    #region 数值飘屏
    /// <summary>
    /// Texts waiting to be shown, released one every 0.5 seconds by UpdateDamageBoard.
    /// </summary>
    Queue<string> m_SkillNameQueue = new Queue<string>();
    float m_SkillNameTime = -1f;
    /// <summary>
    /// Ignored before Init has stored data; empty strings are dropped.
    /// </summary>
    public void ShowDamageBoard(string strValue)
    {
        if (m_CharXingHun == null)
        {
            return;
        }
        if (!string.IsNullOrEmpty(strValue))
        {
            m_SkillNameQueue.Enqueue(strValue);
        }
    }

    /// <summary>
    /// Three texts queued in the same frame appear at t, t+0.5 and t+1.0, each raised by the
    /// model's DamageInfoHeight when the model row exists.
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

        string content = m_SkillNameQueue.Dequeue();
        Vector3 pos = m_ObjTrans.position;
        FB_CharModel modelData = FB_CharModelProvider.Instance.GetDataById(m_CharXingHun.CharModelId);
        if (modelData != null)
        {
            pos.y += modelData.DamageInfoHeight;
        }
        GameManager.gameManager.ActiveScene.DamageBoardManager.ShowDamageBoard((int)(enFontStyle.EFS_ZhuiJia), content, pos, true);
        m_SkillNameTime = Time.time + 0.5f;
    }
    #endregion
    #region 头顶信息
    protected void InitNameBoard()
    {
        // Asynchronous load; OnLoadNameBoard receives the instance.
        ResourceManager.LoadHeadInfoPrefab((int)ResourceType.RT_HeadInfoPrefab, gameObject, "XingHunHeadInfo", OnLoadNameBoard);
    }

    private void OnLoadNameBoard(GameObject objNameBoard)
    {
        // The prefab is released if the component cannot be attached or the owner is gone.
        // Otherwise the board is shown only when the owner shows name boards and this object is
        // active.
        HeadInfo = CheckAndAddComp<StarSoulHeadInfo>(objNameBoard);
        if (HeadInfo == null)
        {
            ResourceManager.UnLoadHeadInfoPrefab(objNameBoard);
            return;
        }

        if (m_ObjChar == null)
        {
            ResourceManager.UnLoadHeadInfoPrefab(objNameBoard);
            return;
        }

        if (m_ObjChar.IsShowNameBoard() && gameObject.activeSelf)
        {
            ShowNameBoard();
        }
        else
        {
            HideNameBoard();
        }
    }

    public void ShowNameBoard()
    {
        if (HeadInfo != null)
        {
            if (!HeadInfo.gameObject.activeSelf)
            {
                HeadInfo.gameObject.SetActive(true);
            }
            // The text is rewritten on every show, using the companion's name and the owner's role
            // name.
            HeadInfo.InitHeadInfo(m_CharXingHun.Name, m_ObjChar.BaseAttr.RoleName, true);
            BillBoard tmpBB = HeadInfo.gameObject.GetComponent<BillBoard>();
            if (tmpBB != null)
            {
                GameManager.gameManager.BillSetAttr(tmpBB);
            }
        }
    }

    public void HideNameBoard()
    {
        if (HeadInfo != null && HeadInfo.gameObject.activeSelf)
        {
            HeadInfo.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns 0 when there is no data or no model row.
    /// </summary>
    public float GetDeltaHeight()
    {
        float deltaHeight = 0;

        if (m_CharXingHun != null)
        {
            FB_CharModel m_CharModel = FB_CharModelProvider.Instance.GetDataById(m_CharXingHun.CharModelId);
            if (m_CharModel != null)
            {
                deltaHeight = m_CharModel.HeadInfoHeight;
            }
        }
        return deltaHeight;
    }
    #endregion

    #region 流放时去掉名字
    /// <summary>
    /// 释放资源
    /// </summary>
    public void OnRemoveXingHun()
    {
        // Only the name board prefab is released here; the companion's own object is left as is.
        if (HeadInfo != null)
        {
            ResourceManager.UnLoadHeadInfoPrefab(HeadInfo.gameObject);
        }
    }
    #endregion

    #region 主角更换场景
    public void SetActive(bool bActive)
    {
        if (gameObject.activeSelf != bActive)
        {
            // The name board is hidden first whatever bActive is. Activation then snaps to the
            // stop point, reapplies effect visibility and shows the board again if the owner
            // allows it.
            gameObject.SetActive(bActive);
        }

        //点立刻隐藏
        HideNameBoard();

        if (bActive)
        {
            ResetPosition();
            SetEffectActive(m_ObjChar.CanActiveEffect());
            if (m_ObjChar.IsShowNameBoard())
            {
                ShowNameBoard();
            }
        }
    }
    #endregion

    /// <summary>
    /// Public entry to ResetPosition: snaps to the stop point and returns to Idle.
    /// </summary>
    public void ResetXingHunPos()
    {
        ResetPosition();
    }
}
