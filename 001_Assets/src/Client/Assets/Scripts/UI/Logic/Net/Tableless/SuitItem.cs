/*
 * Drives one entry in a suit list. Awake caches the widgets and a display bit number. Init then
 * shows the name, counts how many of the suit's pieces are unlocked, and sets the lock visuals and
 * the icon. The count's source list stays in m_unlockItemList, and CheckRedPoint reads it against
 * the player's collected-suit records, so Init must run before CheckRedPoint. Both collections are
 * cleared and rebuilt on every Init.
 */
using Shark;
using Games.Item;
using System.Collections.Generic;
using UnityEngine;
using UILibrary_LuaCallCs;
using System;

public class SuitItem : ComponentBase
{
    private GameObject m_unLock;
    private GameObject m_lock; // 锁定
    private GameObject m_select;
    private UIItemCtrl m_itemCtrl;
    private GameObject m_redPoint; // 红点提示

    private UILabel m_name;
    private UILabel m_unLockNum; // 解锁数量

    /// <summary>
    /// Set once in Awake and passed with each icon change in Init.
    /// </summary>
    private int m_BitNum;
    private FB_TaoZhuangBase m_data;
    public FB_TaoZhuangBase Data { get { return m_data; } }
    /// <summary>
    /// Maps each piece's item id to its slot: 0–3 are fixed items, and 4, 5 and 6 are the hair,
    /// clothes and weapon for the current MenPai tab. Dictionary.Add throws if the same item id
    /// fills two slots.
    /// </summary>
    private Dictionary<int, int> m_suitItemsDict = new Dictionary<int, int>();
    /// <summary>
    /// Holds the item ids found unlocked in the last GetUnLockNum call; CheckRedPoint compares its
    /// size against a required quantity.
    /// </summary>
    private List<int> m_unlockItemList = new List<int>();

    private List<SMDWuShuangSuit> CollectSuitData
    {
        get { return GameManager.gameManager.PlayerDataPool.CollectSuitData.Suits; }
    }

    /// <summary>
    /// The inspector list order is fixed: game objects 0–4 and labels 0–1 must be present, or
    /// indexing throws.
    /// </summary>
    void InitInspector()
    {
        AttributeList attr = GetAttrList();
        List<GameObject> listGameObject = attr.m_lstGameObj;
        m_unLock = listGameObject[0];
        m_lock = listGameObject[1];
        m_select = listGameObject[2];
        m_itemCtrl = CheckAndAddComp<UIItemCtrl>(listGameObject[3]);
        m_redPoint = listGameObject[4];

        List<UILabel> listLabel = attr.m_lstLabel;
        m_name = listLabel[0];
        m_unLockNum = listLabel[1];
    }

    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(20000);
        InitInspector();
    }

    public override void OnEnable()
    {

    }

    public override void OnDisable()
    {


    }

    public void Init(FB_TaoZhuangBase vData)
    {
        m_data = vData;
        m_name.text = vData.Name;
        int unlockNum = GetUnLockNum();
        // For example, 2 unlocked out of a Quantity of 5 shows "（2/5）" in full-width parentheses.
        m_unLockNum.text = $"（{unlockNum}/{vData.Quantity}）";

        // A single unlocked piece is enough to show the entry as unlocked.
        bool bUnlock = unlockNum > 0;

        m_unLock.SetActive(bUnlock);
        m_lock.SetActive(!bUnlock);

        CItem item = new CItem();
        item.ItemId = vData.Icon;
        m_itemCtrl.ChangeItem(item, m_BitNum);
        m_itemCtrl.SetLock(!bUnlock);

    }

    public void SetSelect(bool active)
    {
        // Skips SetActive when the state is already correct.
        if (active != m_select.activeSelf)
        {
            m_select.SetActive(active);
        }
    }

    int GetUnLockNum()
    {
        m_suitItemsDict.Clear();
        m_unlockItemList.Clear();
        // An id of -1 marks an empty slot, which is left out of the count.
        if (m_data.GetItemIdList(0) != -1)
        {
            m_suitItemsDict.Add(m_data.GetItemIdList(0), 0);
        }
        if (m_data.GetItemIdList(1) != -1)
        {
            m_suitItemsDict.Add(m_data.GetItemIdList(1), 1);
        }
        if (m_data.GetItemIdList(2) != -1)
        {
            m_suitItemsDict.Add(m_data.GetItemIdList(2), 2);
        }
        if (m_data.GetItemIdList(3) != -1)
        {
            m_suitItemsDict.Add(m_data.GetItemIdList(3), 3);
        }

        int cur = CollectSuitUILogic.GetTabDataIndexByMenPai();
        if (m_data.GetMenPaiHairList(cur) != -1)
        {
            m_suitItemsDict.Add(m_data.GetMenPaiHairList(cur), 4);
        }
        if (m_data.GetMenPaiClothesList(cur) != -1)
        {
            m_suitItemsDict.Add(m_data.GetMenPaiClothesList(cur), 5);
        }
        if (m_data.GetMenPaiWeaponList(cur) != -1)
        {
            m_suitItemsDict.Add(m_data.GetMenPaiWeaponList(cur), 6);
        }

        List<int> keyList = new List<int>(m_suitItemsDict.Keys);
        for (int i = 0; i < keyList.Count; i++)
        {
            // IsUnlock gets both the item id and its slot number.
            if (CollectSuitUILogic.IsUnlock(keyList[i], m_suitItemsDict[keyList[i]]))
            {
                m_unlockItemList.Add(keyList[i]);
            }
        }

        return m_unlockItemList.Count;
    }

    /// <summary>
    /// 检测是否激活红点提示
    /// </summary>
    public void CheckRedPoint()
    {
        bool isActive = false;

        // Only the first record whose BaseID matches is checked; every branch breaks after it.
        for (int i = 0; i < CollectSuitData.Count; i++)
        {
            if (CollectSuitData[i].BaseID == m_data.ID)
            {
                int id;
                // With a negative SuitID, the attribute id comes from BaseID, so BaseID 12 gives
                // 1201. Otherwise it is SuitID + 1, so 1201 gives 1202. The point lights only if
                // that row exists and the unlocked count reaches its Quantity.
                if (CollectSuitData[i].SuitID < 0)
                {
                    id = CollectSuitData[i].BaseID * 100 + 1;
                    FB_TaoZhuangAttr data = FB_TaoZhuangAttrProvider.Instance.GetDataById(id);
                    if (data == null || m_unlockItemList.Count < data.Quantity)
                    {
                        break;
                    }

                    isActive = true;
                    break;
                }

                id = CollectSuitData[i].SuitID + 1;
                FB_TaoZhuangAttr data2 = FB_TaoZhuangAttrProvider.Instance.GetDataById(id);
                if (data2 == null || m_unlockItemList.Count < data2.Quantity)
                {
                    break;
                }

                isActive = true;
                break;
            }
        }

        // Stays off when no record matches this suit.
        m_redPoint.SetActive(isActive);
    }
}
