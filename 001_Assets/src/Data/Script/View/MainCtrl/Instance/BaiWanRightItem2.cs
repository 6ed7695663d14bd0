/*
 * One reward row on the activity page: InitItem shows the item at the given index of an
 * FB_baiwanjijie2 row, an underlined link label and a got marker. Clicking the link opens the UI
 * configured for that index and sends its parameter as a tab selection.
 */
using Common;
using Common.ClientConfig;
using Common.Utils;
using Games;
using Games.Item;
using Games.ResourcesManager;
using GUI;
using Shark;
using UnityEngine;

public class BaiWanRightItem2 : ComponentBase
{
    UILabel m_nameLabel;
    UILabel m_pathLabel;
    UIItemCtrl m_ItemCtr;
    GameObject m_HasGot;

    private FB_baiwanjijie2 vTab;
    private int subId;
    private int m_BitNum;

    void Initspec()
    {
        AttributeList vList = GetAttrList();
        m_nameLabel = vList.m_lstGameObj[0].GetComponent<UILabel>();
        m_pathLabel = vList.m_lstGameObj[1].GetComponent<UILabel>();
        m_ItemCtr = CheckAndAddComp<UIItemCtrl>(vList.m_lstGameObj[2]);
        m_HasGot = vList.m_lstGameObj[3];
        EventDelegate.Add(m_pathLabel.GetComponent<UIButton>().onClick, PathBtnOnClick);
    }

    public override void Awake()
    {
        // m_BitNum is set before Initspec and before any InitItem call, which passes it to the
        // item widget.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.Instance);
        Initspec();
    }

    public void InitItem(FB_baiwanjijie2 tab,int index)
    {
        if (tab == null)
            return;
        vTab = tab;
        subId = index;
        //显示道具图标
        CItem tItem = new CItem();
        tItem.ItemId =tab.GetItemIdList(index);
        m_ItemCtr.ChangeItem(tItem, m_BitNum);
        m_ItemCtr.SetBtnOnClickNoneBtn();
        m_nameLabel.text = tItem.GetName();
        //道具连接
        m_pathLabel.text = "[url=0_"+ Utils.GetColorByString("139422") + "][u]" + tab.GetNameIdList(index) + "[/u][/url]";

        SetHasGetState();  
    }
    void SetHasGetState()
    {
        // The got marker shows when the row's item id is in BaiWanGetItemList2.
        m_HasGot.gameObject.SetActive(GameManager.gameManager.PlayerDataPool.BaiWanGetItemList2.Contains(vTab.GetItemIdList(subId)));
    }
    void PathBtnOnClick()
    {
        if (vTab==null)
        {
            LogModule.ErrorLog("==vTab  is  null===");
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        //添加缓存页面
        UIManager.AddCacheUIInfoToUI(UIInfo.BaiWanJiJieUI2);
        UIManager.AddCacheUIInfoToUI(vTab.GetUiInfoIdList(subId),vTab.GetParamIdList(subId));
        UIManager.ShowUI(vTab.GetUiInfoIdList(subId), (bool bSyncc, object[] vParams) =>
        {
            // These events fire only once ShowUI calls back, after the target UI is shown.
            CEventManager.Instance.FireEvent<int>(EEventType.Event_OnDiamondTabSelect, vTab.GetParamIdList(subId));
            CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
        });
    }
}
