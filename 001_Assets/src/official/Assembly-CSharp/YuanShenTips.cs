/*
 * Drives the tip panel for one YuanShen slot. Init runs on Event_InitYuanShenTips. It shows the
 * opened layout or the cost layout from the slot's bit in the XiaoZhouTian mission data, fills
 * attributes and a colored item-cost label from FB_WuXingYuanLi, and sets the slot icon. The open
 * button sends CG_ChangeJob7_Ask with the slot id when enough items are held, and otherwise shows
 * a shortage tip. Closing fires the Job7 red-point refresh and the close-select event, then closes
 * the UI.
 */
using Shark;
using UnityEngine;

public class YuanShenTips : ComponentBase {
    public  GameObject m_AttrList = null; //属性列表
    public  Transform m_AttrListTr = null; //属性列表Transform
    public  GameObject m_Btn = null; //开启按钮
    public  UILabel m_NeedItem = null; //需要道具
    public  GameObject m_NeedInfo = null; //要消耗的列表

    public UILabel m_NameLabel = null;
    public GameObject m_MyPanel;
    public GameObject m_MyPanel2;
    private int nId = 0;
    public UIItemCtrl vItemCtrl = null;
    private const string Red = "[FF5365FF]";

    private const string Green = "[5FFFB9FF]";

    private FB_WuXingYuanLi vCurTab = null;
    public GameObject m_CloseBtn;
    private int m_BitNum=0;//显示图标需要的数值
    public UISprite m_YuanShenIcon;
    public override void Awake() {
        // All widgets come from the attribute list by position, from 0 to 9. Reordering that list
        // in the prefab changes which field receives which object.
        var val = GetAttrList().m_lstGameObj;
        m_AttrList = val[0];
        m_AttrListTr = m_AttrList.transform;
        m_Btn = val[1];

        m_NeedItem = val[2].GetComponent<UILabel>();
        m_NeedInfo = val[3];

        m_NameLabel = val[4].GetComponent<UILabel>();
        m_MyPanel = val[5];
        m_MyPanel2 = val[6];

        vItemCtrl = CheckAndAddComp<UIItemCtrl>(val[7]);
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.EIST_Model);
        m_CloseBtn = val[8];
        m_YuanShenIcon = val[9].GetComponent<UISprite>();
        // These assignments replace any earlier onClick handler on the two objects instead of
        // adding to it.
        UIEventListener.Get(m_Btn).onClick = OnClickOpen;

        UIEventListener.Get(m_CloseBtn).onClick = OnClickClose;
        OnEnable();
    }

    public override void OnEnable() {
        CEventManager.Instance.RegisterEvent<int, Vector3>(EEventType.Event_InitYuanShenTips, Init);
    }

    public override void OnDisable() {
        CEventManager.Instance.UnRegisterEvent<int, Vector3>(EEventType.Event_InitYuanShenTips, Init);
    }

    public void Init(int nYuanShenID, Vector3 Pos) {
        nId = nYuanShenID;
        // Unlike the HunGe and MingGe panels, the id is used as the bit index directly. For
        // example, id 2 reads bit 2.
        if (BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.MissionDataId_XiaoZhouTianType)
            , nYuanShenID)) {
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

        Shark.FB_WuXingYuanLi curTab = Shark.FB_WuXingYuanLiProvider.Instance.GetDataById(nId);
        vCurTab = curTab;
        if (curTab == null) {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateChangeJob7RedPoint);
            UIManager.CloseUI(UIInfo.YuanShenTips);//关闭防止报错
            return;
        }

        for (int i = 0; i < curTab.AttrIdListLength; i++) {
            string txt = UIManager.GetAttrValueTxt(curTab.GetAttrValueList(i), (EPropertyType)curTab.GetAttrIdList(i), 0);
            string name = StrDictionary.GetClientDictionaryString(curTab.GetAttrIdList(i));
            Transform tran = m_AttrListTr.GetChild(i);
            tran.Find("Name").GetComponent<UILabel>().text = name;
            tran.Find("Value").GetComponent<UILabel>().text = txt;
        }

        int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(curTab.NeedItemId);
        Shark.FB_CommonItem commonItemData = Shark.FB_CommonItemProvider.Instance.GetDataById(curTab.NeedItemId);

        // If the item row is missing, Init stops after the attributes. The cost label, name, item
        // slot and icon then keep values from an earlier call.
        if (commonItemData == null) {
            return;
        }
        string itName = commonItemData.Name;
        if (itemCount >= curTab.NeedItemCount) {
            m_NeedItem.text = Green + itName + StrDictionary.GetClientDictionaryString(98238, itemCount.ToString(), curTab.NeedItemCount.ToString());
        }
        else {
            m_NeedItem.text = Red + itName + StrDictionary.GetClientDictionaryString(98238, itemCount.ToString(), curTab.NeedItemCount.ToString());
        }
        m_NameLabel.text = curTab.Name;
        Games.Item.CItem NeedItem = new Games.Item.CItem();
        NeedItem.ItemId = curTab.NeedItemId;
        NeedItem.ItemShowGetPath = true;
        NeedItem.ItemCount = itemCount;
        vItemCtrl.SetNeedCount(curTab.NeedItemCount);
        vItemCtrl.ChangeItem(NeedItem, m_BitNum);
        vItemCtrl.SetBtnOnClickNoneBtn();
        vItemCtrl.m_ShowGetPath = true;
        // The icon sprite name is built from the id. For example, id 3 gives
        // "3_changeJob7_Active".
        m_YuanShenIcon.spriteName = nYuanShenID.ToString()+"_changeJob7_Active";
    }

    public void OnClickOpen(GameObject m_Go) {
        // The id is sent with the request, unlike the HunGe and MingGe requests. This check
        // dereferences vCurTab, which is null if the last Init hit an unknown id.
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vCurTab.NeedItemId) >= vCurTab.NeedItemCount) {
            Shark.CG_ChangeJob7_Ask vAsk = new Shark.CG_ChangeJob7_Ask();
            vAsk.Type = 1;
            vAsk.Id = nId;
            Shark.NetworkSystem.Instance.SendMessage(vAsk);
            OnClickClose(null);
        }
        else {
            Shark.FB_CommonItem commonItemData = Shark.FB_CommonItemProvider.Instance.GetDataById(vCurTab.NeedItemId);
            if (commonItemData == null) {
                return;
            }
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(2713, commonItemData.Name));

        }
    }

    public void OnClickClose(GameObject m_Go) {
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateChangeJob7RedPoint);
        CEventManager.Instance.FireEvent<int>(EEventType.Event_CloseSelectYuanShen, nId);//通知选择体质界面关闭闪动框，选中魂格界面打开闪动框
        m_Btn.SetActive(false);
        UIManager.CloseUI(UIInfo.YuanShenTips);//关闭防止报错
    }

    /// <summary>
    /// OnDisable is called from here so the event handler is also removed when the object is
    /// destroyed.
    /// </summary>
    public override void OnDestroy() {
        OnDisable();
    }
}
