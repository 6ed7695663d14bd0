/*
 * Runs three lanes of scrolling message banners, one per displayed king NPC. Each lane keeps a
 * pool of banner transforms taken from its root's children and a list of message strings.
 * GetAllDanMu rebuilds the message lists from the chat manager and, the first time a lane has
 * messages, starts a repeating timer for it. UpdateDanMu appends single messages to a lane. On
 * each tick a lane takes a random free banner, fills and plays it, and the tween's finished
 * callback returns the banner to the pool.
 */
using Shark;
using System.Collections.Generic;
using UnityEngine;
using Games.LogicObj;

public class DanMuUILogic : ComponentBase
{
    GameObject m_King1Root;
    GameObject m_King2Root;
    GameObject m_King3Root;
    /// <summary>
    /// Free banner transforms per lane; a banner is removed while its tween plays and added back
    /// when the tween finishes.
    /// </summary>
    List<Transform> m_King1List;
    List<Transform> m_King2List;
    List<Transform> m_King3List;
    /// <summary>
    /// Message strings per lane, shown in order by the matching nKingNCount index.
    /// </summary>
    List<string> m_King1MsgList;
    List<string> m_King2MsgList;
    List<string> m_King3MsgList;
    int nKing1Count;
    int nKing2Count;
    int nKing3Count;
    /// <summary>
    /// Set to false once the lane's timer is created, so later refreshes only replace the messages
    /// and never add a second timer.
    /// </summary>
    bool m_bIsFirst_King1 = true;
    bool m_bIsFirst_King2 = true;
    bool m_bIsFirst_King3 = true;
    /// <summary>
    /// Ids returned by CreateAndAddTimer; stored but not read elsewhere in this class.
    /// </summary>
    int nTimeId1 = -1;
    int nTimeId2 = -1;
    int nTimeId3 = -1;
    public override void Awake()
    {
        AttributeList attList = GetAttrList();
        m_King1Root = attList.m_lstGameObj[0];
        m_King2Root = attList.m_lstGameObj[1];
        m_King3Root = attList.m_lstGameObj[2];
        m_King1List = new List<Transform>();
        m_King2List = new List<Transform>();
        m_King3List = new List<Transform>();
        m_King1MsgList = new List<string>();
        m_King2MsgList = new List<string>();
        m_King3MsgList = new List<string>();
        TweenPosition tempTP = null;
        // Every child of the lane root starts out free; the three loops below differ only in the
        // lane they fill.
        for (int i = 0; i < m_King1Root.transform.childCount; i++)
        {
            // Declared inside the loop, so each closure captures its own banner rather than the
            // last one.
            Transform tempT = m_King1Root.transform.GetChild(i);
            m_King1List.Add(tempT);
            tempTP = tempT.GetComponent<TweenPosition>();
            if (tempTP != null)
            {
                // Existing finished handlers are cleared first, so the tween ends up with only the
                // pool-return handler.
                tempTP.onFinished.Clear();
                tempTP.AddOnFinished(()=> {
                    if (tempT != null)
                    {
                        King1TweenEnd(tempT);
                    }
                });
            }
        }
        for (int i = 0; i < m_King2Root.transform.childCount; i++)
        {
            Transform tempT = m_King2Root.transform.GetChild(i);
            m_King2List.Add(tempT);
            tempTP = tempT.GetComponent<TweenPosition>();
            if (tempTP != null)
            {
                tempTP.onFinished.Clear();
                tempTP.AddOnFinished(()=> {
                    if (tempT != null)
                    {
                        King2TweenEnd(tempT);
                    }
                });
            }
        }
        for (int i = 0; i < m_King3Root.transform.childCount; i++)
        {
            Transform tempT = m_King3Root.transform.GetChild(i);
            m_King3List.Add(tempT);
            tempTP = tempT.GetComponent<TweenPosition>();
            if (tempTP != null)
            {
                tempTP.onFinished.Clear();
                tempTP.AddOnFinished(()=> {
                    if (tempT != null)
                    {
                        King3TweenEnd(tempT);
                    }
                });
            }
        }
        // Called from Awake so the mask and both event subscriptions are set up as soon as the
        // component wakes.
        OnEnable();
    }

    public override void OnEnable()
    {
        UIManager.AddMask(UIPathData.GetUIPathData(300));
        CEventManager.Instance.RegisterEvent(EEventType.Event_GetAllDanMu, GetAllDanMu);
        CEventManager.Instance.RegisterEvent<long, string>(EEventType.Event_UpdateDanMu, UpdateDanMu);
    }
    public override void OnDisable()
    {
        UIManager.RemoveMask(UIPathData.GetUIPathData(300));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GetAllDanMu, GetAllDanMu);
        CEventManager.Instance.UnRegisterEvent<long, string>(EEventType.Event_UpdateDanMu, UpdateDanMu);
    }

    /// <summary>
    /// Puts a finished banner back at x = 0 while keeping its row height, rewinds the tween and
    /// returns the banner to the free pool.
    /// </summary>
    public void King1TweenEnd(Transform vTf)
    {
        if (vTf != null)
        {
            Vector3 tempV3 = new Vector3(0, vTf.localPosition.y, 0);
            vTf.localPosition = tempV3;
            vTf.GetComponent<TweenPosition>().ResetToBeginning();
            m_King1List.Add(vTf);
        }
    }

    public void King2TweenEnd(Transform vTf)
    {
        Vector3 tempV3 = new Vector3(0, vTf.localPosition.y, 0);
        vTf.localPosition = tempV3;
        vTf.GetComponent<TweenPosition>().ResetToBeginning();
        m_King2List.Add(vTf);
    }
    public void King3TweenEnd(Transform vTf)
    {
        Vector3 tempV3 = new Vector3(0, vTf.localPosition.y, 0);
        vTf.localPosition = tempV3;
        vTf.GetComponent<TweenPosition>().ResetToBeginning();
        m_King3List.Add(vTf);
    }

    /// <summary>
    /// Timer callback for lane 1. If the index is still inside the list, it shows that message on a
    /// random free banner and advances. If the index has run past the end, it resets to 0 and shows
    /// nothing on that tick. With two messages, the ticks show message 0, message 1, nothing,
    /// message 0 and so on. With no free banner, the index is not advanced, so the same message is
    /// tried again on the next tick.
    /// </summary>
    void King1DanMuStart(object obj)
    {
        if(nKing1Count < m_King1MsgList.Count)
        {
            if (m_King1List.Count != 0)
            {
                int tempIdx = RandomHelper.Instance.Range(0, m_King1List.Count);
                Transform tempT = m_King1List[tempIdx];
                m_King1List.RemoveAt(tempIdx);
                string kingName = GetKingName(0);
                // The label shows "To " followed by the name of the NPC whose RoleBaseId ends in
                // 0.
                tempT.Find("KingName").GetComponent<UILabel>().text = "To " + kingName;
                tempT.Find("Message").GetComponent<UILabel>().text = m_King1MsgList[nKing1Count];
                TweenPosition tempTP = tempT.GetComponent<TweenPosition>();
                tempTP.enabled = true;
                tempTP.PlayForward();
                nKing1Count++;
            }
        }else
        {
            nKing1Count = 0;
        }    
    }
    void King2DanMuStart(object obj)
    {
        if(nKing2Count < m_King2MsgList.Count)
        {
            if (m_King2List.Count != 0)
            {
                int tempIdx = RandomHelper.Instance.Range(0, m_King2List.Count);
                Transform tempT = m_King2List[tempIdx];
                m_King2List.RemoveAt(tempIdx);
                string kingName = GetKingName(1);
                tempT.Find("KingName").GetComponent<UILabel>().text = "To " + kingName;
                tempT.Find("Message").GetComponent<UILabel>().text = m_King2MsgList[nKing2Count];
                TweenPosition tempTP = tempT.GetComponent<TweenPosition>();
                tempTP.enabled = true;
                tempTP.PlayForward();
                nKing2Count++;
            }
        }else
        {
            nKing2Count = 0;
        }
    }
    void King3DanMuStart(object obj)
    {
        if(nKing3Count < m_King3MsgList.Count)
        {
            if (m_King3List.Count != 0)
            {
                int tempIdx = RandomHelper.Instance.Range(0, m_King3List.Count);
                Transform tempT = m_King3List[tempIdx];
                m_King3List.RemoveAt(tempIdx);
                string kingName = GetKingName(2);
                tempT.Find("KingName").GetComponent<UILabel>().text = "To " + kingName;
                tempT.Find("Message").GetComponent<UILabel>().text = m_King3MsgList[nKing3Count];
                TweenPosition tempTP = tempT.GetComponent<TweenPosition>();
                tempTP.enabled = true;
                tempTP.PlayForward();
                nKing3Count++;
            }
        }else
        {
            nKing3Count = 0;
        }
    }

    /// <summary>
    /// Replaces all three lists with every message the chat manager holds, routing each sender guid
    /// to a lane through GetKingIndex. Guids that match no lane (-1) fall through the switch and
    /// are dropped.
    /// </summary>
    void GetAllDanMu()
    {
        m_King1MsgList.Clear();
        m_King2MsgList.Clear();
        m_King3MsgList.Clear();
        Dictionary<long, List<SMDKingMsgUnit>>.Enumerator tempAllDanMu = GameManager.gameManager.ChatManager.GetAllKingMsg().GetEnumerator();
        while (tempAllDanMu.MoveNext())
        {
            long lGuid = tempAllDanMu.Current.Key;
            int tempIdx = GetKingIndex(lGuid);
            List<SMDKingMsgUnit> tempLMsg = tempAllDanMu.Current.Value;
            switch (tempIdx)
            {
                case 0: //king1
                    for(int i = 0; i < tempLMsg.Count; i++)
                    {
                        m_King1MsgList.Add(tempLMsg[i].Message);
                    }
                    break;
                case 1: //king2
                    for(int i = 0; i < tempLMsg.Count; i++)
                    {
                        m_King2MsgList.Add(tempLMsg[i].Message);
                    }
                    break;
                case 2: //king3
                    for(int i = 0; i < tempLMsg.Count; i++)
                    {
                        m_King3MsgList.Add(tempLMsg[i].Message);
                    }
                    break;
            }
        }

        if(m_King1MsgList.Count > 0 && m_bIsFirst_King1)
        {
            // The three timers share the 1.5 interval and differ in their first argument (0, 0.5,
            // 1), so the lanes are staggered.
            nTimeId1 = CreateAndAddTimer(0f, 1.5f, -1, false, King1DanMuStart);
            m_bIsFirst_King1 = false;
        }
        if(m_King2MsgList.Count > 0 && m_bIsFirst_King2)
        {
            nTimeId2 = CreateAndAddTimer(0.5f, 1.5f, -1, false, King2DanMuStart);
            m_bIsFirst_King2 = false;
        }
        if(m_King3MsgList.Count > 0 && m_bIsFirst_King3)
        {
            nTimeId3 = CreateAndAddTimer(1f, 1.5f, -1, false, King3DanMuStart);
            m_bIsFirst_King3 = false;
        }
    }

    /// <summary>
    /// Adds one message to its lane. Each lane is capped at 20 entries by dropping the oldest one,
    /// and messages for an unmatched guid are ignored.
    /// </summary>
    void UpdateDanMu(long lGuid, string vMessage)
    {
        int tempIdx = GetKingIndex(lGuid);
        switch (tempIdx)
        {
            case 0:  //king1
                m_King1MsgList.Add(vMessage);
                if (m_King1MsgList.Count > 20)
                {
                    m_King1MsgList.RemoveAt(0);
                }
                break;
            case 1: //king2
                m_King2MsgList.Add(vMessage);
                if (m_King2MsgList.Count > 20)
                {
                    m_King2MsgList.RemoveAt(0);
                }
                break;
            case 2: //king3
                m_King3MsgList.Add(vMessage);
                if (m_King3MsgList.Count > 20)
                {
                    m_King3MsgList.RemoveAt(0);
                }
                break;
            default:
                return;
        }
    }

    /// <summary>
    /// Finds the lane for a guid from the last king NPC whose avatar guid matches, using the last
    /// digit of its RoleBaseId. For example, RoleBaseId 1232 gives lane 2. Returns -1 when no NPC
    /// matches. The list comes from a pool and is recycled before returning, so it must not be
    /// kept.
    /// </summary>
    int GetKingIndex(long lGuid)
    {
        List<Obj_NPC> tempResult = Singleton<ObjManager>.Instance.FindNpcLstByType(NPCType.KingDisplayReviver);
        int nTempIdx = -1;
        for (int i = 0; i < tempResult.Count; i++)
        {
            Obj_NPC tempNpc = tempResult[i];
            if(tempNpc.m_KingAvatarData != null && tempNpc.m_KingAvatarData.Guid == lGuid)
            {
                nTempIdx = tempNpc.RoleBaseId % 10;
            }
        }
        MyListPool<Obj_NPC>.Recycle(tempResult);
        return nTempIdx;
    }

    /// <summary>
    /// The reverse of GetKingIndex: returns the avatar name of the first king NPC whose RoleBaseId
    /// ends in nIndex, or null if there is none.
    /// </summary>
    string GetKingName(int nIndex)
    {
        List<Obj_NPC> tempResult = Singleton<ObjManager>.Instance.FindNpcLstByType(NPCType.KingDisplayReviver);
        string tempName = null;
        for (int i = 0; i < tempResult.Count; i++)
        {
            Obj_NPC tempNpc = tempResult[i];
            if (tempNpc.m_KingAvatarData != null && tempNpc.RoleBaseId % 10 == nIndex)
            {
                tempName = tempNpc.m_KingAvatarData.Name;
                break;
            }
        }
        MyListPool<Obj_NPC>.Recycle(tempResult);
        return tempName;
    }
}
