/*
 * Hosts the blood culture window with a level-up page and a mix page, built on PopUIControl's
 * common-tab support. GetTabBtns is the entry point: it finds MainPanelInfo, sets up the common
 * title and the right-side tabs, reopens the tab index cached in UIManager, and refreshes the red
 * points. InitPageOfCommond creates each page component for its TabType value, and OnSwitchTab
 * maps tab index 0 or 1 to TabType 1 or 2, swaps the matching background and caches the index for
 * next time. The events registered in RegisterEvent let other code switch tabs, refresh red points
 * or jump to the mix page.
 */
using FastBuf;
using Games.LogicObj;
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class BloodCultureLogic : PopUIControl
{
    /// <summary>
    /// Values start at 1 and serve as page ids for the base class, while tab indexes start at 0.
    /// </summary>
    enum TabType
    {
        LevelUp=1,
        Mix=2
    }
    UICommonTitle m_commonTitle;

    UICommonRightDiamondTabs m_Tabs;
    GameObject m_LevelUpBg;
    GameObject m_MixBg;
    // 属性描述常量
    private const int PROPERTY_DESC_STR_DICT_ID_STA = 20000;

    private const string EFFECT_NAME_ZhanDouli = "BG_ui_zhandouli_01_pop";

    public const int BloodMaxLvl = 200;

    protected override int SubPanelBaseId
    {
        get { return 2700; }
    }


    protected override bool IsCommonTabs
    {
        get { return true; }
    }

    private int[] bloodName = new int[] {2, 2, 1, 4, 3};

    private int[] Chang = new int[] {174, 94, 152, 162, 204, 184};

    protected override void GetTabBtns()
    {
        MainPanel = this.transform.Find("MainPanelInfo");
        this.InitInspector();
        this.SwitchPanel();
        UpDateAllRedPoint();
    }
    private void InitInspector()
    {
        var inspetor = GetAttrList();
        List<GameObject> lstGameObj = inspetor.m_lstGameObj;
        m_commonTitle = this.CheckAndAddComp<UICommonTitle>(lstGameObj[0]);
        // 330 is also the window id closed by OnClickClostBtn.
        m_commonTitle.Init(330, false, true, ShareMoneyType.xianshi, ShareMoneyType.gold, ShareMoneyType.jewel, ShareMoneyType.none);
        m_Tabs = this.CheckAndAddComp<UICommonRightDiamondTabs>(lstGameObj[1]);
        // The tabs are tied to the title built on the line above, so the title must be set up
        // first.
        m_Tabs.InitTabs(m_commonTitle, false);
        m_LevelUpBg = lstGameObj[2];
        m_MixBg = lstGameObj[3];
    }






    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {
        // A null page object is ignored, and unknown indexes create nothing.
        if (go == null)
        {
            return;
        }

        switch (nIndex)
        {
            case (int)TabType.LevelUp:
                {
                    // Each page is initialised with no argument and registered with the base class
                    // through AddCompentList.
                    var ctrl = this.CheckAndAddComp<BloodLevelUpPanel>(go);
                    ctrl.ProcessInit(null);
                    AddCompentList(ctrl);
                }
                break;
            case (int)TabType.Mix:
                {
                    var ctrl = this.CheckAndAddComp<BloodMixPanel>(go);
                    ctrl.ProcessInit(null);
                    AddCompentList(ctrl);
                }
                break;
            default:
                break;
        }
    }


    private void SwitchPanel()
    {
        // A negative cached value means nothing was stored, so the first tab opens.
        int cacheIndex = UIManager.GetCacheUIInfo();
        if (cacheIndex < 0)
            cacheIndex = 0;
        this.OnSwitchTab(cacheIndex);
    }

    /// <summary>
    /// Each registration has a twin in UnRegisterEvent with the same handler.
    /// </summary>
    protected override void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OpenBloodMixUp, this.OpenMixPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateBloodRed, this.UpDateAllRedPoint);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, this.OnSwitchTab);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SwitchPanel, this.SwitchPanel);
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OpenBloodMixUp, this.OpenMixPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateBloodRed, this.UpDateAllRedPoint);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, this.OnSwitchTab);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SwitchPanel, this.SwitchPanel);
        // Removing this effect group on unregistering clears any combat-power effect left from
        // this window.
        EffectManager.Instance.RemoveByGroupName(BloodCultureLogic.EFFECT_NAME_ZhanDouli);
    }

    public void OnClickHelp()
    {
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(3438, new object[0]).Replace("\\n", "\n"), StrDictionary.GetClientDictionaryString(3437, new object[0]), NGUIText.Alignment.Left, 0);
    }

    public void DeleteAllUnlockEff()
    {
    }

    public void OnClickClostBtn()
    {
        UIManager.CloseUI(330, true, false, null, new object[0]);
    }

    /// <summary>
    /// Index 0 opens LevelUp and its background and index 1 opens Mix; any other index still
    /// reaches the tabs, the cache and the sound but changes no page.
    /// </summary>
    public void OnSwitchTab(int tabIndex)
    {
        if (m_Tabs != null)
        {
            m_Tabs.SwitchTab(tabIndex);
        }

        switch (tabIndex)
        {
            case 0:
                {
                    this.SetPanelActiveOfCommond((int)TabType.LevelUp);
                    m_LevelUpBg.SetActive(true);
                    m_MixBg.SetActive(false);
                }
                break;
            case 1:
                {
                    this.SetPanelActiveOfCommond((int)TabType.Mix);
                    m_MixBg.SetActive(true);
                    m_LevelUpBg.SetActive(false);
                }
                break;
        }

        // The index is cached after every switch so SwitchPanel can restore it.
        UIManager.AddCacheUIInfo(tabIndex);

        // 音效开启
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
    }

    public void OnClickBloodLevelUp()
    {


    }
 
    public void OpenMixPanel(int Index)
    {
        // The passed index is ignored, so this always opens the mix tab.
        m_Tabs.SwitchTab(1);
        this.OnSwitchTab(1);
    }

    /// <summary>
    /// Tab 0 and tab 1 red points are read from the player's BloodData.
    /// </summary>
    public void UpDateAllRedPoint()
    {
        if (m_Tabs != null)
        {
            m_Tabs.SetRedPointState(0, GameManager.gameManager.PlayerDataPool.BloodData.JudgeLevelUpRedPoint());
        }

        if (m_Tabs != null)
        {
            m_Tabs.SetRedPointState(1, GameManager.gameManager.PlayerDataPool.BloodData.JudgeMixRedPoint());
        }
    }
    /// <summary>
    /// Returns true at the first mix entry not yet mixed whose level condition (value 0) is met,
    /// whose prerequisite (value 1) is mixed or -1, and whose cost item is held in the needed
    /// amount; at level 30, needing 25, prerequisite -1, cost 2 with 3 held, gives true.
    /// </summary>
    public bool JudgeMixRedPoint()
    {
        List<FB_BloodMix> MixList = GetBloodMixList();
        int Lvl = GameManager.gameManager.PlayerDataPool.BloodData.Level;
        bool isMix = false;
        if (MixList.Count > 0)
        {
            for (int i = 0; i < MixList.Count; i++)
            {
                if (!JugleIsMix(MixList[i].ID))
                {
                    if (Lvl >= MixList[i].GetLevelUpConditionValueList(0))
                    {
                        if (JugleIsMix(MixList[i].GetLevelUpConditionValueList(1)) || MixList[i].GetLevelUpConditionValueList(1) == -1)
                        {
                            if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(MixList[i].CostItemID) >= MixList[i].CostItemCount)
                            {
                                isMix = true;
                                break;
                            }
                        }
                    }
                }
            }
        }
        return isMix;
    }
    public bool JugleIsMix(int Index)
    {
        // An id counts as mixed when BloodData holds a record for it.
        if (GameManager.gameManager.PlayerDataPool.BloodData.GetBloodMixById(Index) == null)
            return false;
        return true;
    }
    private List<FB_BloodMix> GetBloodMixList()
    {
        // Copies the provider's list so callers work on their own list.
        List<FB_BloodMix> tempList = new List<FB_BloodMix>();
        List<FB_BloodMix> MixList = FB_BloodMixProvider.Instance.ListData;
        for (int i = 0; i < MixList.Count; i++)
        {
            FB_BloodMix mix = MixList[i];
            tempList.Add(mix);
        }
        return tempList;
    }
    public bool JudgeLevelUpRedPoint()
    {
        return false;
    }
}
