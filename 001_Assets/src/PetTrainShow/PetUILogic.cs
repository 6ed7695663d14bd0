/*
 * Hosts the mount window's tab pages and the parts they share. GetTabBtns builds the title bar,
 * the diamond tab strip, the combat display and one FakeObject model. It then opens the tab the
 * opener cached. SwitchTab and ShowTab move the strip and activate sub-panel tab + 1, the
 * numbering InitPageOfCommond's cases use. The training and illusion pages share the same model
 * and combat display.
 */
using Games.FakeObject;
using UnityEngine;

/// <summary>
/// 坐骑界面（92，UIInfo.PetTrainUILogic）：坐骑培养、幻化、圣灵三个页签的宿主。打开者：主界面菜单"坐骑"
/// （FunctionMenuItem.ZuoJiBtnOnClick）、物品提示、任务与获取途径，打开后发 Event_IntegralItemBtnClick(页签)；
/// 页签号个位 0 培养（PetTrainUILogic）、1 幻化（PetIllusionUILogic）、2 圣灵（PetShengLingUILogic），
/// 页签是子面板 9201..9203。培养与幻化页由本界面交给模型（FakeObject）与战力（CombatShow）。
/// </summary>
public class PetUILogic : PopUIControl
{
    protected override int SubPanelBaseId { get { return 9200; } }

    protected override bool IsCommonTabs { get { return true; } }

    private UICommonRightDiamondTabs m_Tabs;
    private FakeObject m_FakeObj;
    private CombatShow m_CombatShow;

    protected override void GetTabBtns()
    {
        MainPanel = transform;
        m_FakeObj = new FakeObject();
        // The three objects are read by position: 0 title, 1 tab strip, 2 combat display.
        AttributeList attrList = GetAttrList();
        UICommonTitle title = CheckAndAddComp<UICommonTitle>(attrList.m_lstGameObj[0], true);
        title.Init(UIInfo.PetTrainUILogic, true, true, Shark.MONEYTYPE.DIAMOND, Shark.MONEYTYPE.COIN, Shark.MONEYTYPE.COPPER);
        title.closeCallBack = OnCloseBtnClick;
        m_Tabs = CheckAndAddComp<UICommonRightDiamondTabs>(attrList.m_lstGameObj[1], true);
        // The strip is given the title, so the title has to be set up first.
        m_Tabs.InitTabs(title);
        m_CombatShow = CheckAndAddComp<CombatShow>(attrList.m_lstGameObj[2], true);
        // Going through SwitchTab reduces the cached value to its units digit.
        SwitchTab(UIManager.GetCacheUIInfo());
    }

    protected override void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_IntegralItemBtnClick, SwitchTab);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, ShowTab);
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_IntegralItemBtnClick, SwitchTab);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, ShowTab);
    }

    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {
        switch (nIndex)
        {
            case 1:
                PetTrainUILogic train = CheckAndAddComp<PetTrainUILogic>(go, false);
                AddCompentList(train);
                train.ProcessInit();
                // The training and illusion pages both get the shared model and combat display;
                // the ShengLing page gets neither.
                train.Init(m_FakeObj, m_CombatShow);
                break;
            case 2:
                PetIllusionUILogic illusion = CheckAndAddComp<PetIllusionUILogic>(go, false);
                illusion.Init(m_FakeObj, m_CombatShow);
                AddCompentList(illusion);
                illusion.ProcessInit();
                break;
            case 3:
                PetShengLingUILogic shengLing = CheckAndAddComp<PetShengLingUILogic>(go, false);
                AddCompentList(shengLing);
                shengLing.ProcessInit();
                break;
        }
    }

    /// <summary>打开者给的页签（个位为页签号，其余位留给页签自己读缓存）</summary>
    private void SwitchTab(int nTab)
    {
        // Only positive values are cached, so pages reading the cache still see the last positive
        // value after a 0.
        if (nTab > 0)
        {
            UIManager.AddCacheUIInfo(nTab);
        }
        // Max keeps % 10 from going negative. For example, -5 gives tab 0, and 21 gives tab 1
        // (illusion).
        ShowTab(Mathf.Max(0, nTab) % 10);
    }

    private void ShowTab(int nIndex)
    {
        m_Tabs.SwitchTab(nIndex);
        // For example, tab 2 activates sub-panel 3, the ShengLing page.
        SetPanelActiveOfCommond(nIndex + 1);
    }

    private void OnCloseBtnClick()
    {
        m_FakeObj.HideFakeObj();
        SetMainPanelClose();
        RemoveAllTab();
    }
}
