/*
 * A popup that shows which item, and how many of it, raising the overall attribute percentage
 * level costs, and sends the upgrade request when the player confirms. Awake caches the widgets,
 * fills the message and registers for Event_UpdateJLAttrPer. UpdateMsg reads the cost row,
 * compares the backpack count with the required count and stores the answer in bIsEnough.
 * OKBtnOnClick checks that flag before it sends anything.
 */
using UnityEngine;
using Shark;
using Games.GlobeDefine;
using Games.Item;

public class JiLingAllAttrTipLogic : ComponentBase
{
    UILabel m_MsgLabel = null;
    UIButton m_CloseBtn = null;
    UIButton m_OkBtn = null;
    UIItemCtrl m_Item = null;
    UIButton m_CancelBtn = null;
    int m_BitNum;
    private GameObject itemRoot01;
    private bool bIsEnough;

    JiLingData mJiLingData
    {
        get { return GameManager.gameManager.PlayerDataPool.JiLingData; }
    }

    public override void Awake()
    {
        // Computed once here and passed to every ChangeItem call in UpdateMsg.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(15000);
        // IninAttr must run first because UpdateMsg writes to m_Item and m_MsgLabel.
        IninAttr();
        UpdateMsg();
        OnEnable();
    }

    public override void OnEnable()
    {
        // Each time the attribute percentage level changes, the cost and label are recomputed;
        // OnDisable removes this handler.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateJLAttrPer, UpdateMsg);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateJLAttrPer, UpdateMsg);
    }

    void IninAttr()
    {
        var attrList = GetAttrList();
        // The attr list slots are read by position: 0 label, 1 close, 2 OK, 3 item control, 4
        // cancel.
        m_MsgLabel = attrList.m_lstGameObj[0].GetComponent<UILabel>();
        m_CloseBtn = attrList.m_lstGameObj[1].GetComponent<UIButton>();
        m_OkBtn = attrList.m_lstGameObj[2].GetComponent<UIButton>();
        m_Item = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[3], true);
        m_CancelBtn = attrList.m_lstGameObj[4].GetComponent<UIButton>();

        m_CloseBtn.onClick.Add(new EventDelegate(ClosePanel));
        m_OkBtn.onClick.Add(new EventDelegate(OKBtnOnClick));
        m_CancelBtn.onClick.Add(new EventDelegate(CancelBtnOnClick));
    }


    //更新信息
    void UpdateMsg()
    {
        // The cost comes from the next level's row (Attrper + 1). When that row does not exist, as
        // at the top level, the else branch shows the current row's cost instead.
        var nextLevelData = FB_JiLingAttrPercentLevelUpProvider.Instance.GetDataById(mJiLingData.Attrper + 1);
        var currLevelData = FB_JiLingAttrPercentLevelUpProvider.Instance.GetDataById(mJiLingData.Attrper);
        if (nextLevelData != null)
        {
            var nAmount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nextLevelData.CostItemId);
            // The result is kept in bIsEnough so OKBtnOnClick can refuse without checking the
            // backpack again.
            if (nAmount < nextLevelData.CostItemNum)
            {
                bIsEnough = false;
            }
            else
            {
                bIsEnough = true;
            }

            var cItem = new CItem();
            cItem.ItemId = nextLevelData.CostItemId;
            // ItemCount holds the owned amount, while SetNeedCount supplies the required amount,
            // so the control can show both.
            cItem.ItemCount = nAmount;

            m_Item.SetNeedCount(nextLevelData.CostItemNum, true, false);
            m_Item.ChangeItem(cItem, m_BitNum);
            m_Item.SetBtnOnClickNoneBtn();

            var itemData = FB_CommonItemProvider.Instance.GetDataById(nextLevelData.CostItemId);
            if (itemData != null)
            {
                // NextLevelAttrPercent is in ten-thousandths. For example, 1500 / 10000f * 100 =
                // 15 is shown as "15%".
                UIManager.SetLabel(m_MsgLabel, StrDictionary.GetClientDictionaryString(30050017, new object[]
                {
                    nextLevelData.CostItemNum,itemData.Name,((mJiLingData.NextLevelAttrPercent() / 10000f) * 100)+ "%"
                }));
            }
        }
        else
        {
            var nAmount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(currLevelData.CostItemId);
            if (nAmount < currLevelData.CostItemNum)
            {
                bIsEnough = false;
            }
            else
            {
                bIsEnough = true;
            }

            var cItem = new CItem();
            cItem.ItemId = currLevelData.CostItemId;
            cItem.ItemCount = nAmount;

            m_Item.SetNeedCount(currLevelData.CostItemNum, true, false);
            m_Item.ChangeItem(cItem, m_BitNum);
            m_Item.SetBtnOnClickNoneBtn();

            var itemData = FB_CommonItemProvider.Instance.GetDataById(currLevelData.CostItemId);
            if (itemData != null)
            {
                // At the top level the label still shows NextLevelAttrPercent together with the
                // current row's cost.
                UIManager.SetLabel(m_MsgLabel, StrDictionary.GetClientDictionaryString(30050017, new object[]
                {
                currLevelData.CostItemNum,itemData.Name,((mJiLingData.NextLevelAttrPercent() / 10000f) * 100)+ "%"
                }));
            }
        }

    }

    void ClosePanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIManager.CloseUI((int)UIInfo.JiLingAllAttrUpTip);

    }
    /// <summary>
    /// The checks run in order: not enough items first, then max level. Nothing changes locally
    /// here; the panel refreshes only when Event_UpdateJLAttrPer fires.
    /// </summary>
    void OKBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (!bIsEnough)
        {
            MessageTipManager.ShowTips(30050018);
            return;
        }
        if (mJiLingData.IsMax())
        {
            MessageTipManager.ShowTips(30050019);
            return;
        }
        CG_JiLingAttrExtends req = new CG_JiLingAttrExtends();
        NetworkSystem.Instance.SendMessage(req);

    }
    /// <summary>
    /// Closes the same panel as ClosePanel, but plays a different sound.
    /// </summary>
    void CancelBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIManager.CloseUI((int)UIInfo.JiLingAllAttrUpTip);
    }

}
