/*
 * Builds a reward preview once. Init finds the FB_SYHQiYuanBaoGe record whose Param matches the
 * server's QiYuanBaoGeFreshType. It shows entries 0 to 5 as big rewards and every entry from index
 * 6 on in a scrolled table. After the first Init, m_Init makes later calls return at once, so the
 * preview keeps its first contents. The close button only hides the root.
 */
using Shark;
using UnityEngine;
using UnityEngine.EventSystems;
using Games.Item;

public class RewardPreviewPanel : ComponentBase
{
    GameObject ItemCtrlPrefab;

    UIItemCtrl m_BigRewardItem1;
    UIItemCtrl m_BigRewardItem2;

    UIGrid m_Table;

    UIScrollView m_ScrollView;

    GameObject itemRoot01;

    bool m_Init;

    /// <summary>
    /// Binds the button and the fields from the prefab's attribute list slots. The two big controls
    /// get a UIItemCtrl if they lack one.
    /// </summary>
    void InitInspector()
    {
        AttributeList attriList = GetAttrList();
        attriList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));

        ItemCtrlPrefab = attriList.m_lstGameObj[0];
        m_BigRewardItem1 = this.CheckAndAddComp<UIItemCtrl>(attriList.m_lstGameObj[1], true, null);
        m_BigRewardItem2 = this.CheckAndAddComp<UIItemCtrl>(attriList.m_lstGameObj[2], true, null);
        m_Table = attriList.m_lstGameObj[3].GetComponent<UIGrid>();
        m_ScrollView = attriList.m_lstGameObj[4].GetComponent<UIScrollView>();
        m_bigRewardGrid = attriList.m_lstGameObj[5].GetComponent<UIGrid>();
    }

    public override void Awake()
    {
        InitInspector();

        OnEnable();

        Start();

        // Created once under this object. It is the root for table cells taken and hidden through
        // NGUITools.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        OnDisable();
    }

    private void Start()
    {
    }

    public override void OnEnable()
    {
    }

    public override void OnDisable()
    {
    }

    void OnClickClose()
    {
        SetRootObjActive(false);
    }

    UIGrid m_bigRewardGrid;

    public void Init()
    {
        if (m_Init)
        {
            return;
        }

        // 设置固定卡池 
        FB_SYHQiYuanBaoGe item = null;
        // Stops at the first matching record. If none matches, item stays the last record
        // enumerated.
        foreach (var t in FB_SYHQiYuanBaoGeProvider.Instance.GetData())
        {
            var k = t.Key;
            item = t.Value;

            if (item.Param == (int)GameManager.gameManager.ServerCfg.QiYuanBaoGeFreshType)
            {
                break;
            }
        }

        // A positive id in entry 1 chooses the grid of up to six big rewards. Otherwise one big
        // reward shows with a fixed id and entry 0's count, and the second big control is hidden.
        if (item.GetItemIdList(1) > 0)
        {
            int count = 0;
            for (int i = 0; i < 6; ++i)
            {
                // Each entry with an id of 0 or more takes the next grid child, and count tracks
                // that child. For example, ids 5, 7, -1, 9 fill children 0, 1 and 2. So the grid
                // needs at least as many children as such entries.
                if (item.GetItemIdList(i) >= 0)
                {
                    GameObject go = m_bigRewardGrid.transform.GetChild(count).gameObject;
                    if (!go.activeSelf)
                    {
                        go.SetActive(true);
                    }

                    UIItemCtrl ctrl = this.CheckAndAddComp<UIItemCtrl>(go);
                    CItem citem = new CItem();
                    citem.ItemId = item.GetItemIdList(i);
                    citem.ItemCount = item.GetItemNumList(i);
                    ctrl.ChangeItem(citem, Utils.GetBitNumOfItemShowTypeList(17003));
                    ctrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                    ctrl.SetItemQuality();

                    ++count;
                }
            }

            // Hides the grid children no entry used.
            for (int i = count; i < m_bigRewardGrid.transform.childCount; ++i)
            {
                m_bigRewardGrid.transform.GetChild(i).gameObject.SetActive(false);
            }

            m_bigRewardGrid.Reposition();
        }
        else
        {
            CItem citem1 = new CItem();
            citem1.ItemId = 103055001;
            citem1.ItemCount = item.GetItemNumList(0);
            m_BigRewardItem1.ChangeItem(citem1, Utils.GetBitNumOfItemShowTypeList(17003));
            m_BigRewardItem1.SetBtnOnClickNoneBtnAndNoneGetPath();
            m_BigRewardItem1.SetItemQuality();
            // The single big reward is placed at a fixed height of 156.
            m_BigRewardItem1.gameObject.transform.localPosition = new Vector3(0.0f, 156.0f, 0.0f);

            m_BigRewardItem2.SetRootObjActive(false);
        }

        // Start table
        NGUITools.HideChildren(m_Table.gameObject, itemRoot01);
        // Table entries start at index 6. Ids of -1 are skipped, so the table can be shorter than
        // ItemIdListLength minus 6.
        for (int i = 6; i < item.ItemIdListLength; ++i)
        {
            if (item.GetItemIdList(i) != (int)-1)
            {
                GameObject itemObj = NGUITools.GetChild(m_Table.gameObject, itemRoot01, ItemCtrlPrefab);

                UIItemCtrl ctrl = this.CheckAndAddComp<UIItemCtrl>(itemObj);
                CItem citem = new CItem();
                citem.ItemId = item.GetItemIdList(i);
                citem.ItemCount = item.GetItemNumList(i);
                ctrl.ChangeItem(citem, Utils.GetBitNumOfItemShowTypeList(17003));
                ctrl.SetBtnOnClickNoneBtnAndNoneGetPath();

                ctrl.SetItemQuality();
            }
        }

        // The layout comes first and then the scroll position reset, so the view starts at the top
        // of the final list.
        m_Table.Reposition();
        m_ScrollView.ResetPosition();
        // End table

        m_Init = true;
    }
}
