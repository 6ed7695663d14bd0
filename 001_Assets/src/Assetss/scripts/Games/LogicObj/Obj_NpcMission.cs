/*
 * Makes an NPC trail behind an owner character on the navmesh through a NavMeshAgent, and removes
 * the NPC once it has no owner. Init must run first: it sets the owner, places the NPC behind it
 * and sets up the agent. Each frame UpdateState switches Idle to Follow when the owner gets too
 * far away, and UpdateMove switches back to Idle once the agent reaches its destination.
 * FixedUpdateMove teleports the NPC back behind the owner when it lags too far, and otherwise
 * re-targets the owner while following. All distances are squared path lengths from
 * GetVector3sqrMagnitude, compared against squared thresholds.
 */
using Shark;
using UnityEngine;
using UnityEngine.AI;
using System;
using Network;

namespace Games.LogicObj
{
    public class Obj_NpcMission : ComponentBase
    {
        public GameObject NpcMissionModel;
        private enum State { Idle, Follow, }
        private enum MoveState { None, Follow, ReadyStop, }
        /// <summary>
        /// Read from the owner's base attributes on every access, but given to the agent only at
        /// the end of Init.
        /// </summary>
        private float MoveSpeed { get { return m_ObjChar.BaseAttr.MoveSpeed; } }
        /// <summary>
        /// Path length beyond which an idle NPC starts following; it is also the upper bound of the
        /// random spawn offset behind the owner.
        /// </summary>
        public float StopDistance = 4.0f;
        /// <summary>
        /// Lower bound of the random spawn offset in GetStopPosition.
        /// </summary>
        public float MoveDistance = 2f;
        public float PatrolDistance = 3;
        private Obj_Character m_ObjChar = null;
        private FB_CharSoul m_CharSoul = null;
        private Transform m_ObjTrans = null;
        private NavMeshAgent m_MeshAgent = null;
        /// <summary>
        /// Reused path buffer for every distance check; it is created in Awake, so Awake must run
        /// before any distance query.
        /// </summary>
        private NavMeshPath m_Path = null;
        private State m_State = State.Idle;
        private MoveState m_MoveState = MoveState.Follow;
        private Vector3 MoveTargetPos = Vector3.zero;

        public override void Awake()
        {
            m_Path = new NavMeshPath();
            m_ObjTrans = transform;
        }

        public override void Update()
        {
            // Destroy takes effect at the end of the frame, so the calls below still run this
            // frame; UpdateState and FixedUpdateMove check for a missing owner.
            if (m_ObjChar == null)
                GameObject.Destroy(gameObject);
            UpdateState();
            UpdateMove();
            FixedUpdateMove();
        }

        private void UpdateState()
        {
            if (m_ObjChar == null)
                return;
            switch (m_State)
            {
                case State.Idle:
                    {
                        Vector3 ownerPos = m_ObjChar.ObjTransform.position;
                        // Squared path length, so it is compared with StopDistance squared: with
                        // 4, Follow starts once the path is longer than 4, a squared value over
                        // 16.
                        float dis = GetVector3sqrMagnitude(ownerPos, m_ObjTrans.position);
                        if (dis > StopDistance * StopDistance)
                        {
                            SetState(State.Follow);
                        }
                    }
                    break;
            }
        }

        private void UpdateMove()
        {
            if (m_MoveState == MoveState.None)
                return;
            // SetMoveState always zeroes stoppingDistance, so arrival means being within 0.01 of
            // the destination; Idle then stops the agent.
            if (Vector3.Distance(m_ObjTrans.position, m_MeshAgent.destination) < 0.01 + m_MeshAgent.stoppingDistance)
            {
                SetState(State.Idle);
            }
        }


        /// <summary>
        /// Adds up the corner-to-corner lengths of a complete navmesh path, or uses the straight
        /// line when there is none. For corners (0,0,0), (3,0,0), (3,0,4) starting at the origin
        /// the length is 7 and the result 49, while the straight line would give 25.
        /// </summary>
        private float GetVector3sqrMagnitude(Vector3 from, Vector3 to)
        {
            float dis = 0f;
            Vector3 prePoint = from;
            bool successPath = false;
            if (NavMesh.CalculatePath(from, to, NavMesh.AllAreas, m_Path))
            {
                if (m_Path.status == NavMeshPathStatus.PathComplete)
                {
                    for (int i = 0; i < m_Path.corners.Length; i++)
                    {
                        dis += Vector3.Distance(prePoint, m_Path.corners[i]);
                        prePoint = m_Path.corners[i];
                    }
                    successPath = true;
                }
            }
            if (!successPath)
                dis = (from - to).magnitude;
            return dis * dis;
        }

        private void SetState(State state)
        {
            if (m_ObjChar == null)
                return;
            m_State = state;
            switch (m_State)
            {
                case State.Idle:
                    SetMoveState(MoveState.None);
                    break;
                case State.Follow:
                    SetMoveState(MoveState.Follow);
                    break;
            }
        }

        /// <summary>
        /// Follow re-targets the owner's current position on each call; None keeps the old
        /// destination but halts the agent.
        /// </summary>
        private void SetMoveState(MoveState state)
        {
            m_MoveState = state;
            float speed = 0;
            if (state == MoveState.Follow)
            {
                MoveTargetPos = GetPosition(m_ObjChar.ObjTransform.position);
            }
            // An agent that is off the mesh is enabled again and the NPC is snapped onto a sampled
            // navmesh position before a destination is set.
            if (!m_MeshAgent.isOnNavMesh)
            {
                m_MeshAgent.enabled = true;
                m_ObjTrans.position = GetPosition(m_ObjTrans.position);
            }
            m_MeshAgent.destination = MoveTargetPos;
            m_MeshAgent.stoppingDistance = speed;
            m_MeshAgent.isStopped = false;
            if (m_MoveState == MoveState.None)
            {
                m_MeshAgent.isStopped = true;
            }
        }

        /// <summary>
        /// Returns early, leaving the agent unconfigured, if data is null or its model definition
        /// is missing.
        /// </summary>
        public void Init(GameObject go, Obj_Character obj, FB_CharSoul data, bool bHide)
        {
            if (data == null)
                return;
            m_ObjTrans = transform;
            m_ObjChar = obj;
            m_CharSoul = data;

            var charModelDefine = FB_CharModelProvider.Instance.GetDataById(data.CharModelId);
            if (null == charModelDefine)
            {
                return;
            }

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
                m_MeshAgent.speed = 0;
                m_MeshAgent.radius = 0;
                // Divided by the x scale, so a scale of 2 sets a height of 1.
                m_MeshAgent.height = 2.0f / gameObject.transform.localScale.x;
                m_MeshAgent.angularSpeed = 10000;
                m_MeshAgent.acceleration = 10000;
                // Overwrites the 10000 set two lines above; 30000 is the value that stays.
                m_MeshAgent.angularSpeed = 30000;
                m_MeshAgent.autoRepath = false;
                m_MeshAgent.autoBraking = true;
            }

            SetModelActive(!bHide);

            // Set last, after the earlier zero, so the owner's move speed is what the agent uses.
            m_MeshAgent.speed = MoveSpeed;
        }

        private Vector3 GetStopPosition()
        {
            // With the defaults 2 and 4 and the owner at the origin facing +z, this gives a point
            // between z = -2 and z = -4.
            float dis = UnityEngine.Random.Range(MoveDistance, StopDistance);
            Vector3 pos = m_ObjChar.ObjTransform.position + -m_ObjChar.ObjTransform.forward * dis;
            return pos;
        }

        public void SetModelActive(bool bActive)
        {
            if (NpcMissionModel == null)
            {
                return;
            }

            if (NpcMissionModel.activeSelf != bActive)
            {
                NpcMissionModel.SetActive(bActive);
            }
        }

        private void FixedUpdateMove()
        {
            if (m_ObjChar == null)
                return;
            if (m_CharSoul == null)
                return;
            Vector3 ownerPos = m_ObjChar.ObjTransform.position;
            float dis = GetVector3sqrMagnitude(ownerPos, m_ObjTrans.position);

            // A squared length over 100 means a path longer than 10, so the NPC is moved back
            // behind the owner rather than walking.
            if (dis > 100f)
            {
                ResetPosition();
                return;
            }

            if (m_State != State.Follow)
                return;
            // ReadyStop does not stop the agent; it goes on to its last target and only re-targets
            // once the owner is beyond StopDistance again.
            if (m_MoveState == MoveState.ReadyStop)
            {
                if (dis > StopDistance * StopDistance)
                {
                    SetMoveState(MoveState.Follow);
                }
                return;
            }
            if (m_MoveState != MoveState.Follow)
            {
                return;
            }
            if (dis < StopDistance * StopDistance)
            {
                SetMoveState(MoveState.ReadyStop);
            }
            else
            {
                SetMoveState(MoveState.Follow);
            }
        }

        private Vector3 GetPosition(Vector3 pos)
        {
            // All placement and move targets go through the active scene's GetNavSamplePosition.
            return GameManager.gameManager.ActiveScene.GetNavSamplePosition(pos);
        }

        public void ResetPosition()
        {
            if (m_MeshAgent != null)
            {
                // The agent is halted and disabled while the transform is moved, and enabled again
                // afterwards at the new spot. This needs m_ObjChar to be set.
                m_MeshAgent.isStopped = true;
                m_MeshAgent.enabled = false;
            }
            m_ObjTrans.position = GetPosition(GetStopPosition());
            m_ObjTrans.forward = m_ObjChar.ObjTransform.forward;
            if (m_MeshAgent != null)
            {
                m_MeshAgent.enabled = true;
            }
        }

    }
}
