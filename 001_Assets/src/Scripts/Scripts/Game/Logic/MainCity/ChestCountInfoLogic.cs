/*
 * Tracks the big and small chests in the scene and sends the player to the nearest one. Server
 * sync events replace a whole list, chosen by group point id, and collect events remove single
 * chests. Each list stores object ids with X and Z positions in parallel lists, and the labels
 * show the counts in green, or red at zero. Clicking a chest button builds an auto path to the
 * nearest chest of that kind and picks it up when the path callback runs. The hint bubble shows
 * until a chest path first completes, which is stored in PlayerPreferenceData.ShownChestBubble.
 */
using System.Collections.Generic;
using Games.GlobeDefine;
using Games.LogicObj;
using Shark;
using UnityEngine;

public class ChestCountInfoLogic : ComponentBase
{
    /// <summary>
    /// Id, X and Z lists are parallel: the same index in each describes one chest, so they are
    /// cleared, filled and trimmed together.
    /// </summary>
    private List<int> m_BigChestObjId = new List<int>();
    private List<float> m_BigChestPosX = new List<float>();
    private List<float> m_BigChestPosZ = new List<float>();

    private List<int> m_SmlChestObjId = new List<int>();
    private List<float> m_SmlChestPosX = new List<float>();
    private List<float> m_SmlChestPosZ = new List<float>();

    private UILabel m_LabelBigChestCount;
    private UILabel m_LabelSmlChestCount;

    public GameObject m_SmlChest;
    public GameObject m_BigChest;
    public GameObject m_Tip;


    private void InitInspector()
    {
        // The attribute list is read with GetComponent on this transform.
        AttributeList tempList = transform.GetComponent<AttributeList>();

        m_SmlChest = tempList.m_lstGameObj[0];
        m_BigChest = tempList.m_lstGameObj[1];
        m_Tip = tempList.m_lstGameObj[2];

        m_LabelSmlChestCount = tempList.m_lstLabel[0];
        m_LabelBigChestCount = tempList.m_lstLabel[1];

        UIEventListener.Get(m_SmlChest).onClick = OnClickSmallChest;
        UIEventListener.Get(m_BigChest).onClick = OnClickBigChest;
    }

    public override void Awake()
    {
        InitInspector();
        // The bubble shows only while ShownChestBubble is 0.
        m_Tip.SetActive(PlayerPreferenceData.ShownChestBubble == 0);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<GC_SyncAllGroupPointObjPos>(EEventType.Event_SyncAllGroupPointObjPos, OnEvent_SyncAllGroupPointObjPos);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SmallChestCollectComplete, OnEvent_SmallChestCollectComplete);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_BigChestCollectComplete, OnEvent_BigChestCollectComplete);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<GC_SyncAllGroupPointObjPos>(EEventType.Event_SyncAllGroupPointObjPos, OnEvent_SyncAllGroupPointObjPos);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SmallChestCollectComplete, OnEvent_SmallChestCollectComplete);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_BigChestCollectComplete, OnEvent_BigChestCollectComplete);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    private void UpdateBigChestInfo()
    {
        // The count comes from the id list, not from any server count.
        m_LabelBigChestCount.text = (m_BigChestObjId.Count).ToString();
        m_LabelBigChestCount.color = (m_BigChestObjId.Count>0?Color.green:Color.red);
    }

    private void UpdateSmallChestInfo()
    {
        m_LabelSmlChestCount.text = (m_SmlChestObjId.Count).ToString();
        m_LabelSmlChestCount.color = (m_SmlChestObjId.Count > 0 ? Color.green : Color.red);
    }

    private void OnEvent_SyncAllGroupPointObjPos(GC_SyncAllGroupPointObjPos vMsg)
    {
        // Group points 6021 and 6023 update big chests and 6022 and 6024 small ones; any other id
        // is ignored.
        if (vMsg.GroupPointId == 6021 || vMsg.GroupPointId == 6023)
        {
            // The server count is shown briefly, then UpdateBigChestInfo replaces it with the id
            // list's count.
            m_LabelBigChestCount.text = (vMsg.Count).ToString();
            m_BigChestObjId.Clear();
            m_BigChestPosX.Clear();
            m_BigChestPosZ.Clear();
            m_BigChestObjId.AddRange(vMsg.ObjIdList);
            m_BigChestPosX.AddRange(vMsg.ObjXPosList);
            m_BigChestPosZ.AddRange(vMsg.ObjZPosList);
            UpdateBigChestInfo();
        }
        else if (vMsg.GroupPointId == 6022 || vMsg.GroupPointId == 6024)
        {
            m_LabelSmlChestCount.text = (vMsg.Count).ToString();
            m_SmlChestObjId.Clear();
            m_SmlChestPosX.Clear();
            m_SmlChestPosZ.Clear();
            m_SmlChestObjId.AddRange(vMsg.ObjIdList);
            m_SmlChestPosX.AddRange(vMsg.ObjXPosList);
            m_SmlChestPosZ.AddRange(vMsg.ObjZPosList);
            UpdateSmallChestInfo();
        }
    }


    /// <summary>
    /// Removes only the first matching id and the positions at the same index. An unknown id leaves
    /// the lists unchanged, but the label is still refreshed.
    /// </summary>
    private void OnEvent_SmallChestCollectComplete(int objId)
    {
        for (int i = 0; i < m_SmlChestObjId.Count; i++)
        {
            if (m_SmlChestObjId[i] == objId)
            {
                m_SmlChestObjId.RemoveAt(i);
                m_SmlChestPosX.RemoveAt(i);
                m_SmlChestPosZ.RemoveAt(i);
                break;
            }
        }
        UpdateSmallChestInfo();
    }

    private void OnEvent_BigChestCollectComplete(int objId)
    {
        for (int i = 0; i < m_BigChestObjId.Count; i++)
        {
            if (m_BigChestObjId[i] == objId)
            {
                m_BigChestObjId.RemoveAt(i);
                m_BigChestPosX.RemoveAt(i);
                m_BigChestPosZ.RemoveAt(i);
                break;
            }
        }
        UpdateBigChestInfo();
    }
    
    private void OnClickSmallChest(GameObject go)
    {
        if (m_SmlChestObjId.Count == 0)
        {
            GameManager.gameManager.MessagtTipManager.ShowTip(StrDictionary.GetClientDictionaryString(60000026));
            return;
        }

        // Chest points are placed at height 0 while the player position is used as is. Example:
        // with the player at the origin and chests at (0, 0) and (3, 4), the distances are 0 and
        // 5, so index 0 is chosen.
        float shortestDist = 1000000000;
        int nearest_index = -1;

        for (int i = 0; i < m_SmlChestObjId.Count; i++)
        {
            float curDist = Vector3.Distance(new Vector3(m_SmlChestPosX[i],0,m_SmlChestPosZ[i]), Singleton<ObjManager>.Instance.MainPlayer.Position);
            if (curDist < shortestDist)
            {
                shortestDist = curDist;
                nearest_index = i;
            }
        }

        // The target id is copied before the path is built, so later list changes do not alter
        // which chest the callback picks up.
        int targetObjId = m_SmlChestObjId[nearest_index];
        var ap = new AutoSearchPoint(GameManager.gameManager.RunningScene, m_SmlChestPosX[nearest_index], m_SmlChestPosZ[nearest_index],-1);
        // When the path callback runs, it hides the bubble, saves that it was shown, and picks up
        // the chest only if it can still be found in the scene.
        GameManager.gameManager.AutoSearch.BuildPath(ap, true, true, 2, (param) => {
            m_Tip.SetActive(false);
            PlayerPreferenceData.ShownChestBubble = 1;
            Obj_GroupPoint mGroupPoin = Singleton<ObjManager>.Instance.FindObjGroupPointInScene(targetObjId);
            if (mGroupPoin != null)
            {
                GameManager.gameManager.GroupPointsManager.PickUpGroupPoint(mGroupPoin.gameObject);
            }
        });
    }

    /// <summary>
    /// Same as the small chest handler, using the big chest lists.
    /// </summary>
    private void OnClickBigChest(GameObject go)
    {
        if (m_BigChestObjId.Count == 0)
        {
            GameManager.gameManager.MessagtTipManager.ShowTip(StrDictionary.GetClientDictionaryString(60000026));
            return;
        }

        float shortestDist = 1000000000;
        int nearest_index = -1;

        for (int i = 0; i < m_BigChestObjId.Count; i++)
        {
            float curDist = Vector3.Distance(new Vector3(m_BigChestPosX[i], 0, m_BigChestPosZ[i]),
                Singleton<ObjManager>.Instance.MainPlayer.Position);
            if (curDist < shortestDist)
            {
                shortestDist = curDist;
                nearest_index = i;
            }
        }

        int targetObjId = m_BigChestObjId[nearest_index];
        var ap = new AutoSearchPoint(GameManager.gameManager.RunningScene, m_BigChestPosX[nearest_index], m_BigChestPosZ[nearest_index], -1);
        GameManager.gameManager.AutoSearch.BuildPath(ap, true, true, 2, (param) => {
            m_Tip.SetActive(false);
            PlayerPreferenceData.ShownChestBubble = 1;
            Obj_GroupPoint mGroupPoin = Singleton<ObjManager>.Instance.FindObjGroupPointInScene(targetObjId);
            if (mGroupPoin != null)
            {
                GameManager.gameManager.GroupPointsManager.PickUpGroupPoint(mGroupPoin.gameObject);
            }
        });
    }
}
