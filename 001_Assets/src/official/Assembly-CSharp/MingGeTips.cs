/*
 * Drives the tip panel for one MingGe slot and a summary view of every MingGe slot opened so far.
 * Init runs on Event_InitMingGeTips. It chooses the unlocked layout or the cost layout from the
 * slot's bit in the MingGe mission data, fills attributes and the required item from
 * FB_MingGeBase, and shows the glow when the item count is met. SetAllAttr runs on
 * Event_InitMingGeAllAttrTips and sums the attribute values of all opened slots. OnClickOpen sends
 * CG_OpenMingGe_Ask when the items are in hand. Otherwise it offers to cover the shortfall with
 * money, which ContinueCompound checks again before sending.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class MingGeTips : ComponentBase {
    private GameObject m_AttrList = null; // 属性列表
    private Transform m_AttrListTr = null; //属性列表Transform
    private GameObject m_Btn = null; // 开启按钮

    private UILabel m_NeedItem = null; // 需要道具

    private GameObject m_NeedInfo = null; // 要消耗的列表
    private UILabel m_NameLabel = null;
    private GameObject m_MyPanel = null;
    private GameObject m_MyPanel2 = null;
    private int nId = 0;
    private UIItemCtrl vItemCtrl = null;

    private const string Red = "[FF0A0AFF]";

    private const string Green = "[00C200FF]";
    private const int nMustItemId = 105101009; // 魂晶id

    private FB_MingGeBase vCurTab = null;
    private GameObject m_BtnEffectPrs; //发光特效容器
    private int m_BitNum = 0; // 显示图标需要的数值
    private int m_TimeId = -1;
    private bool isShowEffect = false;
    public override void Awake() {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.EIST_Model);
        m_AttrList = transform.Find("Scene/AttrInfo/AttrList").gameObject;
        m_AttrListTr = m_AttrList.transform;
        m_Btn = transform.Find("Scene/Btn").gameObject;
        m_NeedInfo = transform.Find("Scene/NeedInfo").gameObject;
        m_MyPanel = transform.Find("Scene").gameObject;
        m_MyPanel2 = transform.Find("Scene/Bg (1)").gameObject;

        AttributeList attrList = GetAttrList();
        m_NeedItem = attrList.m_lstLabel[0];
        m_NameLabel = attrList.m_lstLabel[1];

        vItemCtrl = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[0]);
        m_BtnEffectPrs = attrList.m_lstGameObj[1];
        NGUITools.AddChild(m_BtnEffectPrs, attrList.m_lstGameObj[2]);
        m_BtnEffectPrs.SetActive(false);

        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickOpen));
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickClose));

        OnEnable();
    }

    public override void OnEnable() {
        // Both handlers are registered on enable and removed on disable, so the panel only reacts
        // while it is active.
        CEventManager.Instance.RegisterEvent<int, Vector3>(EEventType.Event_InitMingGeTips, Init);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_InitMingGeAllAttrTips,SetAllAttr);
    }

    public override void OnDisable() {
        CEventManager.Instance.UnRegisterEvent<int, Vector3>(EEventType.Event_InitMingGeTips, Init);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_InitMingGeAllAttrTips, SetAllAttr);
    }

    private void Init(int nMingGeId, Vector3 Pos) {
        nId = nMingGeId;
        // As in the other tip panels, slot n is stored in bit n-1 of the mission data, and a set
        // bit means the slot is already open.
        if (BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.MissionDataId_MingGeType)
            , (int)nId - 1)) {
            m_MyPanel.transform.localPosition = new Vector3(-25, -17);
            m_MyPanel2.SetActive(true);
            m_Btn.SetActive(false);
            m_NeedInfo.SetActive(false);
        }
        else {
            m_MyPanel2.SetActive(false);
            m_Btn.SetActive(true);
            m_NeedInfo.SetActive(true);
        }

        Shark.FB_MingGeBase curTab = Shark.FB_MingGeBaseProvider.Instance.GetDataById(nId);
        vCurTab = curTab;
        // vCurTab is already assigned when this check fails, so it can be null afterwards. Closing
        // the UI here stops the rest of Init from using the missing row.
        if (curTab == null) {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateChangeJob5RedPoint);
            UIManager.CloseUI(UIInfo.MingGeTips); //关闭防止报错
            return;
        }

        for (int i = 0; i < curTab.AttrIdListLength; i++) {
            string txt = UIManager.GetAttrValueTxt(curTab.GetAttrValueList(i), (EPropertyType)curTab.GetAttrIdList(i), 0);
            string name = StrDictionary.GetClientDictionaryString(curTab.GetAttrIdList(i));
            Transform tran = m_AttrListTr.GetChild(i);
            tran.Find("Name").GetComponent<UILabel>().text = name;
            tran.Find("Value").GetComponent<UILabel>().text = txt;
        }

        // Only the item count decides the glow here. Money and experience play no part.
        bool m_bItemStatus = false; //210B 需要该位置魂晶开启的状态，用以显示按钮发光状态
        int nCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(curTab.NeedItemId);
        if (nCount >= curTab.NeedItemCount) {
            m_bItemStatus = true;
        }
        isShowEffect = m_bItemStatus; //成就地址是否需要特效
        // The glow is applied at once instead of through a timer. Because SetEffectPrs only
        // activates the container, the glow stays on after a later Init that finds too few items.
        SetEffectPrs();

        m_NameLabel.text = curTab.Name;
        Games.Item.CItem NeedItem1 = new Games.Item.CItem();
        NeedItem1.ItemId = curTab.NeedItemId;
        NeedItem1.ItemShowGetPath = true;
        NeedItem1.ItemCount = nCount;
        vItemCtrl.SetNeedCount(curTab.NeedItemCount);
        vItemCtrl.ChangeItem(NeedItem1, m_BitNum);
        vItemCtrl.SetBtnOnClickNoneBtn();
        vItemCtrl.m_ShowGetPath = true;
    }

    public void OnClickOpen() {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        // Id 1 has no prerequisite. Any other id needs the previous slot's bit, nId-2, to be set.
        if (nId == 1 || BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.MissionDataId_MingGeType)
            , nId - 2)) { //如果传入的为1 或者找到已开启的成就位置为nId-1,则检测当前成就消耗
            int nCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vCurTab.NeedItemId);
            if (nCount >= vCurTab.NeedItemCount) {
                Shark.CG_OpenMingGe_Ask vAsk = new Shark.CG_OpenMingGe_Ask();
                vAsk.Type = 1;
                Shark.NetworkSystem.Instance.SendMessage(vAsk);
                OnClickClose();
            }
            else {
                // When the row for the required item is missing, tip 98209 is shown and no
                // confirmation box opens.
                FB_CommonItem costItem = FB_CommonItemProvider.Instance.GetDataById(vCurTab.NeedItemId);

                if(costItem != null)//需要道具是否存在
                {
                    ///道具钱币是否足够
                    long temMoney = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(vCurTab.NeedMoneyType);
                    // Money is asked only for the missing items. For example, NeedItemCount 5, 2
                    // items held and NeedMoneyCount 100 show 300 of NeedMoneyType. temMoney is
                    // read but not compared at this point.
                    int itemCount = vCurTab.NeedItemCount - nCount;
                    MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1578, costItem.Name, itemCount* vCurTab.NeedMoneyCount,Utils.GetMoneyName((MONEYTYPE)vCurTab.NeedMoneyType)), string.Empty, () => { ContinueCompound(); }, () => { CancleCompound(); }, NGUIText.Alignment.Center);
                    // The tip closes right away, while the confirmation box stays open.
                    // ContinueCompound later reads vCurTab, which still holds this slot's row.
                    OnClickClose();
                }
                else
                {
                    MessageTipManager.ShowTips(98209);
                }
             
            }
        }
        else {
            // This stops at the first clear bit, meaning the first slot not yet opened. Bit index
            // k is then looked up as table id k+1.
            int nMaxMingGeType = 0;
            for (; nMaxMingGeType < (int)EMingGeType.MingGeType_MaxCount; ++nMaxMingGeType) {
                if (!BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.MissionDataId_MingGeType)
                    , nMaxMingGeType)) {
                    break;
                }
            }

            Shark.FB_MingGeBase curTab = Shark.FB_MingGeBaseProvider.Instance.GetDataById(nMaxMingGeType + 1);
            if (curTab == null) {
                return;
            }
            MessageTipManager.ShowTips(98207, curTab.Name);
        }
    }

    //魂晶钱币不充足二次确认弹框继续
    private void ContinueCompound()
    {
        // Counts are read again at confirm time because the backpack or money may have changed
        // while the box was open. costItem is fetched but not used here.
        FB_CommonItem costItem = FB_CommonItemProvider.Instance.GetDataById(vCurTab.NeedItemId);
        long temMoney = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(vCurTab.NeedMoneyType);
        ///需求消耗数量-道具现有数量
        int nCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vCurTab.NeedItemId);
            int itemCount = vCurTab.NeedItemCount - nCount;
            // The same product as in the prompt is used. If temMoney is below (NeedItemCount -
            // held count) * NeedMoneyCount, the money exchange UI opens and no request is sent.
            if (temMoney < itemCount* vCurTab.NeedMoneyCount )
        {
            UIManager.ShowUI(UIInfo.ChangeMoneyTips);
        }
        else {
            Shark.CG_OpenMingGe_Ask vAsk = new Shark.CG_OpenMingGe_Ask();
            vAsk.Type = 1;
            Shark.NetworkSystem.Instance.SendMessage(vAsk);
            OnClickClose();
        }

    }
    //魂晶钱币不充足卡顿二次确认弹框取消,
    private void CancleCompound()
    {
    }


    private void SrueOpen(System.Object param) {
        Shark.CG_OpenMingGe_Ask vAsk = new Shark.CG_OpenMingGe_Ask(); //转职发送数据
        vAsk.Type = 1;
        Shark.NetworkSystem.Instance.SendMessage(vAsk);
        OnClickClose();
    }

    public void OnClickClose() {
        // This fires the Job4 red-point refresh event, as HunGeTips does, while Init's error path
        // fires Job5.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateChangeJob4RedPoint);
        CEventManager.Instance.FireEvent<int>(EEventType.Event_CloseSelectMingGe, nId); //通知选择体质界面关闭闪动框，选中魂格界面打开闪动框


        UIManager.CloseUI(UIInfo.MingGeTips); //关闭防止报错
    }
    private void SetEffectPrs()
    {
        if (isShowEffect)
        {
            m_BtnEffectPrs.SetActive(true);
        }

    }
    /// <summary>
    /// nId only decides the layout and which row supplies the attribute ids and names. The values
    /// shown are totals over all opened slots.
    /// </summary>
    private void SetAllAttr(int nId)
    {
        int nMingGeData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.MissionDataId_MingGeType);
        //未开通显示开始按钮消耗隐藏
        if (BitOperator.GetBitFlag(nMingGeData, nId- 1))
        {
            m_MyPanel.transform.localPosition = new Vector3(-25, -17);
            m_MyPanel2.SetActive(true);
            m_Btn.SetActive(false);
            m_NeedInfo.SetActive(false);
        }
        else
        {
            m_MyPanel2.SetActive(false);
            m_Btn.SetActive(true);
            m_NeedInfo.SetActive(true);
        }
        Shark.FB_MingGeBase curTab = Shark.FB_MingGeBaseProvider.Instance.GetDataById(nId);
        if (curTab == null)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateChangeJob5RedPoint);
            UIManager.CloseUI(UIInfo.MingGeTips); //关闭防止报错
            return;
        }
        List<FB_MingGeBase> table =  FB_MingGeBaseProvider.Instance.ListData;
        // The summary handles exactly three attributes. Each opened row is expected to provide
        // attribute values at indexes 0 to 2.
        int[] AttrValue = new int[3] { 0, 0, 0 };
        string[] AttrName = new string[3] { "", "", "" };
        string[] AttrValueNew = new string[3] { "", "", "" };//显示的属性值
        // List index i is checked against bit i. Under the n-1 mapping this lines up only if
        // ListData is ordered by id starting at 1. For example, bits 0 and 1 set add the first two
        // rows' values together.
        for (int i = 0; i < table.Count; i++)//记录开启魂格的增加属性值
        {
            if(table[i] != null && BitOperator.GetBitFlag(nMingGeData,i))
            {
                AttrValue[0] += table[i].GetAttrValueList(0);
                AttrValue[1] += table[i].GetAttrValueList(1);
                AttrValue[2] += table[i].GetAttrValueList(2);
            }
        }
        // The totals are formatted with curTab's attribute types, so every row is treated as
        // sharing the same three attribute ids.
        AttrValueNew[0] = UIManager.GetAttrValueTxt(AttrValue[0], (EPropertyType)curTab.GetAttrIdList(0), 0);
        AttrValueNew[1] = UIManager.GetAttrValueTxt(AttrValue[1], (EPropertyType)curTab.GetAttrIdList(1), 0);
        AttrValueNew[2] = UIManager.GetAttrValueTxt(AttrValue[2], (EPropertyType)curTab.GetAttrIdList(2), 0);
        AttrName[0] = StrDictionary.GetClientDictionaryString(curTab.GetAttrIdList(0));
        AttrName[1] = StrDictionary.GetClientDictionaryString(curTab.GetAttrIdList(1));
        AttrName[2] = StrDictionary.GetClientDictionaryString(curTab.GetAttrIdList(2));
        // 初始化当前魂格开启的属性值
        for (int i = 0; i < curTab.AttrIdListLength; i++)
        {
            Transform tran = m_AttrListTr.GetChild(i);
            tran.Find("Name").GetComponent<UILabel>().text = AttrName[i];
            tran.Find("Value").GetComponent<UILabel>().text = AttrValueNew[i];
        }
        // The title is a fixed dictionary string instead of the slot name that Init shows.
        m_NameLabel.text = StrDictionary.GetClientDictionaryString(2030800);
    }
}
