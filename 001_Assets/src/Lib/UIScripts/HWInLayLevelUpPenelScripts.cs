/*
 * Drives the diamond level-up popup. The left side shows the diamond now in a slot with its
 * attribute lines, and the right side shows the table row whose id is one higher, along with the
 * cost and a level-up button. Init records the equipment and slot, then SetDiamondInfo fills both
 * sides. Clicking level-up checks the slot lock and the player's YuanBao, then sends a
 * CG_DiamondLevelUp_Ask. The GC_DiamondLevelUp_Ret reply arrives through the event registered in
 * OnEnable, and UpdateDiamondLevelUp rebuilds the panel with the returned id when the reply
 * matches this equipment point and slot.
 */
using UnityEngine;
using System.Text;
using Shark;

public class DiamondLevelUpPanel : ComponentBase
{
    public UIItemCtrl m_leftItemCtrl;
    public UIGrid m_leftGrid;

    public GameObject m_fullLevelContainer;
    public GameObject m_notFullLevelContainer;

    public UIItemCtrl m_rightItemCtrl;
    public UIGrid m_rightGrid;

    public UISprite m_goldIcon;
    public UILabel m_goldNumLabel;
    public GameObject m_moneyContainer;

    public GameObject m_levelUpBtn;

    /// <summary>
    /// Table rows for the current level (left) and the next level (right). m_rightDiamondBase is
    /// null once the current diamond is at max level, and LevelUpBtnOnClick then ignores clicks.
    /// </summary>
    private Shark.FB_DiamondBase m_leftDiamondBase;
    private Shark.FB_DiamondBase m_rightDiamondBase;

    public Games.Item.CItem m_equipInfo;
    public int SlotIndex
    {
        get;
        set;
    }
    public int DiamondId
    {
        get;
        set;
    }
    public override void Awake()
    {
        this.SetAttributes();
        OnEnable();
    }

    private void SetAttributes()
    {
        // Widgets are bound by fixed index into the prefab's attribute list, so reordering that
        // list breaks the binding. Index 10 is used only to hook up the close button.
        AttributeList attributeList = GetAttrList();

        m_leftItemCtrl = this.CheckAndAddComp<UIItemCtrl>(attributeList.m_lstGameObj[0]);
        m_leftGrid = attributeList.m_lstGameObj[1].GetComponent<UIGrid>();

        m_fullLevelContainer = attributeList.m_lstGameObj[2];
        m_notFullLevelContainer = attributeList.m_lstGameObj[3];

        m_rightItemCtrl = this.CheckAndAddComp<UIItemCtrl>(attributeList.m_lstGameObj[4]);
        m_rightGrid = attributeList.m_lstGameObj[5].GetComponent<UIGrid>();

        m_goldIcon = attributeList.m_lstGameObj[6].GetComponent<UISprite>();
        m_goldNumLabel = attributeList.m_lstGameObj[7].GetComponent<UILabel>();
        m_moneyContainer = attributeList.m_lstGameObj[8];

        m_levelUpBtn = attributeList.m_lstGameObj[9];

        attributeList.m_lstGameObj[10].GetComponent<UIButton>().onClick.Add(new EventDelegate(this.CloseBtnOnClick));
        m_levelUpBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(this.LevelUpBtnOnClick));

    }
    /// <summary>
    /// nEquipPoint is not stored. The equipment point for the request and for matching replies is
    /// recomputed from vEquip with AdjustEquipPoint.
    /// </summary>
    public void Init(Games.Item.CItem vEquip, int nEquipPoint, int nSlotIndex, int nCurDiamondId)
    {
        m_equipInfo = vEquip;
        SlotIndex = nSlotIndex;

        SetDiamondInfo(nCurDiamondId);
    }
    private void SetDiamondInfo(int nCurDiamondId)
    {
        // DiamondId is set before the table lookup, so even an id with no row is what the next
        // level-up request will send.
        DiamondId = nCurDiamondId;

        Shark.FB_DiamondBase diamondInfo = FB_DiamondBaseProvider.Instance.GetDataById(nCurDiamondId);
        if (diamondInfo == null)
        {
            return;
        }
        m_leftDiamondBase = diamondInfo;
        // A fresh CItem carrying only the id is what the item control is given to display the
        // diamond.
        Games.Item.CItem useItem = new Games.Item.CItem();
        useItem.ItemId = nCurDiamondId;
        m_leftItemCtrl.ChangeItem(useItem);
        m_leftItemCtrl.SetShowGetWay(false);
        InitGridProperty(m_leftGrid, diamondInfo, false);

        // At max level the cost, the button and the next-level side are hidden and
        // m_rightDiamondBase is cleared, so the button can no longer send a request.
        if (InlayData.IsDiamondMaxLevel(diamondInfo))
        {
            m_fullLevelContainer.SetActive(true);
            m_notFullLevelContainer.SetActive(false);
            m_moneyContainer.SetActive(false);
            m_levelUpBtn.SetActive(false);
            m_rightDiamondBase = null;
            return;
        }
        else
        {
            m_fullLevelContainer.SetActive(false);
            m_notFullLevelContainer.SetActive(true);
            m_levelUpBtn.SetActive(true);
            m_moneyContainer.SetActive(true);
            // The cost shown and checked is the current level's MoneyConsume, not the next
            // level's.
            m_goldNumLabel.text = m_leftDiamondBase.MoneyConsume.ToString();


            // The next level is taken to be the row with id + 1, e.g. 20105 leads to 20106. If
            // that row is missing, the right grid, the right item and m_rightDiamondBase are left
            // as they were.
            diamondInfo = FB_DiamondBaseProvider.Instance.GetDataById(nCurDiamondId + 1);
            if (diamondInfo == null)
            {
                return;
            }
            m_rightDiamondBase = diamondInfo;
            InitGridProperty(m_rightGrid, diamondInfo, true);

            // The cost label is coloured by whether the YuanBao balance covers the cost.
            // LevelUpBtnOnClick repeats this check before sending.
            UIManager.SetLabelColorByEnough(m_goldNumLabel, (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() >= m_leftDiamondBase.MoneyConsume));
            useItem = new Games.Item.CItem();
            useItem.ItemId = nCurDiamondId + 1;
            m_rightItemCtrl.ChangeItem(useItem);
            m_rightItemCtrl.SetShowGetWay(false);
            return;
        }
    }
    private void InitGridProperty(UIGrid vGrid, Shark.FB_DiamondBase vDiamondBase, bool bIsRight)
    {
        // Every row is hidden first so rows left from a previously shown diamond do not stay
        // visible.
        int nCount = vGrid.transform.childCount;
        for (int i = 0; i < nCount; ++i)
        {
            vGrid.transform.GetChild(i).gameObject.SetActive(false);
        }

        bool bIsRed = false;
        Shark.FB_DiamondBase leftDiamondBase = null;
        // For the right grid, the previous row (id - 1) is the reference for marking attributes
        // the next level adds.
        if (bIsRight)
        {
            leftDiamondBase = FB_DiamondBaseProvider.Instance.GetDataById(vDiamondBase.Id - 1);
        }

        for (int i = 0; i < vDiamondBase.AttributeIDListLength; ++i)
        {
            // Entries of -1 are skipped, and grid row i always matches attribute index i, so a -1
            // entry leaves its row hidden.
            if (vDiamondBase.GetAttributeIDList(i) != -1)
            {
                if (bIsRight)
                {
                    // On the right grid, an attribute id absent from the previous level gets
                    // bIsRed = true. For example, next-level ids [1, 2, 7] against previous [1, 2]
                    // flag only 7. The left grid always passes false.
                    bIsRed = !IsExistInLeftGrid(vDiamondBase.GetAttributeIDList(i), leftDiamondBase);
                }
                GameManager.gameManager.PlayerDataPool.InlayData.InitOnePropertyLine(vGrid.GetChild(i), vDiamondBase.GetAttributeIDList(i), vDiamondBase.GetAttributeValueList(i), bIsRed);
            }
        }
    }
    /// <summary>
    /// Linear search for an attribute id among the non -1 entries of the given row.
    /// </summary>
    private bool IsExistInLeftGrid(int nRightPropertyId, Shark.FB_DiamondBase vLeftDiamondBase)
    {
        for (int i = 0; i < vLeftDiamondBase.AttributeIDListLength; ++i)
        {
            if (vLeftDiamondBase.GetAttributeIDList(i) != -1 && nRightPropertyId == vLeftDiamondBase.GetAttributeIDList(i))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// The panel is deactivated only when the shared close animation calls OnCloseFinished.
    /// </summary>
    public void CloseBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIAnimationUtil.CommonCloseUI(gameObject, new EventDelegate.Callback(OnCloseFinished));

    }
    private void OnCloseFinished()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Checks run in order. With no next level nothing happens, a locked slot shows one tip, and
    /// too little YuanBao shows another. Only when all pass is the request sent. The panel itself
    /// is refreshed later, from the server reply.
    /// </summary>
    public void LevelUpBtnOnClick()
    {
        if (m_rightDiamondBase == null)
        {
            return;
        }

        if (!InlayData.IsSlotUnLock(m_equipInfo, m_equipInfo.GetEquipAttrTab.Component, SlotIndex))
        {
            MessageTipManager.ShowTips(1611);
            return;
        }
        if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() < m_leftDiamondBase.MoneyConsume)
        {
            MessageTipManager.ShowTips(3103);
            return;
        }
        Shark.CG_DiamondLevelUp_Ask vMsg = new Shark.CG_DiamondLevelUp_Ask();
        vMsg.curDiamondId = DiamondId;
        vMsg.equipPoint = GameManager.gameManager.PlayerDataPool.InlayData.AdjustEquipPoint(m_equipInfo);
        vMsg.slotIndex = SlotIndex;

        Shark.NetworkSystem.Instance.SendMessage(vMsg);
    }

    /// <summary>
    /// Replies are matched on both the equipment point (recomputed from m_equipInfo) and the slot
    /// index, and any other reply is ignored. On a match the panel is rebuilt from the returned id
    /// and an upgrade effect is attached to the right item control.
    /// </summary>
    private void UpdateDiamondLevelUp(Shark.GC_DiamondLevelUp_Ret vMsg)
    {
        if (vMsg.equipPoint == GameManager.gameManager.PlayerDataPool.InlayData.AdjustEquipPoint(m_equipInfo) && vMsg.slotIndex == SlotIndex)
        {
            SetDiamondInfo(vMsg.curDiamondId);

            string effName = "BG_UI_baoshi_fang_sao_up";
            StringBuilder path = new StringBuilder();
            path.Append("UIEffect/").Append(effName);

            EffectManager.Instance.CreateEffect(path.ToString(), m_rightItemCtrl.gameObject, 0, effName, 2000);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22037);
        }
    }
    void SetMoney()
    {
    }


    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<Shark.GC_DiamondLevelUp_Ret>(EEventType.Event_DiamondLevelUp, UpdateDiamondLevelUp);
    }

    /// <summary>
    /// Removes the handler that OnEnable added. OnDestroy calls this as well.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<Shark.GC_DiamondLevelUp_Ret>(EEventType.Event_DiamondLevelUp, UpdateDiamondLevelUp);
    }
    public override void OnDestroy()
    {
        OnDisable();
    }
}
