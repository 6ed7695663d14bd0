/*
 * Fills one row of the right-hand grid: InitItem stores the table row and entry index, shows that
 * entry's item icon and name, and writes a link label from the table. The "got" mark is shown when
 * the item id is in BaiWanGetItemList. Clicking the link opens the UI named by that entry and
 * sends it the entry's parameter.
 */
using System;
using Shark;
using UnityEngine;

public class BaiWanRightItem : ComponentBase
{
    private UILabel m_nameLabel;
    private UILabel m_pathLabel;
    private UIItemCtrl m_ItemCtr;
    private GameObject m_HasGot;
    /// <summary>
    /// Row and index kept from InitItem so the click handler can read the same entry later.
    /// </summary>
    FB_baiwanjijie vTab;
    int subId;
    int m_BitNum; // 是否需要显示绑定字

    void Initspec()
    {
        AttributeList vComs = GetAttrList();
        m_nameLabel = vComs.m_lstGameObj[0].GetComponent<UILabel>();
        m_pathLabel = vComs.m_lstGameObj[1].GetComponent<UILabel>();
        m_ItemCtr = CheckAndAddComp<UIItemCtrl>(vComs.m_lstGameObj[2], true);
        m_HasGot = vComs.m_lstGameObj[3];

        // The link label's own UIButton acts as the click target.
        EventDelegate.Add(m_pathLabel.GetComponent<UIButton>().onClick, PathBtnOnClick);
    }

    public override void Awake()
    {
        // Must be set before InitItem, which passes it to ChangeItem.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)Utils.ItemShowType.BaiWan);
        Initspec();
    }

    public void InitItem(FB_baiwanjijie tab,int index)
    {
        if (tab == null)
        {
            return;
        }
        vTab = tab;
        subId = index;

        Games.Item.CItem vItem = new Games.Item.CItem();
        vItem.ItemId = tab.GetItemIdList(index);
        m_ItemCtr.ChangeItem(vItem, m_BitNum);
        m_ItemCtr.SetBtnOnClickNoneBtn();
        m_nameLabel.text = vItem.GetName();
        // NGUI markup wraps the entry's name in an underlined link with a color taken from the
        // given string.
        m_pathLabel.text = "[url=0_" + Utils.GetColorByString("139422") + "][u]" +tab.GetNameIdList(index)+ "[/u][/url]";
        SetHasGetState();
    }

    void SetHasGetState()
    {
        m_HasGot.gameObject.SetActive(GameManager.gameManager.PlayerDataPool.BaiWanGetItemList.Contains(vTab.GetItemIdList(subId)));
    }

    private void PathBtnOnClick()
    {
        if(vTab == null)
        {
            LogModule.ErrorLog("==vTab  is  null===");
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Queues cache info for UI 841, the id the gift panel's close button closes, and then for
        // the target UI with the entry's parameter.
        UIManager.AddCacheUIInfoToUI(841, 0);
        UIManager.AddCacheUIInfoToUI(vTab.GetUiInfoIdList(subId), vTab.GetParamIdList(subId));
        UIManager.ShowUI(vTab.GetUiInfoIdList(subId),
            (sync, param) =>
            {
                // Once the target UI is shown, this broadcasts the entry's parameter as a tab
                // selection and then asks panels to switch.
                CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, vTab.GetParamIdList(subId));
                CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
            });



    }

}
