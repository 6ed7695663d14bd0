/*
 * Shows the contents of a gift item, lets the player pick one entry and a quantity, and sends that
 * choice to the server. Init runs when the Event_InitSelectGiftPanel event carries an item id; the
 * listener is registered from Awake and OnEnable. Init hides both grids, and for BagType 2 picks a
 * grid by how many entries are set, then fills it with a prefab cell for each entry. The chosen
 * entry is not stored in a field: it is whichever cell has its "SelectIcon" child active, which
 * OnClickItem sets and OnClickOpen reads back. The add and subtract buttons and the slider all
 * keep nNowTimes between 1 and nMaxTimes.
 */
using Common;
using Shark;
using Games.GlobeDefine;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

public class SelectGiftPanel : ComponentBase
{

    public UIGrid m_Grid;
    public UIGrid m_Grid_2;
    public GameObject m_ItemRoot;
    public UILabel m_TopName;
    public GameObject m_CommonItem;  //通用礼包物品预设


    /// <summary>
    /// Set by Init and possibly null; OnClickOpen reads its ID for the request, and Init reads its
    /// BagType to size nMaxTimes.
    /// </summary>
    private FB_BagTreasure vCurTab;//当前选择物品的表格数据

    /// <summary>
    /// Digit count passed to UIItemCtrl.ChangeItem for cells of the default item class.
    /// </summary>
    private int m_BitNum;
    //通用礼包选择
    private UICommonTitle m_title;
    /// <summary>
    /// Control of the highlighted default-class cell, or null; OnClickComItem moves the custom
    /// highlight from this control to the one clicked.
    /// </summary>
    private UIItemCtrl m_SelectCtrl;
    private UISlider m_SliderBar;
    private UILabel m_LabSelectNum;
    /// <summary>
    /// Chosen quantity, kept between 1 and nMaxTimes and sent as ItemNum.
    /// </summary>
    private int nNowTimes;
    private int nMaxTimes;

    //使用到第二个格子（一半的配置只有3个 一半的配置有不止3个，所以会用到两个格子）
    private bool bShowGrid2 = false;

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_InitSelectGiftPanel, Init);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_InitSelectGiftPanel, Init);
    }

    public override void Awake()
    {
        base.Awake();
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(4501);//这里传个随便一种类型 获取最大位数 
        InitInspector();
        // Called after InitInspector so every field that Init uses is assigned before the event
        // can arrive.
        OnEnable();
    }

    private void InitInspector()
    {
        // Child indices are fixed by the prefab: objects 0–5 are grid, grid 2, template root,
        // common item, title and slider; labels 0–1 are name and count; buttons 0–2 are open, add
        // and subtract.
        AttributeList attributeList = GetAttrList();
        var gameObjectList = attributeList.m_lstGameObj;
        m_Grid = gameObjectList[0].GetComponent<UIGrid>();
        m_Grid_2 = gameObjectList[1].GetComponent<UIGrid>();
        m_ItemRoot = gameObjectList[2];
        m_CommonItem = gameObjectList[3];

        m_title = this.CheckAndAddComp<UICommonTitle>(gameObjectList[4]);
        m_title.Init(UIName.SelectGiftPanel, true, false, MONEYTYPE.MONEYTYPE_COIN,
          MONEYTYPE.MONEYTYPE_CRYSTAL, MONEYTYPE.MONEYTYPE_VIT);
        m_TopName = attributeList.m_lstLabel[0];

        //通用礼包组件
        m_SliderBar = gameObjectList[5].GetComponent<UISlider>();
        m_LabSelectNum = attributeList.m_lstLabel[1];
        var buttonList = attributeList.m_lstUIButton;
        buttonList[0].onClick.Add(new EventDelegate(OnClickOpen));
        buttonList[1].onClick.Add(new EventDelegate(OnBtnAdd));
        buttonList[2].onClick.Add(new EventDelegate(OnBtnSub));
        m_SliderBar.onChange.Add(new EventDelegate(OnBtnSlider));
    }

    public void Init(int nItemId)
    {
        // Returns with no change when the item has no common row, so grids and slider keep their
        // earlier state.
        FB_CommonItem item = FB_CommonItemProvider.Instance.GetDataById(nItemId);
        if (item == null)
        {
            return;
        }
        m_TopName.text = item.Name;

        FB_BagTreasure vTab = FB_BagTreasureProvider.Instance.GetDataById(nItemId);
        vCurTab = vTab;

        //死方法添加：打开的UI先全部关闭，然后再根据其中的BagType打开对应的UIGrid
        m_Grid_2.gameObject.SetActive(false);
        m_Grid.gameObject.SetActive(false);

        if (vTab != null)
        {
            if (vTab.BagType == 2)
            {
                //判断当总共物品是否有4个
                int nItemNum = 0;
                // Counts only ids above zero; for the list {101, 0, 102, 103, 104} the count is 4,
                // which is more than 3, so the second grid is used.
                for (int i = 0; i < vTab.ItemListLength; i++)
                {
                    if (vTab.GetItemList(i) > 0)
                    {
                        nItemNum++;
                    }
                }

                //如果分布长度大于3个 那么就开启南个UIGrid 切换节点
                if (nItemNum > 3)
                {
                    bShowGrid2 = true;
                }
                else
                {
                    bShowGrid2 = false;
                }

                InitItem(vTab);
            }

        }

        // For BagType 2 the upper bound is how many of this item the backpack holds; for example,
        // holding 5 lets the player open 1 to 5 at once. Otherwise the bound is 1.
        nMaxTimes = (vCurTab != null && vCurTab.BagType == 2)
                ? GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nItemId)
                : 1;
        nNowTimes = 1;
        UpdateSlierLabel();
        // One slider step per allowed count; with 5 the steps are at 0, 0.25, 0.5, 0.75 and 1.
        m_SliderBar.numberOfSteps = nMaxTimes;
    }

    private void InitItem(FB_BagTreasure vTab)
    {
        // Relies on Init having set bShowGrid2 before this call.
        UIGrid target = bShowGrid2 ? m_Grid_2 : m_Grid;
        target.gameObject.SetActive(true);

        Transform itemTypeRoot = m_ItemRoot.transform;
        for (int i = 0; i < vTab.ItemListLength; ++i)
        {
            int nItemId = vTab.GetItemList(i);
            if (nItemId <= 0)
                continue;

            // The item class picks a template child of m_ItemRoot: 1 for God, 2 for Rune, 3 for
            // Jievi, 4 for OmniStone and 0 for every other class.
            EItemClass itemType = Games.Item.ItemTool.GetItemClass(nItemId);

            GameObject targetItem = null;
            //根据不同类型 选取不同的预设
            switch (itemType)
            {
                case EItemClass.EItemClass_God: //神兽
                    targetItem = itemTypeRoot.GetChild(1).gameObject;
                    break;
                case EItemClass.EItemClass_Rune: //本源
                    targetItem = itemTypeRoot.GetChild(2).gameObject;
                    break;
                case EItemClass.EItemClass_Jievi:    //结缘
                    targetItem = itemTypeRoot.GetChild(3).gameObject;
                    break;
                //获得古神
                case EItemClass.EItemCLass_OmniStone:
                    targetItem = m_ItemRoot.transform.GetChild(4).gameObject;
                    break;
                default:
                    targetItem = itemTypeRoot.GetChild(0).gameObject;
                    break;
            }

            // Clones the template under the chosen grid and activates the clone.
            GameObject itemObj = NGUITools.AddChild(target.gameObject, targetItem, false);
            itemObj.SetActive(true);
            switch (itemType)
            {
                case EItemClass.EItemClass_God:
                    // Each cell is named after its item id, because OnClickItem finds the icon by
                    // the path name + "/SelectIcon"; two equal ids in one grid would resolve to
                    // the first match.
                    itemObj.name = nItemId.ToString();
                    ShenShouItemCtrl godCtrl = this.CheckAndAddComp<ShenShouItemCtrl>(itemObj);
                    godCtrl.SetItem(nItemId);
                    //覆盖默认点击回调
                    godCtrl.SetBtnOnClickSelect(OnShenShouBtnClick);
                    break;
                case EItemClass.EItemClass_Rune:
                    itemObj.name = nItemId.ToString();
                    BenYuanItemCtrl sourceCtrl = this.CheckAndAddComp<BenYuanItemCtrl>(itemObj);
                    sourceCtrl.ChangeItem(nItemId);
                    sourceCtrl.SetButtonOnBtnOnClic();//在点击时把itemId存起来
                    break;
                case EItemClass.EItemClass_Jievi:
                    itemObj.name = nItemId.ToString();
                    JieYuanItemCtrl relationCtrl = this.CheckAndAddComp<JieYuanItemCtrl>(itemObj);
                    relationCtrl.ChangeItem(nItemId, true, false);
                    break;
                case EItemClass.EItemCLass_OmniStone://获得古神
                    {
                        itemObj.name = nItemId.ToString();
                        GuShenItemCtrl guShenCtrl = this.CheckAndAddComp<GuShenItemCtrl>(itemObj);
                        guShenCtrl.SetBtnOnClickSelect(OnGuShenBtnClick);
                        guShenCtrl.ChangeItem(nItemId);
                        guShenCtrl.IsShowBtn(false);
                        break;
                    }
                default:
                    {
                        itemObj.name = nItemId.ToString();
                        // The count comes from the same list index as the id.
                        Games.Item.CItem item = new Games.Item.CItem();
                        item.ItemId = vTab.GetItemList(i);
                        item.ItemCount = vTab.GetItemNumList(i);
                        UIItemCtrl ctrl = this.CheckAndAddComp<UIItemCtrl>(itemObj);
                        ctrl.ChangeItem(item, m_BitNum);
                        ctrl.ClearButtonClick();
                        // Preselects only when list entry 0 is a default-class item; otherwise no
                        // cell gets the custom highlight here.
                        if (i == 0)
                        {
                            ctrl.SetCustomSelect(true);
                            m_SelectCtrl = ctrl;
                        }
                        // Assigning onClick, rather than adding to it, makes OnClickComItem the
                        // only click handler for the cell.
                        UIEventListener.Get(ctrl.gameObject).onClick = this.OnClickComItem;
                        break;
                    }
            }
        }

        //把第一个神兽 抽奖物品点击
        if (vTab.ItemListLength > 0 && Games.Item.ItemTool.GetItemClass(vTab.GetItemList(0)) == EItemClass.EItemClass_God)
        {
            if (bShowGrid2)
            {
                OnClickItem(m_Grid_2.GetChild(0).gameObject);
            }
            else
            {
                OnClickItem(m_Grid.GetChild(0).gameObject);
            }
        }

    }

    public void OnClickClose()
    {
        UIManager.CloseUI(UIName.SelectGiftPanel);
    }

    public void OnClickComItem(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        // Sets the SelectIcon that OnClickOpen reads and clears the pool's GuShenItemCtrl before
        // the custom highlight is moved.
        OnClickItem(go);
        GameManager.gameManager.PlayerDataPool.GuShenItemCtrl = null;
        UIItemCtrl ctrl = this.CheckAndAddComp<UIItemCtrl>(go);
        if (ctrl == null)
        {
            return;
        }
        if (m_SelectCtrl != ctrl)
        {
            if (m_SelectCtrl != null)
            {
                m_SelectCtrl.SetCustomSelect(false);
            }
            m_SelectCtrl = ctrl;
            m_SelectCtrl.SetCustomSelect(true);
        }

        m_SelectCtrl.BtnOnClickNoneBtnAndNoneGetPath();
    }

    //神兽额外点击
    private void OnShenShouBtnClick(GameObject go)
    {
        OnClickItem(go);
        ShenShouItemCtrl ctrl = this.CheckAndAddComp<ShenShouItemCtrl>(go);
        ctrl.NoSMDBtnOnClick(go);
    }

    private void OnGuShenBtnClick(GameObject go)
    {
        // With this field cleared, the next default-item click skips turning off the earlier
        // control's custom highlight.
        m_SelectCtrl = null;
        OnClickItem(go);
        GuShenItemCtrl ctrl = this.CheckAndAddComp<GuShenItemCtrl>(go);
        ctrl.OnBtnOnClick();
    }

    /// <summary>
    /// Turns every SelectIcon off and then turns on the clicked cell's, leaving one active icon.
    /// Every cell must have a "SelectIcon" child.
    /// </summary>
    public void OnClickItem(GameObject go)
    {
        if (bShowGrid2)
        {
            for (int i = 0; i < m_Grid_2.GetChildList().Count; i++)
            {
                Transform selectIconVec = m_Grid_2.GetChildList()[i].transform.Find("SelectIcon");
                selectIconVec.gameObject.SetActive(false);
            }

            Transform selectIcon = m_Grid_2.transform.Find(go.name + "/SelectIcon");
            selectIcon.gameObject.SetActive(true);
        }
        else
        {
            for (int i = 0; i < m_Grid.GetChildList().Count; i++)
            {
                Transform selectIconVec = m_Grid.GetChildList()[i].transform.Find("SelectIcon");
                selectIconVec.gameObject.SetActive(false);
            }

            Transform selectIcon = m_Grid.transform.Find(go.name + "/SelectIcon");
            selectIcon.gameObject.SetActive(true);
        }
    }

    public void OnClickOpen()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        CG_BagTreasure_Ask msg = new CG_BagTreasure_Ask();
        msg.ItemId = vCurTab.ID;

        // Param is the GetChildList index of the first active SelectIcon in the shown grid; for
        // example, with the third cell selected, Param is 2.
        if (bShowGrid2)
        {
            for (int i = 0; i < m_Grid_2.GetChildList().Count; i++)
            {
                Transform selectIcon = m_Grid_2.GetChildList()[i].transform.Find("SelectIcon");
                if (selectIcon.gameObject.activeSelf)
                {
                    msg.Param = i;
                    break;
                }
            }
        }
        else
        {
            for (int i = 0; i < m_Grid.GetChildList().Count; i++)
            {
                Transform selectIcon = m_Grid.GetChildList()[i].transform.Find("SelectIcon");
                if (selectIcon.gameObject.activeSelf)
                {
                    msg.Param = i;
                    break;
                }
            }
        }

        // The panel closes right after sending, whatever the server replies.
        msg.ItemNum = nNowTimes;
        NetworkSystem.Instance.SendMessage(msg);

        OnClickClose();
    }

    private void OnBtnAdd()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // Stays at nMaxTimes and shows tip 130002 instead of going past it.
        if (nNowTimes < nMaxTimes)
        {
            ++nNowTimes;
            UpdateSlierLabel();
        }
        else
        {
            MessageTipManager.ShowTips(130002);
        }
    }

    private void OnBtnSub()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // Stays at 1 and shows tip 130001 instead of going below it.
        if (nNowTimes > 1)
        {
            --nNowTimes;
            UpdateSlierLabel();
        }
        else
        {
            MessageTipManager.ShowTips(130001);
        }
    }

    private void OnBtnSlider()
    {
        if (m_SliderBar != null)
        {
            // With a bound of 1 the slider is held at the end; with 2 it snaps to 0 below 0.5 and
            // to 1 from 0.5 up.
            if (nMaxTimes == 1)
            {
                m_SliderBar.value = 1;
            }
            else if (nMaxTimes == 2)
            {
                if (m_SliderBar.value >= 0.5f && m_SliderBar.value != 1)
                {
                    m_SliderBar.value = 1;
                }
                if (m_SliderBar.value < 0.5f && m_SliderBar.value != 0)
                {
                    m_SliderBar.value = 0;
                }
            }
            // Maps the slider value to a count: with nMaxTimes 5 and value 0.6, RoundToInt(2.4) is
            // 2, giving 3. The result is then clamped to 1..nMaxTimes.
            int times = Mathf.RoundToInt((m_SliderBar.value * (nMaxTimes - 1))) + 1;
            if (times < 1)
            {
                times = 1;
            }
            if (times > nMaxTimes)
            {
                times = nMaxTimes;
            }
            nNowTimes = times;
            m_LabSelectNum.text = nNowTimes.ToString();
        }
    }

    private void UpdateSlierLabel()
    {
        if (nMaxTimes == 1)
        {
            m_SliderBar.value = 1;
        }
        else
        {
            // Inverse of the slider mapping: 3 of 5 gives (3 − 1) / 4 = 0.5. When nMaxTimes is 1
            // the bound is handled on its own to avoid dividing by zero.
            m_SliderBar.value = (nNowTimes - 1) / (float)(nMaxTimes - 1);
        }

        m_LabSelectNum.text = nNowTimes.ToString();

    }
}
