/*
 * Sends CG_ActiveSceneBuff messages for group points from two parallel queues, target IDs and
 * group point IDs, paired by dequeue order. AddMsg enqueues new IDs, skipping any already queued,
 * and sends the front pair at once. MyUpdate sends at most one further pair each time its timer
 * passes 0.5 seconds. A group point with Subtype 1 also plays camera effect 3 before the send.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using Shark;

public class GroupPointMessage : ComponentBase
{
    struct GroupPointSkill
    {
        public int SkillId;
        public int TargeId;
    }

    Queue<int> m_MsgQueue = new Queue<int>();
    Queue<int> m_GroupPointId = new Queue<int>();
    float m_fDelay = 0f;
    int m_TargetId = 0;
    int nGroupPointId = 0;
    CG_ActiveSceneBuff vMsg = new CG_ActiveSceneBuff();

    public void MyUpdate()
    {
        m_fDelay += Time.deltaTime;
        // The timer resets after each 0.5-second window even when the queue is empty, so sends are
        // at least that far apart.
        if (m_fDelay > 0.5f)
        {
            if (m_MsgQueue.Count > 0)
            {
                // The pair is dequeued before the player check, so with no main player it is
                // dropped unsent.
                m_TargetId = m_MsgQueue.Dequeue();
                nGroupPointId = m_GroupPointId.Dequeue();
                if (Singleton<ObjManager>.Instance.MainPlayer != null)
                {
                    var groupPointData = FB_GroupPointProvider.Instance.GetDataById(nGroupPointId);
                    if (groupPointData != null && groupPointData.Subtype == 1)
                        GameManager.gameManager.ShowCameraEffect(3);
                    // MyUpdate reuses the single vMsg, while AddMsg builds a new message each
                    // call.
                    vMsg.SceneBuffId = m_TargetId;
                    NetworkSystem.Instance.SendMessage(vMsg);
                }
            }
            m_fDelay = 0f;
        }
    }

    public void AddMsg(int nTargetID,int nGroupPointId)
    {
        // Each queue skips duplicates on its own, so an ID already queued in one queue is not
        // added again even when the other ID of the pair is new.
        if (!m_MsgQueue.Contains(nTargetID))
        {
            m_MsgQueue.Enqueue(nTargetID);
        }
        if (!m_GroupPointId.Contains(nGroupPointId))
        {
            m_GroupPointId.Enqueue(nGroupPointId);
        }
        if (m_MsgQueue.Count > 0)
        {
            m_TargetId = m_MsgQueue.Dequeue();
            nGroupPointId = m_GroupPointId.Dequeue();
            if (Singleton<ObjManager>.Instance.MainPlayer != null)
            {
                var groupPointData = FB_GroupPointProvider.Instance.GetDataById(nGroupPointId);
                if (groupPointData != null && groupPointData.Subtype == 1)
                    GameManager.gameManager.ShowCameraEffect(3);
                CG_ActiveSceneBuff msg = new CG_ActiveSceneBuff();
                msg.SceneBuffId = m_TargetId;
                NetworkSystem.Instance.SendMessage(msg);
            }
        }
    }
}
