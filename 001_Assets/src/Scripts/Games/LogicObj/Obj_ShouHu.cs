/*
 * Makes a companion model follow its owning player. Init queues a model load, and OnLoadOver
 * builds the animation, effect and nav-agent pieces once the model arrives. Each Update then runs
 * a two-state machine. Idle checks once a second whether the owner is at least 2 units away and
 * otherwise plays a leisure animation every 5 seconds. Move walks the NavMeshAgent (or steps the
 * transform by hand while flying) toward a target captured at StartMove, teleporting when more
 * than 10 units off. Animation changes feed back in: when Leisure ends, a move starts.
 */
using Games.Animation_Modle;
using Games.AssetManage;
using Games.Events;
using Games.GlobeDefine;
using make;
using Shark;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.PostProcessing;

/// <summary>
/// 人物守護
/// </summary>
public class Obj_ShouHu : ComponentBase
{
    /// <summary>
    /// Null until the model finishes loading, so PlayAnim and GetCurrentAnimId do nothing or return
    /// -1 before then.
    /// </summary>
    private AnimationLogic m_AnimationLogic = null;
    /// <summary>
    /// Owner being followed; every per-frame path returns early or falls back to zero while this is
    /// null.
    /// </summary>
    private Games.LogicObj.Obj_OtherPlayer m_PlayerObj = null;
    private int m_nShouHuId = 0;

    private NavMeshAgent m_MeshAgent = null;
    private NavMeshPath m_Path = null;
    private enum EState
    {
        Idle,
        Move,
    }
    /// <summary>
    /// Only changed by StartMove, StopMove, SetFlyState and InitNav.
    /// </summary>
    private EState m_eState = EState.Idle;
    private GameObject m_ModelObj = null;
    public bool IsHideByTakePhoto { get; set; } = false;

    /// <summary>
    /// Last animation id seen by AnimUpdate; a mismatch with AnimationLogic.CurAnimId is how the
    /// end of the previous animation is detected.
    /// </summary>
    private int m_nCurrentAnimId = -1;

    /// <summary>
    /// Destination captured when a move starts and not refreshed while moving; StopMove sets it to
    /// zero.
    /// </summary>
    private Vector3 m_TargetPos = new Vector3();
    // 判断走路的时间变量
    private float m_fTimeCheckMove = 0f;
    // 判断走路的最大间隔时间
    private const float MOVE_CHECK_INTERVAL = 1f;

    // 判断动作的时间变量
    private float m_fTimeCheckAnim = 0f;
    // 最大休闲间隔时间
    private const float LEISURE_CHECK_INTERVAL = 5f;

    // 停止运动的范围
    private const float STOP_RANGE = 0.2f;
    // 和主角的距离大于这个就移动
    private const float CHECK_DISTANCE = 2f;
    // 超过这个距离就重置坐标
    private const float RESET_DISTANCE = 10f;

    // 加速度
    public float m_Acc = 0.1f;
    /// <summary>
    /// Speed chosen in StartMove; UpdateFlyMove steps by it and the agent is given it when walking.
    /// </summary>
    private float m_fSpeed = 0;
    private EffectLogic m_EffectLogic = null;

    /// <summary>
    /// Flying switches off the nav agent, uses manual stepping and 3D distances, and skips the
    /// navmesh sampling of the owner position.
    /// </summary>
    private bool m_bIsFlying = false;

    /// <summary>
    /// Follows the owner's current mode: fly speed (boosted or not) while flying, otherwise the
    /// owner's base move speed; 0 without an owner.
    /// </summary>
    private float GetCurrentSpeed()
    {
        if (m_PlayerObj != null)
        {
            if (m_bIsFlying)
            {
                if (m_PlayerObj.IsSpeedup == true)
                {
                    return m_PlayerObj.FlySpeedUp;
                }
                else
                {
                    return m_PlayerObj.FlySpeed;
                }
            }
            else
            {
                return m_PlayerObj.BaseAttr.MoveSpeed;
            }
        }
        return 0f;
    }

    public override void Update()
    {
        if (null == m_PlayerObj)
        {
            return;
        }
        // While the owner can't change fly state, the companion is fully frozen, including
        // animation chaining and effects.
        if (!m_PlayerObj.IsCanFlyStateChange)
        {
            return;
        }
        if (m_bIsFlying == true)
        {
            UpdateFlyMove();
        }
        if (null != m_EffectLogic)
        {
            m_EffectLogic.MyUpdate();
        }
        // Runs before the state update so a Leisure-to-other switch can start a move in this same
        // frame.
        AnimUpdate();
        switch (m_eState)
        {
            case EState.Idle:
                {
                    UpdateIdle();
                    break;
                }
            case EState.Move:
                {
                    UpdateMove();
                    break;
                }
        }
    }

    /// <summary>
    /// Hand-driven movement for flight, used in place of the agent: turns toward the target in the
    /// horizontal plane and moves straight along the 3D direction.
    /// </summary>
    private void UpdateFlyMove()
    {
        if (m_eState == EState.Move)
        {
            Vector3 targetPos = m_TargetPos;
            // Horizontal direction, used only for turning; movedir below keeps the height so the
            // companion can climb or descend.
            Vector3 dir = targetPos - transform.position;
            dir.y = 0f;
            dir = dir.normalized;
            Vector3 movedir = (targetPos - transform.position).normalized;
            Vector3 currentDir = transform.forward;
            currentDir.y = 0f;
            currentDir = currentDir.normalized;

            // Step for this frame, e.g. speed 6 at 0.02 s gives 0.12 units.
            float dispalce = m_fSpeed * Time.deltaTime;

            Vector3 moveEndPos = transform.position + movedir * dispalce;
            Vector3 distance = targetPos - moveEndPos;
            // Negative once the step has carried the end point past the target, since the
            // remaining vector then points back against the movement direction.
            float angle = Vector3.Dot(distance.normalized, movedir);

            // Signed yaw angles from world forward, each in -180..180, positive toward +x.
            float cross = Vector3.Angle(Vector3.forward, currentDir) * (currentDir.x >= 0f ? 1 : -1);
            float curAngle = Vector3.Angle(Vector3.forward, dir) * (dir.x >= 0f ? 1 : -1);
            float deltaAngle = curAngle - cross;

            // Wraps the difference into (-180, 180] so the turn takes the short way, e.g. facing
            // 170 and wanting -170 gives -340, wrapped to +20.
            if (deltaAngle > 180)
            {
                deltaAngle = deltaAngle - 360;
            }
            else if (deltaAngle <= -180)
            {
                deltaAngle = 360 + deltaAngle;
            }

            // Turns at most 180 degrees per second, clamped so the last frame lands exactly on the
            // wanted heading.
            float rotateSpeed = 180;
            float rotAngle = (deltaAngle >= 0 ? 1 : -1) * rotateSpeed * Time.deltaTime;

            if ((deltaAngle >= 0f && rotAngle > deltaAngle) || (deltaAngle < 0f && rotAngle < deltaAngle))
            {
                rotAngle = deltaAngle;
            }
            transform.Rotate(Vector3.up, rotAngle);
            transform.position = moveEndPos;
            // Stops only after overshooting; landing exactly on the target leaves the state to
            // UpdateMove's stop range.
            if (distance.sqrMagnitude > 0f && angle < 0f)
            {
                StopMove();
            }
        }
    }

    /// <summary>
    /// Called on load and whenever the owner changes mode: snaps to the owner, resets to a standing
    /// idle and replays the configured effect.
    /// </summary>
    public void SetFlyState(bool bIsFlying)
    {
        m_bIsFlying = bIsFlying;

        if (null != m_MeshAgent)
        {
            // The agent must be off while flying, or it would hold the transform on the navmesh.
            m_MeshAgent.enabled = !m_bIsFlying;
        }
        //重置坐标
        InitPosition();
        PlayAnim(CharacterDefine.CharacterAnimId.Stand);
        // Restarts the leisure countdown, so the next Leisure animation is a full 5 seconds away.
        m_fTimeCheckAnim = 0f;
        m_eState = EState.Idle;

        var data = FB_ShouHuBaseProvider.Instance.GetDataById(m_nShouHuId);
        if (null != data)
        {
            if (null != m_EffectLogic)
            {
                m_EffectLogic.PlayEffect(data.EffectId, null, null, null);
            }
        }
    }

    // 初始化角色
    public void Init(Games.LogicObj.Obj_OtherPlayer vOtherPlayer, int nShouHuId)
    {
        m_PlayerObj = vOtherPlayer;
        m_nShouHuId = nShouHuId;
        IsHideByTakePhoto = false;

        // Missing table rows leave the companion without a model, and OnLoadOver never runs.
        var FB_ShouHubase = FB_ShouHuBaseProvider.Instance.GetDataById(nShouHuId);
        if (FB_ShouHubase != null)
        {
            var charModelData = FB_CharModelProvider.Instance.GetDataById(FB_ShouHubase.CharModelId);
            if (charModelData != null)
            {
                // OnLoadOver relies on charModelData coming back as param1; passing anything else
                // makes it ignore the loaded model.
                CharModelLoadTask charModelLoadTask = new CharModelLoadTask(charModelData.ResPath, 13, gameObject, OnLoadOver, charModelData, null, null);
                GameManager.gameManager.ABManager.AddLoadTask(charModelLoadTask);
            }
        }
    }

    public void OnLoadOver(string strPath, GameObject instRes, object param1 = null, object param2 = null, object param3 = null)
    {
        // The type check is the only gate: a load without model data is ignored and nothing is
        // initialised.
        var charModelData = param1 as Shark.FB_CharModel;
        if (charModelData != null)
        {
            instRes.transform.parent = transform;
            m_ModelObj = instRes;
            InitNav();
            m_AnimationLogic = this.CheckAndAddComp<AnimationLogic>(gameObject, true);
            m_AnimationLogic.CharModelId = charModelData.Id;
            m_AnimationLogic.AnimResFilePath = charModelData.AnimPath;
            m_AnimationLogic.InitState(instRes, null, false);
            if (null == m_EffectLogic)
            {
                // An empty EffectPoint child is created under the model before EffectLogic is
                // added and initialised on it.
                GameObject pEffPointGo = new GameObject("EffectPoint");
                pEffPointGo.transform.parent = m_ModelObj.transform;
                pEffPointGo.transform.localPosition = Vector3.zero;
                m_EffectLogic = this.CheckAndAddComp<EffectLogic>(m_ModelObj, true);
                if (null != m_EffectLogic)
                {
                    m_EffectLogic.InitEffect(m_ModelObj, -1);
                }
            }
            // Uniform scale from the model table, applied to the model child only, not to this
            // root.
            m_ModelObj.transform.localScale = new Vector3(charModelData.Scale, charModelData.Scale, charModelData.Scale);
            if (null != m_PlayerObj)
            {
                // Applies the owner's current fly mode, which also re-snaps the position InitNav
                // just set.
                SetFlyState(m_PlayerObj.IsFlying);
            }
        }
    }

    /// <summary>
    /// Finds or adds a NavMeshAgent and configures it; the speed is set later per move by
    /// StartMove.
    /// </summary>
    private void InitNav()
    {
        m_eState = EState.Idle;
        //主角真实位置
        InitPosition();
        if (null == m_MeshAgent)
        {
            // 如果脚本上沒有navmashagent就先取
            m_MeshAgent = gameObject.GetComponent<NavMeshAgent>();
            // 如果还是空的就新建一个
            if (null == m_MeshAgent)
            {
                m_MeshAgent = gameObject.AddComponent<NavMeshAgent>();
            }
        }

        if (null != m_MeshAgent)
        {
            m_MeshAgent.speed = 0f;
            m_MeshAgent.radius = 0f;
            // With root scale 1 the height is 2 units; a root scale of 2 would give 1.
            m_MeshAgent.height = CHECK_DISTANCE / gameObject.transform.localScale.x;
            // A very high acceleration makes the agent reach its set speed almost at once.
            m_MeshAgent.acceleration = 10000;
            m_MeshAgent.angularSpeed = 300;
            m_MeshAgent.autoRepath = false;
            m_MeshAgent.autoBraking = true;
            // Toggling off and on makes the agent re-bind to the navmesh at the position
            // InitPosition just set.
            m_MeshAgent.enabled = false;
            m_MeshAgent.enabled = true;
        }

        // Starting at 3 of the 5-second interval makes the first Leisure animation come after
        // about 2 seconds of idling.
        m_fTimeCheckAnim = 3f;
    }

    /// <summary>
    /// Teleports to the owner's (sampled) position and facing, and retargets there so a running
    /// move ends at once.
    /// </summary>
    private void InitPosition()
    {
        if (m_PlayerObj != null)
        {
            if (null != gameObject)
            {
                transform.position = TargetPos();
                m_TargetPos = TargetPos();
                if (m_ModelObj)
                {
                    // The visible model sits offset from the root, 1 unit along local x and 1.8
                    // up, so it doesn't overlap the owner.
                    m_ModelObj.transform.localPosition = new Vector3(1f, 1.8f, 0f);
                }
                transform.rotation = m_PlayerObj.gameObject.transform.rotation;
            }
        }
    }

    /// <summary>
    /// Destroys the whole companion object and drops every cached reference.
    /// </summary>
    public override void OnDestroy()
    {
        if (gameObject)
        {
            GameObject.Destroy(gameObject);
        }
        m_AnimationLogic = null;
        m_PlayerObj = null;
        m_MeshAgent = null;
        m_Path = null;
        m_ModelObj = null;
        m_EffectLogic = null;
    }

    /// <summary>
    /// World position of the visible model, which differs from the root because of the local
    /// offset; zero before loading.
    /// </summary>
    public Vector3 GetPos()
    {
        if (m_ModelObj)
        {
            return m_ModelObj.transform.position;
        }
        else
        {
            return Vector3.zero;
        }
    }

    /// <summary>
    /// Owner position; when walking it is projected through the scene's navmesh sampling so the
    /// agent gets a reachable point.
    /// </summary>
    private Vector3 TargetPos()
    {
        if (m_PlayerObj != null)
        {
            Vector3 pos = m_PlayerObj.ObjTransform.position;
            if (m_bIsFlying == false)
            {
                pos = GameManager.gameManager.ActiveScene.GetNavSamplePosition(pos);
            }
            return pos;
        }
        return Vector3.zero;
    }

    /// <summary>
    /// 在原地的时候
    /// </summary>
    private void UpdateIdle()
    {
        // Keeps accumulating during GatherHerbs, so the move check fires on the first frame after
        // that animation ends.
        m_fTimeCheckMove += Time.deltaTime;
        if (m_fTimeCheckMove >= MOVE_CHECK_INTERVAL && this.GetCurrentAnimId() != (int)CharacterDefine.CharacterAnimId.GatherHerbs)
        {
            // 如果到达检查间隔时间
            CheckToMove();
        }

        // #注意:不要直接用else,因为上一个方法可能会修改m_eState,因此需要判断
        if (m_eState == EState.Idle)
        {
            // Only counts while still idle; CheckToMove may have just switched to Move.
            m_fTimeCheckAnim += Time.deltaTime;
            if (m_fTimeCheckAnim >= LEISURE_CHECK_INTERVAL)
            {
                PlayAnim(CharacterDefine.CharacterAnimId.Leisure);
                m_fTimeCheckAnim = 0;
            }
        }
    }

    /// <summary>
    /// Flying compares full 3D distance; walking uses MyUtility.GetDistance2D instead.
    /// </summary>
    private float GetDistance(Vector3 curPos, Vector3 destPos)
    {
        if (m_bIsFlying == true)
        {
            return Vector3.Distance(curPos, destPos);
        }
        else
        {
            return MyUtility.GetDistance2D(curPos, destPos);
        }
    }

    /// <summary>
    /// 移动的时候
    /// </summary>
    private void UpdateMove()
    {
        // Measured against the target captured at StartMove, not the owner's live position.
        float fDist = GetDistance(transform.position, m_TargetPos);
        //目标和自己已经很近
        if (fDist < STOP_RANGE)
        {
            // 停止移动
            StopMove();
        }

        //目标距离过远
        if (fDist > RESET_DISTANCE)
        {
            PlayAnim(CharacterDefine.CharacterAnimId.Run);
            // More than 10 units away teleports to the owner and leaves the state as Move, so the
            // next frame's distance is near zero and stops the move.
            ResetPosition();
        }
    }

    /// <summary>
    /// 用于 检查是不是要移动
    /// </summary>
    private void CheckToMove()
    {
        // Resets the once-per-second timer whether or not a move starts.
        m_fTimeCheckMove = 0;

        // 如果目标为空或者和目标在已经在范围内
        if (m_PlayerObj != null && m_PlayerObj.ObjTransform && GetDistance(transform.position, m_PlayerObj.ObjTransform.position) >= CHECK_DISTANCE)
        {
            StartMove();
        }
    }

    private void StartMove()
    {
        // Speed scales with distance past 5 units: base 6 at 7 units gives 6 × (1 + 2 × 0.1) =
        // 7.2, and at 3 units 6 × 0.8 = 4.8.
        m_fSpeed = GetCurrentSpeed() * (1 + (GetDistance(transform.position, m_PlayerObj.ObjTransform.position) - 5) * m_Acc);
        if (m_bIsFlying == false && null != m_MeshAgent && m_PlayerObj != null)
        {
            // 如果设置不好会导致路径飞掉
            // 重新启用组件，以防目标飞掉
            if (m_MeshAgent.isOnNavMesh == false)
            {
                m_MeshAgent.enabled = false;
                m_MeshAgent.enabled = true;
            }

            if (m_MeshAgent.isOnNavMesh == true)
            {
                // Reached from the Leisure path when the owner is close; the agent then creeps at
                // speed 1 instead of the scaled speed.
                if (GetDistance(transform.position, m_PlayerObj.ObjTransform.position) < CHECK_DISTANCE)
                {
                    m_MeshAgent.speed = 1f;
                }
                else
                {
                    m_MeshAgent.speed = m_fSpeed;
                }
                // 设置目标
                m_MeshAgent.SetDestination(TargetPos());
            }
        }

        // Captured once here; UpdateMove and UpdateFlyMove aim at this point until the move ends.
        m_TargetPos = TargetPos();
        // 更改状态
        m_eState = EState.Move;
        m_fTimeCheckAnim = 0;
        // 动作
        if (GetDistance(transform.position, m_PlayerObj.ObjTransform.position) >= CHECK_DISTANCE)
        {
            PlayAnim(CharacterDefine.CharacterAnimId.Run);
        }
        else
        {
            PlayAnim(CharacterDefine.CharacterAnimId.Stand);
        }
    }

    /// <summary>
    /// Ends a move, then immediately re-checks distance, so a far-away owner starts a fresh move in
    /// the same frame.
    /// </summary>
    private void StopMove()
    {
        PlayAnim(CharacterDefine.CharacterAnimId.Stand);
        m_eState = EState.Idle;
        // 目标点
        m_TargetPos = Vector3.zero;
        CheckToMove();
        m_fTimeCheckAnim = 0;
    }

    private void PlayAnim(CharacterDefine.CharacterAnimId animId)
    {
        int nAnimId = (int)animId;
        // Skips replaying the current animation, so per-frame calls don't restart it.
        if (m_AnimationLogic != null && m_AnimationLogic.CurAnimId != nAnimId)
        {
            m_AnimationLogic.Play(nAnimId);
        }
    }

    /// <summary>
    /// 动作播放完成，需要切换循环动作
    /// </summary>
    private void AnimUpdate()
    {
        // Once a non-looping clip stops and nothing is loading, plays the table's NextAnimId; a
        // negative or missing next id becomes 0.
        if (null != m_AnimationLogic)
        {
            if (null != m_AnimationLogic.Animation && !m_AnimationLogic.Animation.isPlaying && m_AnimationLogic.LoadingCount <= 0)
            {
                Shark.FB_Animation data = Shark.FB_AnimationProvider.Instance.GetDataById(m_AnimationLogic.CurAnimId);
                if (data != null)
                {
                    int nextAnimId = data.NextAnimId;
                    if (nextAnimId < 0)
                    {
                        nextAnimId = 0;
                    }

                    m_AnimationLogic.Play(nextAnimId);
                }
            }
            // Detects any change of animation, not only natural ends, and reports the previous id;
            // the first change reports -1.
            if (m_AnimationLogic.CurAnimId != m_nCurrentAnimId)
            {
                OnAnimFinish(m_nCurrentAnimId);
                m_nCurrentAnimId = m_AnimationLogic.CurAnimId;
            }
        }
    }

    //动作结束事件
    private void OnAnimFinish(int nAnimId)
    {
        switch ((CharacterDefine.CharacterAnimId)nAnimId)
        {
            case CharacterDefine.CharacterAnimId.Stand:
                break;
            // Leaving Leisure for any other animation starts a move, even if the owner is within
            // range.
            case CharacterDefine.CharacterAnimId.Leisure:
                {
                    StartMove();
                    break;
                }
        }
    }

    /// <summary>
    /// -1 while the model and its AnimationLogic aren't loaded yet.
    /// </summary>
    private int GetCurrentAnimId()
    {
        if (m_AnimationLogic != null)
        {
            return m_AnimationLogic.CurAnimId;
        }
        return -1;
    }

    /// <summary>
    /// Does nothing before InitNav has created the agent; the agent is off during the teleport and
    /// stays off when flying.
    /// </summary>
    public void ResetPosition()
    {
        if (null != m_MeshAgent)
        {
            m_MeshAgent.enabled = false;
            InitPosition();
            m_MeshAgent.enabled = !m_bIsFlying;
        }
    }

    /// <summary>
    /// Teleports to the owner and forces a standing animation without touching the Idle/Move state.
    /// </summary>
    public void Reset()
    {
        ResetPosition();
        PlayAnim(CharacterDefine.CharacterAnimId.Stand);
    }
}
