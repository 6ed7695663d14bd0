/*
 * Keeps a live list of the mines in two groups and shows how many are left on two buttons. The two
 * groups are group point 6005 (big) and 6006 (small). A server sync message replaces a whole
 * group's list, and a collect-complete event removes one mine by object id. Clicking a button
 * finds the listed mine nearest the main player and auto-paths there. On arrival it hides the tip
 * bubble, saves that the bubble was shown, and picks up the mine if it is still in the scene. All
 * handlers rely on the three lists of a group staying aligned by index.
 */
using System.Collections.Generic;
using Common;
using Common.Utils;
using Games;
using Games.GlobeDefine;
using Games.LogicObj;
using Games.Scene;
using Games.UI;
using Games.Mission;
using Games.UserGuideStep.CustomDefine;
using Games.GlobeDefine.GlobeFile;
using Games.FakeObject;
using Games.GameLogic.Activity;
using Games.Operation;
using Shark;
using Google.Protobuf;
using Google.Protobuf.Collections;
using UnityEngine;

public class MineCountInfoLogic : ComponentBase
{
    private UILabel m_LabelBigMineCount;
    private UILabel m_LabelSmlMineCount;
    public GameObject m_SmlMinor;
    public GameObject m_BigMinor;
    public GameObject m_Tip;

    /// <summary>
    /// World boss table id whose Tired value decides whether the big-mine button is visible in
    /// UpdateBigMineInfo.
    /// </summary>
    private int m_BossId = 899;

    /// <summary>
    /// Parallel lists: index i in the id, X and Z lists describes the same mine, so every add or
    /// remove must touch all three together.
    /// </summary>
    private List<int> m_BigMineObjId = new List<int>();
    private List<float> m_BigMinePosX = new List<float>();
    private List<float> m_BigMinePosZ = new List<float>();

    private List<int> m_SmlMineObjId = new List<int>();
    private List<float> m_SmlMinePosX = new List<float>();
    private List<float> m_SmlMinePosZ = new List<float>();

    /// <summary>
    /// Reads fixed slots from the AttributeList: object slots 0, 1 and 2 are the small button, big
    /// button and tip; label slots 0 and 1 are the small and big counts. The prefab order must
    /// match these indices.
    /// </summary>
    private void InitInspector()
    {
        AttributeList attrList = transform.GetComponent<AttributeList>();
        m_SmlMinor = attrList.m_lstGameObj[0];
        m_BigMinor = attrList.m_lstGameObj[1];
        m_Tip = attrList.m_lstGameObj[2];
        m_LabelSmlMineCount = attrList.m_lstLabel[0];
        m_LabelBigMineCount = attrList.m_lstLabel[1];
        UIEventListener.Get(m_SmlMinor).onClick = OnClickSmallMinor;
        UIEventListener.Get(m_BigMinor).onClick = OnClickBigMinor;
    }
    
    public override void Awake()
    {
        InitInspector();
        // The bubble shows only while ShownMineBubble is 0; both click arrival callbacks set it to
        // 1, so once a path completes it stays hidden on later loads.
        m_Tip.SetActive(PlayerPreferenceData.ShownMineBubble == 0);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<GC_SyncAllGroupPointObjPos>(
            EEventType.Event_SyncAllGroupPointObjPos, OnEvent_SyncAllGroupPointObjPos);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SmallMineCollectComplete, OnEvent_SmallMineCollectComplete);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_BigMineCollectComplete, OnEvent_BigMineCollectComplete);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<GC_SyncAllGroupPointObjPos>(
            EEventType.Event_SyncAllGroupPointObjPos, OnEvent_SyncAllGroupPointObjPos);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SmallMineCollectComplete, OnEvent_SmallMineCollectComplete);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_BigMineCollectComplete, OnEvent_BigMineCollectComplete);
    }

    public override void OnDestroy()
    {
        // Reuses OnDisable so the three event handlers are unregistered even if the object is
        // destroyed while enabled.
        OnDisable();
    }
    
    private void UpdateBigMineInfo()
    {
        var data = FB_WorldBossProvider.Instance.GetDataById(m_BossId);
        if (data == null)
        {
            return;
        }
        var surplusWorldBossCount = 0;
        // GetWorldBossTireCount returns one count and writes a second through the out parameter.
        // The button shows only when the out value is strictly larger; for example 3 against 1
        // shows it, while 2 against 2 hides it.
        var remainCount = GameManager.gameManager.PlayerDataPool.WorldBossData.GetWorldBossTireCount(data.Tired, out surplusWorldBossCount);
        m_BigMinor.SetActive(surplusWorldBossCount > remainCount);
        // The label shows the tracked list size, not the count from the message. It turns green
        // while at least one mine is listed and red at zero.
        m_LabelBigMineCount.text = m_BigMineObjId.Count.ToString();
        m_LabelBigMineCount.color = m_BigMineObjId.Count > 0 ? Color.green : Color.red;
    }

    private void UpdateSmallMineInfo()
    {
        m_LabelSmlMineCount .text = m_SmlMineObjId.Count.ToString();
        m_LabelSmlMineCount.color = m_SmlMineObjId.Count > 0 ? Color.green : Color.red;
    }

    private void OnEvent_SyncAllGroupPointObjPos(GC_SyncAllGroupPointObjPos vMsg)
    {
        // Messages for any other group point id are ignored.
        if (vMsg.GroupPointId == 6005) // 大型
        {
            // This message count stays on screen only when UpdateBigMineInfo returns early because
            // no boss row exists; otherwise it is overwritten with the list size.
            m_LabelBigMineCount.text = vMsg.Count.ToString();
            // Clearing before AddRange makes each sync a full replacement rather than an append;
            // index alignment then depends on the message's three lists having equal length.
            m_BigMineObjId.Clear();
            m_BigMinePosX.Clear();
            m_BigMinePosZ.Clear();
            m_BigMineObjId.AddRange(vMsg.ObjIdList);
            m_BigMinePosX.AddRange(vMsg.ObjXPosList);
            m_BigMinePosZ.AddRange(vMsg.ObjZPosList);
            UpdateBigMineInfo();
        }
        else if (vMsg.GroupPointId == 6006) // 小型
        {
            // Always overwritten by UpdateSmallMineInfo a few lines later.
            m_LabelSmlMineCount.text = vMsg.Count.ToString();
            m_SmlMineObjId.Clear();
            m_SmlMinePosX.Clear();
            m_SmlMinePosZ.Clear();
            m_SmlMineObjId.AddRange(vMsg.ObjIdList);
            m_SmlMinePosX.AddRange(vMsg.ObjXPosList);
            m_SmlMinePosZ.AddRange(vMsg.ObjZPosList);
            UpdateSmallMineInfo();
        }
    }

    /// <summary>
    /// Removes only the first entry with this id; an id not in the list leaves the lists unchanged,
    /// but the label is still refreshed.
    /// </summary>
    private void OnEvent_SmallMineCollectComplete(int objId)
    {
        for (int i = 0; i < m_SmlMineObjId.Count; i++)
        {
            if (m_SmlMineObjId[i] == objId)
            {
                m_SmlMineObjId.RemoveAt(i);
                m_SmlMinePosX.RemoveAt(i);
                m_SmlMinePosZ.RemoveAt(i);
                break;
            }
        }
        UpdateSmallMineInfo();
    }
    
    private void OnEvent_BigMineCollectComplete(int objId)
    {
        for (int i = 0; i < m_BigMineObjId.Count; i++)
        {
            if (m_BigMineObjId[i] == objId)
            {
                m_BigMineObjId.RemoveAt(i);
                m_BigMinePosX.RemoveAt(i);
                m_BigMinePosZ.RemoveAt(i);
                break;
            }
        }
        UpdateBigMineInfo();
    }

    /// <summary>
    /// With no small mines listed, shows a dictionary tip instead of pathing.
    /// </summary>
    private void OnClickSmallMinor(GameObject go)
    {
        if (m_SmlMineObjId.Count == 0)
        {
            GameManager.gameManager.MessagtTipManager.ShowTip(
                StrDictionary.GetClientDictionaryString(60000028));
        }
        else
        {
            // Linear scan for the smallest distance, starting from a large sentinel. Mines are
            // placed at height 0, so the player's height adds to every distance. With the player
            // at (0,0,0), mines at X/Z (3,4) and (6,8) give 5 and 10, so index 0 wins.
            float dis = 1000000000f;
            int nearest_index = -1;

            for (int i = 0; i < m_SmlMineObjId.Count; i++)
            {
                float tDis = Vector3.Distance(new Vector3(m_SmlMinePosX[i], 0, m_SmlMinePosZ[i]),
                    Singleton<ObjManager>.Instance.MainPlayer.Position);
                if (tDis < dis)
                {
                    dis = tDis;
                    nearest_index = i;
                }
            }

            // The id is captured now so the arrival callback targets this mine even if the lists
            // change before the player arrives.
            int targetObjId = m_SmlMineObjId[nearest_index];
            AutoSearchPoint tAutoPoint = new AutoSearchPoint(GameManager.gameManager.RunningScene,
                m_SmlMinePosX[nearest_index], m_SmlMinePosZ[nearest_index], -1);
            GameManager.gameManager.AutoSearch.BuildPath(tAutoPoint, true, true, 2,
                (param) =>
                {
                    m_Tip.SetActive(false);
                    PlayerPreferenceData.ShownMineBubble = 1;
                    // The lookup is by id at arrival time; a null result means the mine is no
                    // longer in the scene, and nothing is picked up.
                    Obj_GroupPoint tObj = Singleton<ObjManager>.Instance.FindObjGroupPointInScene(targetObjId);
                    if (tObj != null)
                    {
                        GameManager.gameManager.GroupPointsManager.PickUpGroupPoint(tObj.gameObject);
                    }
                });
        }
    }
    
    /// <summary>
    /// Same nearest-mine pathing as OnClickSmallMinor, applied to the big-mine lists.
    /// </summary>
    private void OnClickBigMinor(GameObject go)
    {
        if (m_BigMineObjId.Count == 0)
        {
            GameManager.gameManager.MessagtTipManager.ShowTip(
                StrDictionary.GetClientDictionaryString(60000028));
        }
        else
        {
            float dis = 1000000000f;
            int nearest_index = -1;

            for (int i = 0; i < m_BigMineObjId.Count; i++)
            {
                float tDis = Vector3.Distance(new Vector3(m_BigMinePosX[i], 0, m_BigMinePosZ[i]),
                    Singleton<ObjManager>.Instance.MainPlayer.Position);
                if (tDis < dis)
                {
                    dis = tDis;
                    nearest_index = i;
                }
            }

            int targetObjId = m_BigMineObjId[nearest_index];
            AutoSearchPoint tAutoPoint = new AutoSearchPoint(GameManager.gameManager.RunningScene,
                m_BigMinePosX[nearest_index], m_BigMinePosZ[nearest_index], -1);
            GameManager.gameManager.AutoSearch.BuildPath(tAutoPoint, true, true, 2,
                (param) =>
                {
                    m_Tip.SetActive(false);
                    PlayerPreferenceData.ShownMineBubble = 1;
                    Obj_GroupPoint tObj = Singleton<ObjManager>.Instance.FindObjGroupPointInScene(targetObjId);
                    if (tObj != null)
                    {
                        GameManager.gameManager.GroupPointsManager.PickUpGroupPoint(tObj.gameObject);
                    }
                });
        }
    }
}
