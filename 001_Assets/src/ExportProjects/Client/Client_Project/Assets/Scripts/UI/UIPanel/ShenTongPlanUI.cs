/*
 * Builds a panel for three switchable skill plans: tabs pick a plan, five slot items show the
 * plan's active skills, and five child-item rows list the variants a slot can swap in. At startup,
 * InitData groups every skill-ex row by BaseId. OnEnable then fills the child rows for the
 * player's MenPai and initialises the tabs. Clicking a slot highlights its matching variant, and
 * clicking a variant writes it into the selected plan's ActiveSkill list in place. Rename
 * requests, recommended plans and job changes also edit plan data, and SyncSkillList sends the
 * active id and all plans to the server.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Shark;
using Games.Utility;
using Games.SkillModle;
using Games.LogicObj;

public class ShenTongPlanUI : ComponentBase
{
    private List<ShenTongPlanTab> shenTongPlanTabs;
    private List<ShenTongPlanItem> shenTongPlanItems;
    private List<ShenTongPlanChildItem> shenTongPlanChildItems1;
    private List<ShenTongPlanChildItem> shenTongPlanChildItems2;
    private List<ShenTongPlanChildItem> shenTongPlanChildItems3;
    private List<ShenTongPlanChildItem> shenTongPlanChildItems4;
    private List<ShenTongPlanChildItem> shenTongPlanChildItems5;
    private List<GameObject> planTabs;
    private UIGrid skillChildItemGrid;
    private GameObject activeMarkIcon;
    private GameObject recommendPlanBtn;
    private GameObject renamePlanBtn;
    //重命名
    private GameObject renamePanel;
    private GameObject renameOkBtn;
    private GameObject renameCancelBtn;
    private GameObject renameCloseBtn;
    //方便tween统一控制
    private List<TweenScale> m_TweenScales;
    private List<TweenAlpha> m_TweenAlphas;
    private UIInput mInput;
    private UIScrollView m_ScrollView;
    //天赋内拖动到天赋界面标记，Ctrl测试
    public static bool fromShenTongMark;
    private AttributeList m_AttriList;

    /// <summary>
    /// Scratch list reused by OnPlanItemClick; it is cleared on each call and holds the child row
    /// matching the clicked slot's BaseId.
    /// </summary>
    private List<ShenTongPlanChildItem> shenTongList = new List<ShenTongPlanChildItem>();
    /// <summary>
    /// Maps BaseId to its variants in provider order, after each variant has passed through
    /// GetChangeJobBaseSkill. Positions in each list are fixed indexes used by InitShenTongList,
    /// OnPlanItemClick and SureRecommendPlan.
    /// </summary>
    private Dictionary<int, List<FB_SkillEx>> skillData = new Dictionary<int, List<FB_SkillEx>>();

    /// <summary>
    /// Effect used when a base-attack skill (IsPuGong) changes; effectName_2 is used for all other
    /// skills.
    /// </summary>
    private string effectName_1 = "WSUIeffect/WS_UI_jinengQH_02";
    private string effectName_2 = "WSUIeffect/WS_UI_jinengQH_01";

    private Vector3 scrollViewPos;
    /// <summary>
    /// Index of the tab last clicked; starts at 0 and is passed to child items and fired with
    /// Event_UpdateShenTongSelect.
    /// </summary>
    private int m_shenTongTabIndex;
    /// <summary>
    /// InitAttr must run first so the button fields exist before listeners are attached, and
    /// InitData must fill skillData before OnEnable reads it.
    /// </summary>
    public override void Awake()
    {
        m_shenTongTabIndex = 0;
        InitAttr();

        UIEventListener.Get(recommendPlanBtn).onClick = OnRecommendPlanClick;
        UIEventListener.Get(renamePlanBtn).onClick = OnReNamePlanClick;
        UIEventListener.Get(renameOkBtn).onClick = OnReNamePlanOk;
        UIEventListener.Get(renameCancelBtn).onClick = OnReNamePlanCancel;
        UIEventListener.Get(renameCloseBtn).onClick = OnReNamePlanClose;
        
        InitData();
        OnEnable();
    }

    private void InitAttr()
    {
        m_AttriList = GetAttrList();
        shenTongPlanTabs = new List<ShenTongPlanTab>();
        m_TweenScales = new List<TweenScale>();
        m_TweenAlphas = new List<TweenAlpha>();

        // Attribute-list game objects 0-2 are the tabs, 3-7 the plan slots, and 8-11 plus 23-33
        // the child items; 12-22 and 34 hold the other widgets.
        shenTongPlanTabs.Add(CheckAndAddComp<ShenTongPlanTab>(m_AttriList.m_lstGameObj[0]));
        shenTongPlanTabs.Add(CheckAndAddComp<ShenTongPlanTab>(m_AttriList.m_lstGameObj[1]));
        shenTongPlanTabs.Add(CheckAndAddComp<ShenTongPlanTab>(m_AttriList.m_lstGameObj[2]));

        shenTongPlanItems = new List<ShenTongPlanItem>();
        shenTongPlanItems.Add(CheckAndAddComp<ShenTongPlanItem>(m_AttriList.m_lstGameObj[3]));
        shenTongPlanItems.Add(CheckAndAddComp<ShenTongPlanItem>(m_AttriList.m_lstGameObj[4]));
        shenTongPlanItems.Add(CheckAndAddComp<ShenTongPlanItem>(m_AttriList.m_lstGameObj[5]));
        shenTongPlanItems.Add(CheckAndAddComp<ShenTongPlanItem>(m_AttriList.m_lstGameObj[6]));
        shenTongPlanItems.Add(CheckAndAddComp<ShenTongPlanItem>(m_AttriList.m_lstGameObj[7]));

        shenTongPlanChildItems1 = new List<ShenTongPlanChildItem>();
        shenTongPlanChildItems1.Add(CheckAndAddComp<ShenTongPlanChildItem>(m_AttriList.m_lstGameObj[8]));
        shenTongPlanChildItems1.Add(CheckAndAddComp<ShenTongPlanChildItem>(m_AttriList.m_lstGameObj[9]));
        shenTongPlanChildItems1.Add(CheckAndAddComp<ShenTongPlanChildItem>(m_AttriList.m_lstGameObj[10]));

        shenTongPlanChildItems2 = new List<ShenTongPlanChildItem>();
        shenTongPlanChildItems2.Add(CheckAndAddComp<ShenTongPlanChildItem>(m_AttriList.m_lstGameObj[11]));
        // The second row mixes slot 11 with slots 23 and 24, so row membership does not follow
        // slot order.
        shenTongPlanChildItems2.Add(CheckAndAddComp<ShenTongPlanChildItem>(m_AttriList.m_lstGameObj[23]));
        shenTongPlanChildItems2.Add(CheckAndAddComp<ShenTongPlanChildItem>(m_AttriList.m_lstGameObj[24]));

        shenTongPlanChildItems3 = new List<ShenTongPlanChildItem>();
        shenTongPlanChildItems3.Add(CheckAndAddComp<ShenTongPlanChildItem>(m_AttriList.m_lstGameObj[25]));
        shenTongPlanChildItems3.Add(CheckAndAddComp<ShenTongPlanChildItem>(m_AttriList.m_lstGameObj[26]));
        shenTongPlanChildItems3.Add(CheckAndAddComp<ShenTongPlanChildItem>(m_AttriList.m_lstGameObj[27]));

        shenTongPlanChildItems4 = new List<ShenTongPlanChildItem>();
        shenTongPlanChildItems4.Add(CheckAndAddComp<ShenTongPlanChildItem>(m_AttriList.m_lstGameObj[28]));
        shenTongPlanChildItems4.Add(CheckAndAddComp<ShenTongPlanChildItem>(m_AttriList.m_lstGameObj[29]));
        shenTongPlanChildItems4.Add(CheckAndAddComp<ShenTongPlanChildItem>(m_AttriList.m_lstGameObj[30]));

        shenTongPlanChildItems5 = new List<ShenTongPlanChildItem>();
        shenTongPlanChildItems5.Add(CheckAndAddComp<ShenTongPlanChildItem>(m_AttriList.m_lstGameObj[31]));
        shenTongPlanChildItems5.Add(CheckAndAddComp<ShenTongPlanChildItem>(m_AttriList.m_lstGameObj[32]));
        shenTongPlanChildItems5.Add(CheckAndAddComp<ShenTongPlanChildItem>(m_AttriList.m_lstGameObj[33]));
        m_ScrollView = m_AttriList.m_lstGameObj[34].GetComponent<UIScrollView>();

        //按钮
        planTabs = new List<GameObject>();
        planTabs.Add(m_AttriList.m_lstGameObj[0]);
        planTabs.Add(m_AttriList.m_lstGameObj[1]);
        planTabs.Add(m_AttriList.m_lstGameObj[2]);
        skillChildItemGrid = m_AttriList.m_lstGameObj[12].GetComponent<UIGrid>();
        activeMarkIcon = m_AttriList.m_lstGameObj[13];
        recommendPlanBtn = m_AttriList.m_lstGameObj[16];
        renamePlanBtn = m_AttriList.m_lstGameObj[17];
        renamePanel = m_AttriList.m_lstGameObj[18];
        renameOkBtn = m_AttriList.m_lstGameObj[19];
        renameCancelBtn = m_AttriList.m_lstGameObj[20];
        renameCloseBtn = m_AttriList.m_lstGameObj[21];
        mInput = m_AttriList.m_lstGameObj[22].GetComponent<UIInput>();
        mInput.onChange.Add(new EventDelegate(OnNameInputValueChange));
    }


    public override void OnEnable()
    {
        // The rename event is registered here and removed in OnDisable. Child rows are filled
        // before InitPlan, so they receive the tab index from the previous visit.
        CEventManager.Instance.RegisterEvent<string>(EEventType.Event_ChangeShenTongName, OnReName);
        InitShenTongData();
        InitPlan();
        //天赋内拖动到天赋界面标记，Ctrl测试
        if (fromShenTongMark)
        {
            int index = GameManager.gameManager.PlayerDataPool.ActiveChangeShenTongId;
            shenTongPlanTabs[index].OnClick();
        }
        else
        {
            ShenTongPlanTab.selectTab.OnClick();
        }
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<string>(EEventType.Event_ChangeShenTongName, OnReName);
        // Effect coroutines are stopped before SyncSkillList pushes any plan edits made while the
        // panel was open.
        for (int i = 0; i < shenTongPlanItems.Count; i++)
        {
            shenTongPlanItems[i].RemoveEffectCor();
        }
        SyncSkillList();
    }

    /// <summary>
    /// For each row, the grouped entry is the variant returned by GetChangeJobBaseSkill, not the
    /// row itself. A mapped id already in the group is skipped, so two rows mapping to one id add a
    /// single entry.
    /// </summary>
    private void InitData()
    {
        List<FB_SkillEx> skillExData = FB_SkillExProvider.Instance.ListData;
        for (int i = 0; i < skillExData.Count; i++)
        {
            int baseId = skillExData[i].BaseId;
            if (skillData.ContainsKey(baseId))
            {
                var value = skillData[baseId];
                int tempSkillId = GameManager.gameManager.PlayerDataPool.GetChangeJobBaseSkill(skillExData[i].SkillExID);
                if (!value.Exists(ex => ex.SkillExID == tempSkillId))
                {
                    var ex = FB_SkillExProvider.Instance.GetDataById(tempSkillId);
                    skillData[baseId].Add(ex);
                }
            }
            else
            {
                List<FB_SkillEx> list = new List<FB_SkillEx>();
                int tempSkillId = GameManager.gameManager.PlayerDataPool.GetChangeJobBaseSkill(skillExData[i].SkillExID);
                var ex = FB_SkillExProvider.Instance.GetDataById(tempSkillId);
                list.Add(ex);
                skillData.Add(baseId, list);
            }
        }
    }

    /// <summary>
    /// MenPai 10, 20 and 30 choose baseIndex 1100, 1200 and 1300, and any other value chooses 1400.
    /// The group at baseIndex feeds the fifth row as base attacks, and baseIndex+1 to +4 feed rows
    /// 1-4. A missing key throws KeyNotFoundException.
    /// </summary>
    private void InitShenTongData()
    {
        int menpai;
        int baseIndex = 0;
        menpai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;
        if (menpai == 10) { baseIndex = 1100; }
        else if (menpai == 20) { baseIndex = 1200; }
        else if (menpai == 30) { baseIndex = 1300; }
        else { baseIndex = 1400; }

        InitShenTongList(true, skillData[baseIndex], shenTongPlanChildItems5);
        InitShenTongList(false, skillData[baseIndex + 1], shenTongPlanChildItems1);
        InitShenTongList(false, skillData[baseIndex + 2], shenTongPlanChildItems2);
        InitShenTongList(false, skillData[baseIndex + 3], shenTongPlanChildItems3);
        InitShenTongList(false, skillData[baseIndex + 4], shenTongPlanChildItems4);
        skillChildItemGrid.Reposition();
    }

    /// <summary>
    /// Every child item is initialised from the same group. Index 0 of the group is never shown.
    /// </summary>
    private void InitShenTongList(bool isPuGong, List<FB_SkillEx> skillList, List<ShenTongPlanChildItem> vList)
    {
        for (int i = 0; i < vList.Count; i++)
        {
            // Ordinary rows take list positions 1, 2, 3. Base-attack rows take 4, 8, 11, so i=1
            // reads skillList[8], and the group needs at least 12 entries.
            int listIndex = i + 1;
            if (isPuGong)
            {
                if (i == 0) { listIndex = 4; }
                else if (i == 1) { listIndex = 8; }
                else if (i == 2) { listIndex = 11; }
            }
            ShenTongPlanChildItem item = vList[i];

            OwnSkillData ownData = GetOwnSkillData(skillList[listIndex].SkillExID);
            item.Init(skillList[listIndex], ownData, OnPlanChildItemClick, m_shenTongTabIndex);
        }
    }

    /// <summary>
    /// Expects at least three entries in ChangeShenTong, one per tab. The tab whose index equals
    /// ActiveChangeShenTongId is clicked during setup.
    /// </summary>
    private void InitPlan()
    {
        List<SMDChangeShenTongInfo> infoList = GameManager.gameManager.PlayerDataPool.ChangeShenTong;
        int activeId = GameManager.gameManager.PlayerDataPool.ActiveChangeShenTongId;
        for (int i = 0; i < shenTongPlanTabs.Count; i++)
        {
            shenTongPlanTabs[i].Init(i, infoList[i], OnShenTongTabClick);
            if (activeId == i)
            {
                shenTongPlanTabs[i].OnClick();
            }
        }
    }

    private void OnShenTongTabClick(int index, SMDChangeShenTongInfo info)
    {
        // The slots are refreshed before m_shenTongTabIndex changes. The activeMarkIcon shows only
        // when the clicked tab is the server-active plan, not merely the selected one.
        ShowActivitySkillList(info.ActiveSkill);

        bool isActive = GameManager.gameManager.PlayerDataPool.ActiveChangeShenTongId == index;
        //tab
        m_shenTongTabIndex = index;

        //选中
        activeMarkIcon.SetActive(isActive);
        //通知神通界面
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenTongSelect, m_shenTongTabIndex);
    }

    /// <summary>
    /// 设置被激活技能
    /// </summary>
    /// <param name="activeSkillId"></param>
    private void ShowActivitySkillList(List<int> activeSkillId)
    {
        // The i-th active id fills plan slot i, so more than five ids would overrun
        // shenTongPlanItems. Ids with no table row leave that slot as it was, and base attacks
        // skip the tween.
        for (int i = 0; i < activeSkillId.Count; i++)
        {
            int id = activeSkillId[i];
            FB_SkillEx skillData = FB_SkillExProvider.Instance.GetDataById(id);
            if (skillData != null)
            {
                shenTongPlanItems[i].Init(skillData, OnPlanItemClick);
                if (fromShenTongMark)
                {
                    int effectid = ShenTongSkillItem.selectItem.info.SkillExID;
                }

                if (!skillData.IsPuGong)
                {
                    shenTongPlanItems[i].PlayTween(i);
                }
            }
        }

        fromShenTongMark = false;
    }

    private void OnPlanItemClick(FB_SkillEx info)
    {

        // BaseId % 100 picks the child row; for example, BaseId 1203 gives 3 and row 3. Values
        // above 4 leave shenTongList empty, so nothing is selected.
        List<FB_SkillEx> skillExs = skillData[info.BaseId];
        
        shenTongList.Clear();
        scrollViewPos = m_ScrollView.transform.localPosition;
        int index = info.BaseId % 100;

        switch (index)
        {
            case 0:
                shenTongList.AddRange(shenTongPlanChildItems5);
                // Only rows 0 and 1 move the scroll view, easing it to y 101 or -1 with strength
                // 10. The other rows keep the current scroll position.
                scrollViewPos.y = 101;
                SpringPanel.Begin(m_ScrollView.gameObject, scrollViewPos, 10);
                break;
            case 1:
                shenTongList.AddRange(shenTongPlanChildItems1);
                scrollViewPos.y = -1;
                SpringPanel.Begin(m_ScrollView.gameObject, scrollViewPos, 10);
                break;
            case 2:
                shenTongList.AddRange(shenTongPlanChildItems2);
                break;
            case 3:
                shenTongList.AddRange(shenTongPlanChildItems3);
                break;
            case 4:
                shenTongList.AddRange(shenTongPlanChildItems4);
                break;
            default:
                break;
        }

        for (int i = 0; i < shenTongList.Count; i++)
        {
            int listIndex = i + 1;
            // Uses the same position mapping as InitShenTongList, so child i is clicked only when
            // its group entry has the same SkillExID as the clicked slot.
            if (info.IsPuGong)
            {
                if (i == 0) { listIndex = 4; }
                else if (i == 1) { listIndex = 8; }
                else if (i == 2) { listIndex = 11; }
            }
            var item = shenTongList[i];
            if (skillExs[listIndex].SkillExID == info.SkillExID)
            {
                item.OnClick();
            }

        }
    }

    /// <summary>
    /// Linear scan of the player's owned skills; entries with a negative SkillId never match.
    /// </summary>
    private OwnSkillData GetOwnSkillData(int skillId)
    {
        OwnSkillData[] ownData = GameManager.gameManager.PlayerDataPool.OwnSkillInfo;
        for (int i = 0; i < ownData.Length; i++)
        {
            var skillkey = ownData[i].SkillId;
            if (skillkey >= 0 && skillkey == skillId)
            {
                return ownData[i];
            }
        }
        // A fresh default object is returned when nothing matches, so callers never receive null.
        return new OwnSkillData();
    }


    private void OnPlanChildItemClick(FB_SkillEx skillEx)
    {
        //如果当前子技能已经为选中状态时，再点击饱和
        bool mark = false;
        ShenTongPlanItem curItem = null;
        // Rows map to slots in reverse: 0 to slot 0, 1 to slot 4, 2 to slot 3, 3 to slot 2, 4 to
        // slot 1.
        int index = skillEx.BaseId % 100;
        switch (index)
        {
            case 0:
                if (ShenTongPlanItem.selectItem != null && ShenTongPlanItem.selectItem == shenTongPlanItems[0])
                {
                    mark = true;
                }
                curItem = shenTongPlanItems[0];
                break;
            case 1:
                if (ShenTongPlanItem.selectItem != null && ShenTongPlanItem.selectItem == shenTongPlanItems[4])
                {
                    mark = true;
                }
                curItem = shenTongPlanItems[4];
                break;
            case 2:
                if (ShenTongPlanItem.selectItem != null && ShenTongPlanItem.selectItem == shenTongPlanItems[3])
                {
                    mark = true;
                }
                curItem = shenTongPlanItems[3];
                break;
            case 3:
                if (ShenTongPlanItem.selectItem != null && ShenTongPlanItem.selectItem == shenTongPlanItems[2])
                {
                    mark = true;
                }
                curItem = shenTongPlanItems[2];
                break;
            case 4:
                if (ShenTongPlanItem.selectItem != null && ShenTongPlanItem.selectItem == shenTongPlanItems[1])
                {
                    mark = true;
                }
                curItem = shenTongPlanItems[1];
                break;
            default:
                break;
        }
        curItem.Init(skillEx, OnPlanItemClick);
        // When the target slot is already selected, it is re-initialised but not clicked again, so
        // OnPlanItemClick is not re-run for it.
        if (!mark)
        {
            curItem.OnClick();
        }
        ShenTongPlanItem.selectItem = curItem;
        //value id 部分
        List<int> activeSkillId = ShenTongPlanTab.selectTab.Info.ActiveSkill;
        // Each active entry with the same BaseId is overwritten in place with the chosen variant.
        // The effect and update event fire only when the id actually changes, and the server
        // learns of the edit on the next SyncSkillList.
        for (int i = 0; i < activeSkillId.Count; i++)
        {
            int id = activeSkillId[i];
            FB_SkillEx oldSkillEx = FB_SkillExProvider.Instance.GetDataById(id);
            if (oldSkillEx.BaseId == skillEx.BaseId)
            {
                if (activeSkillId[i] != skillEx.SkillExID)
                {
                    activeSkillId[i] = skillEx.SkillExID;

                    // Removing the group first keeps a single copy of the effect, which is
                    // attached to the newly selected slot.
                    string effectName = skillEx.IsPuGong ? effectName_1 : effectName_2;
                    EffectManager.Instance.RemoveByGroupName(effectName);
                    EffectManager.Instance.CreateEffect(effectName, ShenTongPlanItem.selectItem.gameObject, 0, effectName, 1000, null);
                    CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenTongSelect, m_shenTongTabIndex);

                }
            }
        }
    }

    private void OnActivePlanClick(GameObject go)
    {
        GameManager.gameManager.PlayerDataPool.ActiveChangeShenTongId = ShenTongPlanTab.selectTab.Index;

        //选中
        activeMarkIcon.SetActive(true);

        SyncSkillList();
        MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(1737, ShenTongPlanTab.selectTab.Info.Name));
    }

    /// <summary>
    /// SureRecommendPlan runs only when the confirmation box is accepted.
    /// </summary>
    private void OnRecommendPlanClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EnumSoundType.Button);

        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1735), null, SureRecommendPlan);
    }

    /// <summary>
    /// Each active skill is replaced by the variant at position tab index + 1 in its group. Base
    /// attacks remap 1, 2, 3 to 4, 8, 11, so tab 1 picks position 2, or 8 for a base attack.
    /// </summary>
    private void SureRecommendPlan()
    {
        List<int> activeSkillId = ShenTongPlanTab.selectTab.Info.ActiveSkill;
        for (int i = 0; i < activeSkillId.Count; i++)
        {
            FB_SkillEx oldSkillEx = FB_SkillExProvider.Instance.GetDataById(activeSkillId[i]);
            if (oldSkillEx != null)
            {
                var value = skillData[oldSkillEx.BaseId];
                int j = ShenTongPlanTab.selectTab.Index + 1;
                //普攻技能ID特殊化，只有三个
                if (oldSkillEx.IsPuGong)
                {
                    if (j == 1){ j = 4; }
                    else if (j == 2){ j = 8; }
                    else if (j == 3){ j = 11; }
                }

                int curSkillId = value[j].SkillExID;
                OwnSkillData ownSkillData = GetOwnSkillData(curSkillId);
                // The swap is made only when the player owns the variant at level 1 or more;
                // otherwise the old skill stays.
                if (ownSkillData.SkillLevel > 0)
                {
                    string effectName = oldSkillEx.IsPuGong ? effectName_1 : effectName_2;
                    if (activeSkillId[i] != curSkillId)
                    {
                        activeSkillId[i] = curSkillId;
                        EffectManager.Instance.RemoveByGroupName(effectName);
                        EffectManager.Instance.CreateEffect(effectName, shenTongPlanItems[i].gameObject, 0, effectName, 1000, null);
                    }
                }
            }
        }

        //修改重命名
        FB_ClientConfig info = FB_ClientConfigProvider.Instance.GetDataById(2104 + ShenTongPlanTab.selectTab.Index);
        // The plan name is reset from the client config row at 2104 plus the tab index, when that
        // row exists.
        if (info != null)
        {
            ShenTongPlanTab.selectTab.Info.Name = info.StringParam;
            ShenTongPlanTab.selectTab.ChangeName(info.StringParam);
        }
        MessageTipManager.ShowTips(1736);
        // Re-clicking the tab refreshes the slots with the edited ids.
        ShenTongPlanTab.selectTab.OnClick();
    }

    private void OnReNamePlanClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EnumSoundType.Button);
        // The input is cleared each time the panel opens.
        UIAnimationUtil.AddPopUIAnimation(2, renamePanel);
        mInput.value = "";
    }

    public void OnNameInputValueChange()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EnumSoundType.Button);
        // Line breaks are stripped as they are typed, so a name stays on one line. The button
        // sound plays on every change.
        if (mInput.value.Contains("\n"))
        {
            mInput.value = mInput.value.Replace("\n", "");
        }
    }

    private void OnReNamePlanOk(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EnumSoundType.Button);
        int length = GetLength(mInput.value);
        // A valid name is 1 to 8 length units as counted by GetLength. The panel closes only when
        // the server's Event_ChangeShenTongName reaches OnReName.
        if (length <= 0 || length > 8)
        {
            MessageTipManager.ShowTips(200003);
            return;
        }

        CG_SetShenTongName msg = new CG_SetShenTongName();
        msg.name = mInput.value;
        NetworkSystem.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Applies the confirmed name to the selected tab, then closes the panel and re-sends the
    /// plans.
    /// </summary>
    private void OnReName(string name)
    {
        ShenTongPlanTab.selectTab.Info.Name = name;
        ShenTongPlanTab.selectTab.ChangeName(name);
        renamePanel.SetActive(false);
        SyncSkillList();
    }

    /// <summary>
    /// ASCIIEncoding turns each non-ASCII character into byte 63, so such characters count two and
    /// ASCII ones count one; "ab" plus one Chinese character gives 4. A typed '?' also counts two.
    /// </summary>
    private int GetLength(string str)
    {
        ASCIIEncoding n = new ASCIIEncoding();
        byte[] bytes = n.GetBytes(str);

        int length = 0;
        for (int i = 0; i <= bytes.Length - 1; i++)
        {
            if (bytes[i] == 63)//63:代表一个字符占两个字节
            {
                length++;
            }
            length++;
        }
        return length;
    }

    private void OnReNamePlanCancel(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EnumSoundType.Button);
        renamePanel.SetActive(false);
    }

    private void OnReNamePlanClose(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EnumSoundType.OpenClose);
        renamePanel.SetActive(false);
    }

    /// <summary>
    /// Sends the active plan id and every plan in ChangeShenTong, then fires Event_UpdateSkillInfo
    /// with false. It is static so it can run without an open panel.
    /// </summary>
    public static void SyncSkillList()
    {
        List<SMDChangeShenTongInfo> infoList = GameManager.gameManager.PlayerDataPool.ChangeShenTong;

        CG_ChangeActiveChangeShenTong msg = new CG_ChangeActiveChangeShenTong();
        msg.ActiveId = GameManager.gameManager.PlayerDataPool.ActiveChangeShenTongId;
        msg.ChangeShenTongInfo.AddRange(infoList);
        NetworkSystem.Instance.SendMessage(msg);

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateSkillInfo, false);
    }

    /// <summary>
    /// Every plan is scanned. When the change-job row for MenPai + 1 has Type 1, each occurrence of
    /// its first parameter is replaced by its second.
    /// </summary>
    public static void ChangeSTAfterChangeJob()
    {
        List<SMDChangeShenTongInfo> infoList = GameManager.gameManager.PlayerDataPool.ChangeShenTong;
        Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
        // Nothing is changed or synced when there is no main player.
        if (mainPlayer == null) return;
        var cj = FB_ChangeJobBaseProvider.Instance.GetDataById(mainPlayer.MenPai + 1);
        for (int i = 0; i < infoList.Count; i++)
        {
            SMDChangeShenTongInfo item = infoList[i];
            var list = item.ActiveSkill;
            for (int j = 0; j < list.Count; j++)
            {
                if (cj.Type == 1)
                {
                    if (cj.GetParamList(0) == list[j])
                    {
                        list[j] = cj.GetParamList(1);
                    }
                }
            }
        }
        // Sync runs even when no skill was replaced.
        SyncSkillList();
    }
}
