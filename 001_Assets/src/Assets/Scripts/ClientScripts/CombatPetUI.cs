/*
 * Drives the combat-pet window: it builds the shared title bar and right-hand tab strip, then
 * shows one of eight pages, each backed by a logic component attached to that page's object.
 * InitPanel and UpdateRedPoint work with zero-based tab ids, while CombatPetUITabType is
 * one-based, so both shift by one; InitPageOfCommond switches on the enum value directly. A cached
 * UI id packs a sub-page and a tab as sub * 100 + tab, and SwitchTab unpacks it. Events registered
 * while the panel is open select tabs, refresh the tab red points and the level-up gold label, and
 * jump to a star-soul entry, while teardown clears shared WarPetData state.
 */
using System;
using Engine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Games.AztecDance;
using Shark;
using Games.FakeObject;
using StatesMachine;
using Games.GlobalDefine;
using Games.HighlinessCollection;
using Cutscene;
using Utils = global::Utils;
using Excel2Json;
using Games;

public class CombatPetUI : PopUIControl
{

    /// <summary>
    /// Read through the global player data pool on every access, so the panel always sees the
    /// current WarPetData instance rather than one captured at creation.
    /// </summary>
    private WarPetData WarPetData =>GameManager.gameManager.PlayerDataPool.WarPetData;

    /// <summary>
    /// One fake model shared by the level-up, equip, skill and head-book page logic; OnDestroy
    /// hides it.
    /// </summary>
    public FakeObject Fakeobj;

    protected override int SubPanelBaseId
    {
        get { return 7000; }
    }
    protected override bool IsCommonTabs
    {
        get { return true; }
    }


    private UICommonRightDiamondTabs tabs;

    /// <summary>
    /// Page backgrounds; InitPanel leaves exactly one of the four active for the chosen page.
    /// </summary>
    private GameObject m_Bg1;
    private GameObject m_Bg2;
    private GameObject m_Bg3;
    private GameObject m_Bg4;

    /// <summary>
    /// Gold label, filled from WarPetData in Init and refreshed by Event_WarPetLevelUpGold through
    /// GetMoneyBigCount.
    /// </summary>
    private UILabel m_WarPetLevelUpGold;



    protected override void GetTabBtns()
    {
        MainPanel = transform;
        Init();
    }

    #region Ps_ScrollView 面板创建

    protected override void RegisterEvent()
    {
        // Tab-strip selections arrive here as a zero-based index and go straight to InitPanel.
        CEventManager.Instance.RegisterEvent<Int32>(EEventType.Event_OnDiamondTabSelect, OnWarPetTabClick);
        CEventManager.Instance.RegisterEvent<Int64>(EEventType.Event_WarPetLevelUpGold, SetWarPetLevelUpGold);
        CEventManager.Instance.RegisterEvent<Int32, Int32>(EEventType.Event_OpenStarSoulPanel, ShowStarSoulPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_RedPoint_WarPetTab, UpdateRedPoint);
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent<Int32>(EEventType.Event_OnDiamondTabSelect, OnWarPetTabClick);
        CEventManager.Instance.UnRegisterEvent<Int64>(EEventType.Event_WarPetLevelUpGold, SetWarPetLevelUpGold);
        CEventManager.Instance.UnRegisterEvent<Int32, Int32>(EEventType.Event_OpenStarSoulPanel, ShowStarSoulPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RedPoint_WarPetTab, UpdateRedPoint);
        // Clears the selection id kept in shared WarPetData, since that object outlives this
        // panel.
        WarPetData.SelectLeftId = 0;
    }
    #endregion Ps_ScrollView 面板创建

    #region Init

    private void Init()
    {
        Fakeobj = new FakeObject();

        // m_lstGameObj slots are positional: 0 the title, 1 the tab strip, 2, 3, 6 and 7 the
        // backgrounds, 4 the gold panel; reordering the attribute list breaks these lookups.
        var tempAttr = GetAttrList();
        var title = CheckAndAddComp<UICommonTitle>(tempAttr.m_lstGameObj[0], true);
        title.Init(585, true, true, MONEYTYPE.MONEYTYPE_GLOD, MONEYTYPE.MONEYTYPE_ACTOR_EXP, MONEYTYPE.MONEYTYPE_DIAMOND);
        title.SetMoney(MONEYTYPE.MONEYTYPE_TITLE_TACTICAL, MONEYTYPE.MONEYTYPE_ACTOR_EXP, MONEYTYPE.MONEYTYPE_DIAMOND);
        title.closeCallBack = ClosePanel;

        tabs = CheckAndAddComp<UICommonRightDiamondTabs>(tempAttr.m_lstGameObj[1], true);
        tabs.InitTabs(title);

        m_Bg1 = tempAttr.m_lstGameObj[2];
        m_Bg2 = tempAttr.m_lstGameObj[3];
        m_Bg3 = tempAttr.m_lstGameObj[6];
        m_Bg4 = tempAttr.m_lstGameObj[7];
        // The label is found by a fixed child path; if the hierarchy changes, Find returns null
        // and GetComponent on it throws.
        m_WarPetLevelUpGold = tempAttr.m_lstGameObj[4].transform.Find("GoldItemEx/List/Golditem5/GoldNumTxt").GetComponent<UILabel>();
        // Shows the current amount at once; later changes come through Event_WarPetLevelUpGold.
        SetWarPetLevelUpGold(GameManager.gameManager.PlayerDataPool.WarPetData.LevelUpdatGold);

       

        OnEnable();

        // Must run after tabs and the backgrounds are assigned, because it switches tabs and
        // toggles the backgrounds.
        InitStart();


    }

    private void InitStart()
    {
        // A cached id encodes sub-page * 100 + tab; SwitchTab splits it and treats a negative
        // value as tab 0.
        Int32 cacheInfo = UIManager.GetCacheUIInfo();
        SwitchTab(cacheInfo);
        UpdateRedPoint();

    }
    #endregion

    public override void OnDestroy()
    {
        base.OnDestroy();
        if (Fakeobj!=null)
        {
            Fakeobj.HideFakeObj(true);
        }
        // Clears the shared flag in WarPetData when the panel is destroyed.
        WarPetData.UpdateRongLianData = false;
    }

    /// <summary>
    /// 对战属性图鉴升品页打开
    /// </summary>
    void OnShowShenPuJinHua()
    {
        InitPanel((Int32)CombatPetUITabType.LevelUp);
    }

    #region Tabs Part



    public void OnWarPetTabClick(Int32 tabIndex)
    {
        InitPanel(tabIndex);
    }





    #endregion

    /// <summary>
    /// Attaches and initialises the logic component for a page; nIndex is the one-based
    /// CombatPetUITabType value, unlike InitPanel's zero-based id. Only the level-up, equip, skill
    /// and head-book pages receive the shared Fakeobj, and an unknown index attaches nothing.
    /// </summary>
    protected override void InitPageOfCommond(Int32 nIndex, GameObject go)
    {


        switch (nIndex)
        {
            case ((Int32)(CombatPetUITabType.LevelUp)):
                {
                    var levelUpLogic = CheckAndAddComp<CombatPetLevelUpLogic>(go, false);
                    levelUpLogic.FakeObj = Fakeobj;
                    levelUpLogic.ProcessInit(null);
                    AddCompentList(levelUpLogic);
                    break;
                }

            case ((Int32)(CombatPetUITabType.Equip)):
                {
                    var equipLogic = CheckAndAddComp<CombatPetEquipLogic>(go, false);
                    equipLogic.FakeObj = Fakeobj;
                    equipLogic.ProcessInit(null);
                    AddCompentList(equipLogic);
                    break;
                }

            case ((Int32)(CombatPetUITabType.Skill)):
                {
                    var skillLogic = CheckAndAddComp<CombatPetSkillLogic>(go, false);
                    skillLogic.FakeObj = Fakeobj;
                    skillLogic.ProcessInit(null);
                    AddCompentList(skillLogic);
                    break;
                }
            case ((Int32)(CombatPetUITabType.Evolve)):
                {
                    var evolveLogic = CheckAndAddComp<CombatPetEvolveLogic>(go, false);
                    evolveLogic.ProcessInit(null);
                    AddCompentList(evolveLogic);
                    break;
                }
            case ((Int32)(CombatPetUITabType.Swallow)):
                {
                    var swallowLogic = CheckAndAddComp<CombatPetSwallowLogic>(go, false);
                    swallowLogic.ProcessInit(null);
                    AddCompentList(swallowLogic);
                    break;
                }
            case ((Int32)(CombatPetUITabType.Tactical)):
                {
                    var tacticalLogic = CheckAndAddComp<CombatPetTacticalLogic>(go, false);
                    tacticalLogic.ProcessInit(null);
                    AddCompentList(tacticalLogic);
                    break;
                }
            case ((Int32)CombatPetUITabType.HeadBook):
                {
                    var headBookLogic = CheckAndAddComp<CombatPetHeadBookLogic>(go, false);
                    headBookLogic.FakeObj = Fakeobj;
                    headBookLogic.ProcessInit(null);
                    AddCompentList(headBookLogic);
                    break;
                }
            case ((Int32)(CombatPetUITabType.Compound)):
                {
                    var compoundLogic = CheckAndAddComp<CombatPetCompoundLogic>(go, false);
                    compoundLogic.ProcessInit(null);
                    AddCompentList(compoundLogic);
                    break;
                }            

        }
    }

    /// <summary>
    /// Shows the page for a zero-based tab id and picks its background. Adding 1 maps the id onto
    /// CombatPetUITabType: id 5 gives 6, Tactical, which activates that page and sets bPageStrength
    /// so only m_Bg4 shows. Swallow shows m_Bg3, Compound and Tactical m_Bg4, LevelUp, Equip, Skill
    /// and HeadBook m_Bg1, and Evolve m_Bg2; an id outside 0..7 activates no page and, with levelUp
    /// left false, leaves m_Bg2 on.
    /// </summary>
    private void InitPanel(Int32 tabTypeId)
    {
        var levelUp = false;
        var bPageLevelUp = false;
        var bPageStrength = false;
        tabs.SwitchTab(tabTypeId);
        switch (tabTypeId + 1)
            {
                case ((Int32)(CombatPetUITabType.LevelUp)):
                    SetPanelActiveOfCommond((Int32)CombatPetUITabType.LevelUp);
                    levelUp = true;
                    break;
                case ((Int32)(CombatPetUITabType.Equip)):
                    SetPanelActiveOfCommond((Int32)CombatPetUITabType.Equip);
                    levelUp = true;
                    break;
                case ((Int32)(CombatPetUITabType.Skill)):
                    SetPanelActiveOfCommond((Int32)CombatPetUITabType.Skill);
                    levelUp = true;
                    break;
                case ((Int32)(CombatPetUITabType.HeadBook)):
                    SetPanelActiveOfCommond((Int32)CombatPetUITabType.HeadBook);
                    levelUp = true;
                    break;
                case ((Int32)(CombatPetUITabType.Compound)):
                    SetPanelActiveOfCommond((Int32)CombatPetUITabType.Compound);
                    levelUp = false;
                    bPageStrength = true;
                    break;
                case ((Int32)(CombatPetUITabType.Evolve)):
                    SetPanelActiveOfCommond((Int32)CombatPetUITabType.Evolve);
                    levelUp = false;
                    break;
                case ((Int32)(CombatPetUITabType.Swallow)):
                    SetPanelActiveOfCommond((Int32)CombatPetUITabType.Swallow);
                    bPageLevelUp = true;
                    levelUp = false;
                    break;
                case ((Int32)(CombatPetUITabType.Tactical)):
                    SetPanelActiveOfCommond((Int32)CombatPetUITabType.Tactical);
                    levelUp = false;
                    bPageStrength = true;
                    break;

            }
        // No case sets both page flags, so at most one of these first two branches can apply.
        if (bPageLevelUp)//吞噬页
        {
            m_Bg1.SetActive(false);
            m_Bg2.SetActive(false);
            m_Bg3.SetActive(true);
            m_Bg4.SetActive(false);
        }  
        else if(bPageStrength)//布阵页.符石页
        {
            m_Bg1.SetActive(false);
            m_Bg2.SetActive(false);
            m_Bg3.SetActive(false);
            m_Bg4.SetActive(true);
        }
        else
        {
            m_Bg1.SetActive(levelUp);
            m_Bg2.SetActive(!levelUp);
            m_Bg3.SetActive(false);
            m_Bg4.SetActive(false);
        }
    }

    /// <summary>
    /// Shortens an amount with a unit suffix from the string dictionary, truncating by integer
    /// division. Thresholds go largest first: 10^16, 10^12, 10^8, then 10^6, where the value is
    /// divided by 10^4 rather than 10^6; e.g. 2,500,000 becomes 250 plus suffix 1663033, and
    /// 123,456,789 becomes 1 plus suffix 1663032. Below 10^6, and for zero or negative amounts, the
    /// plain number is returned.
    /// </summary>
    public static String GetMoneyBigCount(Int64 nMoney)
    {
        if (nMoney / 10000000000000000L > 0)
        {
            nMoney /= 10000000000000000L;
            return (nMoney.ToString() + StrDictionary.GetClientDictionaryString(1663030));
        }
        //兆
        else if (nMoney / 1000000000000L > 0)
        {
            nMoney /= 1000000000000L;
            return (nMoney.ToString() + StrDictionary.GetClientDictionaryString(1663031));
        }
        //亿
        else if (nMoney / 100000000L > 0)
        {
            nMoney /= 100000000L;
            return (nMoney.ToString() + StrDictionary.GetClientDictionaryString(1663032));
        }
        else if (nMoney / 1000000L > 0)
        {
            nMoney /= 10000L;
            return (nMoney.ToString() + StrDictionary.GetClientDictionaryString(1663033));
        }
        else
        {
            return nMoney.ToString();
        }
    }

    /// <summary>
    /// Records a non-negative cache id with UIManager and keeps only the tab part: 305 gives tab 5,
    /// while any negative id falls back to tab 0 without being cached.
    /// </summary>
    private void SwitchTab(Int32 nCacheId)
    {
        var tabTypeId = 0;
        if (nCacheId >= 0)
        {
            UIManager.AddCacheUIInfo(nCacheId);

            tabTypeId = (Int32)(nCacheId % 100);
        }
        tabs.SwitchTab(tabTypeId);
        InitPanel(tabTypeId);
    }

    /// <summary>
    /// Packs sub-page and tab into one cache id, clamping a negative sub-page to 0; e.g. tab 2 with
    /// sub-page 3 gives 302.
    /// </summary>
    private void SwitchTab(Int32 tabTypeId, Int32 subTypeId)
    {
        var ids = UnityEngine.Mathf.Max(0, subTypeId);
        SwitchTab(ids * 100 + tabTypeId);
    }
    /// <summary>
    /// 每日必做打开点石成金
    /// </summary>
    /// <param name="subTypeId"></param>
    void OnItemButtonClick(Int32 subTypeId)
    {
        var nTypeId = UnityEngine.Mathf.Max(0, subTypeId);

        // Targets zero-based tab 1, with the clamped sub-page in the hundreds.
        SwitchTab(nTypeId * 100 + 1);
    }

    /// <summary>
    /// 从背包打开魂炼
    /// </summary>
    /// <param name="subTypeId"></param>
    void OnShowPetSoulPanel(Int32 subTypeId)
    {
        var ids = UnityEngine.Mathf.Max(0, subTypeId);
        // Targets zero-based tab 0, with the clamped sub-page in the hundreds.
        SwitchTab(ids * 100);
    }

    private void ShowStarSoulPanel(Int32 type, Int32 id)
    {
        SwitchTab(type);
        // The star-soul id is sent only after the end of the current frame, once the switch to the
        // page has taken effect.
        AddAndProcessCoroutine(DelayOnCenterSelect(id));
    }

    private System.Collections.IEnumerator DelayOnCenterSelect(int id)
    {
        yield return new WaitForEndOfFrame();

        CEventManager.Instance.FireEvent(EEventType.Event_ResetStarSoulSC, id);
    }

    /// <summary>
    /// 右边页签的红点状态刷新
    /// </summary>
    private void UpdateRedPoint()
    {
        //按钮上的红点
        var levelUp = WarPetData.WarPetLevelUpTabsCanShowRedPoint() || WarPetData.HasWarPetJingYanDan() || WarPetData.CanUnLockWarPet();
        // Each tab's dot is the OR of several WarPetData checks; the tactical tab below combines
        // both the swallog and tactical groups.
        var skill = WarPetData.WarPetSkillTabsCanShowRedPoint() || WarPetData.CanShowRedPointOfShowWarPetLearnSkill();
        var swallog = WarPetData.CanShowTacticalTabRedPoint() || WarPetData.CanShowTacticalItemTabRedPoint();
        var tactical = WarPetData.CanShowTacticalLevelUpRedPoint() || WarPetData.CanShowTacticalJinJieRedPoint() || WarPetData.CanShowTacticalItemUnLockRedPoint();
        var equip = WarPetData.CanShowWarPetEquipBagRedPoint(true) || WarPetData.CanShowWarPetEquipStrengthenRedPoint() || WarPetData.CanShowWarPetEquipStarUpgradeRedPoint();

        // The enum is one-based and the tab strip zero-based, hence the -1; the Evolve, Swallow,
        // HeadBook and Compound dots are not set here.
        tabs.SetRedPointState((Int32)CombatPetUITabType.LevelUp - 1, levelUp);
        tabs.SetRedPointState((Int32)CombatPetUITabType.Skill - 1, skill);
        tabs.SetRedPointState((Int32)CombatPetUITabType.Tactical - 1, swallog || tactical);
        tabs.SetRedPointState((Int32)CombatPetUITabType.Equip - 1, equip);
    }

    private void SetWarPetLevelUpGold(Int64 gold)
    {
        UIManager.SetLabel(m_WarPetLevelUpGold, GetMoneyBigCount(gold));
    }



    #region SubPanel

    /// <summary>
    /// One-based page ids; tab index + 1 is matched against these values, so their order must
    /// follow the tab strip.
    /// </summary>
    public enum CombatPetUITabType
    {
        LevelUp = 1,
        Equip,
        Skill,
        Evolve,
        Swallow,
        Tactical,
        HeadBook,
        Compound
    }

    #endregion

    /// <summary>
    /// Static callback that forwards param[0] as the sub-page id on Event_OnItemButtonClick and
    /// ignores bSuccess; param[0] must be a boxed Int32, or the unboxing cast throws.
    /// </summary>
    public static void ItemButtonOnClick(Boolean bSuccess, object[] param)
    {
        // 点石成金
        CEventManager.Instance.FireEvent(EEventType.Event_OnItemButtonClick, (Int32)param[0]);
    }

}
