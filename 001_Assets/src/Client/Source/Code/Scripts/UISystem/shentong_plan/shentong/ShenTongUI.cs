/*
 * Runs one tab of the skill UI. It lists the player's ShenTong skills as left-hand items, shows
 * each skill's variants as right-hand child items, fills a detail panel with level rows, cooldown
 * and upgrade cost, and sends upgrade requests to the server. Awake binds widgets, hooks the
 * buttons and groups the skill table by BaseId into skillData. OnEnable then builds the left list
 * and selects an item, which cascades through OnSkillItemClick into OnSkillChildItemClick. The
 * server's reply arrives as Event_UpdateSTLevelUpItem and is handled by LevelUpResult, which
 * rewrites the per-job active skill lists and re-evaluates the red-dot hints.
 */
using System;
using System.Collections.Generic;
using Games.ActorModle.Player;
using Games.Item;
using Games.SkillModle;
using Shark;
using UnityEngine;

// 神通 tab
public class ShenTongUI : ComponentBase
{
    /// <summary>
    /// Filled by InitData: maps each BaseId to its FB_SkillEx rows after job remapping, in table
    /// order. Child items are read by position, so ordinary skills need at least 4 rows and PuGong
    /// skills at least 12, because index 11 is used.
    /// </summary>
    private Dictionary<int, List<FB_SkillEx>> skillData = new Dictionary<int, List<FB_SkillEx>>();
    private List<bool> skillRetPointList = new List<bool>();
    
    /// <summary>
    /// Five left-hand items, matched by position to the entries of
    /// PlayerDataPool.GetShenTongList().
    /// </summary>
    private List<ShenTongSkillItem> shenTongSkillItems;
    private List<ShenTongSkillChildItem> shenTongSkillChildItems;
    /// <summary>
    /// Ten level rows in the detail panel; row m shows ShenTong level m + 1. AttrItem1..AttrItem10
    /// below point at the same ten objects.
    /// </summary>
    private List<ShenTongAddAttrItem> AttrItems;

    private UILabel curLevelTitle;
    private UILabel curLevelTitle1;
    private UILabel curLevelDes;
    private UILabel curLevelDes1;
    private UILabel curCDTime;

    private UILabel nextLevelTitle;
    private UILabel nextLevelTitle1;
    private UILabel nextLevelDes1;

    private GameObject activeBtn;
    private GameObject btnRedPoint;
    private GameObject levelUpBtn;
    private GameObject maxLevelBtn;
    private GameObject levelUpNeedItem;
    private UIItemCtrl needItem;
    private GameObject shentongPlanBtn;
    private GameObject levelUpBtnEffect;

    private UIGrid skillChildItemGrid;
    private GameObject panel0;
    private GameObject panel1;
    private GameObject Collider0;
    private GameObject Collider1;


    private UILabel m_ShenTongName1;
    private UILabel m_Attack1;
    private UILabel m_Defense1;
    private UILabel m_Blood1;
    private UILabel m_AddAttr1;

    private UILabel m_ShenTongName2;
    private UILabel m_Attack2;
    private UILabel m_Defense2;
    private UILabel m_Blood2;
    private UILabel m_AddAttr2;

    private UITable attrTable;
    private UIScrollView m_scrollview;
    private ShenTongAddAttrItem addAttrItem1;
    private ShenTongAddAttrItem addAttrItem2;
    private ShenTongAddAttrItem addAttrItem3;
    private ShenTongAddAttrItem addAttrItem4;
    private ShenTongAddAttrItem addAttrItem5;
    private ShenTongAddAttrItem addAttrItem6;
    private ShenTongAddAttrItem addAttrItem7;
    private ShenTongAddAttrItem addAttrItem8;

    private ShenTongAddAttrItem AttrItem1;
    private ShenTongAddAttrItem AttrItem2;
    private ShenTongAddAttrItem AttrItem3;
    private ShenTongAddAttrItem AttrItem4;
    private ShenTongAddAttrItem AttrItem5;
    private ShenTongAddAttrItem AttrItem6;
    private ShenTongAddAttrItem AttrItem7;
    private ShenTongAddAttrItem AttrItem8;
    private ShenTongAddAttrItem AttrItem9;
    private ShenTongAddAttrItem AttrItem10;
    private UICenterOnChild CenterOnChild;
    /// <summary>
    /// Set by SetNeedItem and read by ActiveBtnClick. When SetNeedItem gets a null level row, it
    /// returns early and this keeps its previous value.
    /// </summary>
    private bool isEnough;
    private string effectName_1 = "WSUIeffect/WS_UI_jinengshengji_02";
    private string effectName_3 = "WSUIeffect/WS_UI_djshiyong_01";
    private Vector3 m_Transform0;
    private Vector3 m_Transform1;
    private int m_CurrentSkillItemIndex;
    /// <summary>
    /// Holds the value from UIManager.GetCacheUIInfo() only while OnEnable builds the list, and is
    /// -1 at all other times. A value above 1000 forces the selection: the tens digit picks the
    /// left item and the units digit picks the child item.
    /// </summary>
    private int cacheId = -1;

    /// <summary>
    /// Write-only. Setting a different index springs panel1 back to m_Transform1, its local
    /// position captured in InitAttr, with strength 1000. Setting the same index leaves the scroll
    /// position where it is.
    /// </summary>
    private int CurrentSkillItemIndex
    {
        set
        {
            if (m_CurrentSkillItemIndex != value)
            {
                m_CurrentSkillItemIndex = value;
                SpringPanel.Begin(panel1, m_Transform1, 1000);
            }
        }
    }

    /// <summary>
    /// The order matters: widgets must be bound before the click handlers are attached, and
    /// skillData must exist before OnEnable builds the list from it.
    /// </summary>
    public override void Awake()
    {
        InitAttr();
        UIEventListener.Get(shentongPlanBtn).onClick = SwitchTab;
        UIEventListener.Get(activeBtn).onClick = ActiveBtnClick;
        // Both the activate and level-up buttons send the same upgrade request. Only one of them
        // is visible at a time, depending on the current ShenTong level.
        UIEventListener.Get(levelUpBtn).onClick = ActiveBtnClick;
        InitData();
        OnEnable();
    }

    private AttributeList m_AttriList;
    /// <summary>
    /// Binds widgets by fixed index from the prefab's AttributeList: game objects 0–4 are left
    /// items, 5–8 child items, 23–30 and 31–40 level rows, and labels 0–7 are texts. Changing the
    /// prefab's list order breaks this mapping.
    /// </summary>
    private void InitAttr()
    {
        m_AttriList = GetAttrList();
        shenTongSkillItems = new List<ShenTongSkillItem>
        {
            this.CheckAndAddComp<ShenTongSkillItem>(m_AttriList.m_lstGameObj[0]),
            this.CheckAndAddComp<ShenTongSkillItem>(m_AttriList.m_lstGameObj[1]),
            this.CheckAndAddComp<ShenTongSkillItem>(m_AttriList.m_lstGameObj[2]),
            this.CheckAndAddComp<ShenTongSkillItem>(m_AttriList.m_lstGameObj[3]),
            this.CheckAndAddComp<ShenTongSkillItem>(m_AttriList.m_lstGameObj[4])
        };

        shenTongSkillChildItems = new List<ShenTongSkillChildItem>
        {
            this.CheckAndAddComp<ShenTongSkillChildItem>(m_AttriList.m_lstGameObj[5]),
            this.CheckAndAddComp<ShenTongSkillChildItem>(m_AttriList.m_lstGameObj[6]),
            this.CheckAndAddComp<ShenTongSkillChildItem>(m_AttriList.m_lstGameObj[7]),
            this.CheckAndAddComp<ShenTongSkillChildItem>(m_AttriList.m_lstGameObj[8])
        };
        attrTable = m_AttriList.m_lstGameObj[9].GetComponent<UITable>();
        CenterOnChild = attrTable.transform.GetComponent<UICenterOnChild>();
        activeBtn = m_AttriList.m_lstGameObj[10];
        btnRedPoint  = m_AttriList.m_lstGameObj[11];
        levelUpBtn = m_AttriList.m_lstGameObj[12];
        maxLevelBtn = m_AttriList.m_lstGameObj[13];
        levelUpNeedItem = m_AttriList.m_lstGameObj[14];
        needItem = this.CheckAndAddComp<UIItemCtrl>(m_AttriList.m_lstGameObj[15]);
        shentongPlanBtn = m_AttriList.m_lstGameObj[16];
        levelUpBtnEffect = m_AttriList.m_lstGameObj[17];
        skillChildItemGrid = m_AttriList.m_lstGameObj[18].GetComponent<UIGrid>();
        panel1 = m_AttriList.m_lstGameObj[19];
        m_scrollview = panel1.GetComponent<UIScrollView>();
        panel0 = m_AttriList.m_lstGameObj[20];
        Collider0 = m_AttriList.m_lstGameObj[21];
        Collider1 = m_AttriList.m_lstGameObj[22];
        addAttrItem1 = this.CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[23]);
        addAttrItem2 = this.CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[24]);
        addAttrItem3 = this.CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[25]);
        addAttrItem4 = this.CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[26]);
        addAttrItem5 = this.CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[27]);
        addAttrItem6 = this.CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[28]);
        addAttrItem7 = this.CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[29]);
        addAttrItem8 = this.CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[30]);

        AttrItems = new List<ShenTongAddAttrItem>()
        {
            this.CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[31]),
            this.CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[32]),
            this.CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[33]),
            this.CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[34]),
            this.CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[35]),
            this.CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[36]),
            this.CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[37]),
            this.CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[38]),
            this.CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[39]),
            this.CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[40]),
        };

        AttrItem1 = this.CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[31]);
        AttrItem2 = this.CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[32]);
        AttrItem3 = this.CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[33]);
        AttrItem4 = this.CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[34]);
        AttrItem5 = this.CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[35]);
        AttrItem6 = this.CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[36]);
        AttrItem7 = this.CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[37]);
        AttrItem8 = this.CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[38]);
        AttrItem9 = this.CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[39]);
        AttrItem10 = this.CheckAndAddComp<ShenTongAddAttrItem>(m_AttriList.m_lstGameObj[40]);


        curLevelTitle = m_AttriList.m_lstLabel[0];
        curLevelDes = m_AttriList.m_lstLabel[1];
        curLevelTitle1 = m_AttriList.m_lstLabel[2];
        curLevelDes1 = m_AttriList.m_lstLabel[3];
        nextLevelTitle1 = m_AttriList.m_lstLabel[4];
        nextLevelDes1 = m_AttriList.m_lstLabel[5];
        m_ShenTongName2 = m_AttriList.m_lstLabel[6];
        curCDTime = m_AttriList.m_lstLabel[7];
        // The panels' starting local positions are stored here, before any scrolling, so that
        // CurrentSkillItemIndex can spring panel1 back to them.
        m_Transform0 = new Vector3(panel0.transform.localPosition.x, panel0.transform.localPosition.y, panel0.transform.localPosition.z);
        m_Transform1 = new Vector3(panel1.transform.localPosition.x, panel1.transform.localPosition.y, panel1.transform.localPosition.z);
    }

    public override void OnEnable()
    {
        // The handler is registered here and removed in OnDisable, so upgrade results are
        // processed only while the tab is enabled.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateSTLevelUpItem, LevelUpResult);
        cacheId = UIManager.GetCacheUIInfo();
        ShowActivitySkillList();
        // The cached selection applies only to this first build. Later clicks call
        // OnSkillItemClick with cacheId at -1, so they are not overridden.
        cacheId = -1;
    }

    public override void OnDisable()
    {
        // Stops each left item's effect coroutine, and removes both upgrade effect groups, so no
        // effects keep playing once the tab is hidden.
        for (int i = 0; i < shenTongSkillItems.Count; i++)
        {
            shenTongSkillItems[i].RemoveEffectCor();
        }
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateSTLevelUpItem, LevelUpResult);
        EffectManager.Instance.RemoveByGroupName(effectName_1);
        EffectManager.Instance.RemoveByGroupName(effectName_3);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// Groups every FB_SkillEx row by BaseId. Each row's id is first mapped through
    /// GetChangeJobBaseSkill, and the mapped row is stored under the original row's BaseId.
    /// </summary>
    private void InitData()
    {
        List<FB_SkillEx> dataList = FB_SkillExProvider.Instance.ListData;

        for (int i = 0; i < dataList.Count; i++)
        {
            int baseId = dataList[i].BaseId;
            // Duplicates are checked only when the BaseId already exists: two rows that map to the
            // same SkillExID are stored once.
            if (skillData.ContainsKey(baseId))
            {
                var temp = skillData[baseId];
                int tempSkillId = GameManager.gameManager.PlayerDataPool.GetChangeJobBaseSkill(dataList[i].SkillExID);
                if (!temp.Exists((ex) => { return ex.SkillExID == tempSkillId; }))
                {
                    FB_SkillEx fb_SkillEx = FB_SkillExProvider.Instance.GetDataById(tempSkillId);
                    skillData[baseId].Add(fb_SkillEx);
                }
            }
            else
            {
                List<FB_SkillEx> exList = new List<FB_SkillEx>();
                int tempSkillId = GameManager.gameManager.PlayerDataPool.GetChangeJobBaseSkill(dataList[i].SkillExID);
                FB_SkillEx fb_SkillEx = FB_SkillExProvider.Instance.GetDataById(tempSkillId);
                exList.Add(fb_SkillEx);
                skillData.Add(baseId, exList);
            }
        }
    }

    // 展开技能栏
    private void ShowActivitySkillList()
    {
        // Fills the left items and chooses which one to select. For each active id, non-ShenTong
        // and non-PuGong rows are swapped for the row with id + 1. The item then shows the first
        // child variant that has a red dot, or the row itself if none has one. The first item
        // whose BaseId has any red dot becomes the default selection, or item 0 if none does.
        int currentIndex = 0;
        int itemState = 0;
        bool suoyinqiangzao = false;
        List<FB_SkillEx> exList = new List<FB_SkillEx>();
        List<int> ActiveSkillIDList = GameManager.gameManager.PlayerDataPool.GetShenTongList(); // 神通技能ID
        for (int i = 0; i < ActiveSkillIDList.Count; i++)
        {
            int tempSkillId = ActiveSkillIDList[i];
            FB_SkillEx vTabSkillEx = FB_SkillExProvider.Instance.GetDataById(tempSkillId);
            if (vTabSkillEx != null)
            {
                if (vTabSkillEx.IsShenTong == false && vTabSkillEx.IsPuGong == false)
                {
                    vTabSkillEx = FB_SkillExProvider.Instance.GetDataById(tempSkillId + 1);
                }

                if (vTabSkillEx != null)
                {
                    exList = skillData[vTabSkillEx.BaseId];
                    for (int j = 0; j < shenTongSkillChildItems.Count; j++)
                    {
                        currentIndex = j;
                        // PuGong variants are spread through the list, so child positions 0,1,2,3
                        // read exList entries 0,4,8,11. Other skills read entries 0 to 3 directly.
                        if (vTabSkillEx.IsPuGong)
                        {
                            if (j == 0)
                            {
                                currentIndex = 0;
                            }
                            else if (j == 1)
                            {
                                currentIndex = 4;
                            }
                            else if (j == 2)
                            {
                                currentIndex = 8;
                            }
                            else if (j == 3)
                            {
                                currentIndex = 11;
                            }
                        }
                        FB_SkillEx info = exList[currentIndex];
                        bool redPointState = CheckRedPoint_3(info);
                        if (redPointState)
                        {
                            vTabSkillEx = info;
                            break;
                        }
                    }
                    // 左边图标
                    shenTongSkillItems[i].Init(vTabSkillEx, OnSkillItemClick);
                    if (CheckRedPoint_2(vTabSkillEx) && !suoyinqiangzao)
                    {
                        itemState = i;
                        suoyinqiangzao = true;
                    }
                    // Only non-PuGong items get the entrance tween, with their position used as
                    // the tween index.
                    if (!vTabSkillEx.IsPuGong)
                    {
                        shenTongSkillItems[i].PlayTween(i);
                    }
                }
            }
        }
        
        // Worked example: cacheId 1021 gives 1021 % 1000 = 21, then 21 / 10 = 2, so left item 2 is
        // clicked. A cacheId of 1000 or less keeps the red-dot choice.
        itemState = cacheId > 1000 ? cacheId % 1000 / 10 : itemState;
        shenTongSkillItems[itemState].OnClick();
    }

    // 点击左边图标
    private void OnSkillItemClick(FB_SkillEx info, bool isByClick)
    {
        // Called by a left item with its FB_SkillEx. Fills the four child items from skillData
        // using the same position map as ShowActivitySkillList, with each child's owned-skill
        // data, and keeps the child whose id matches info as the one to select.
        var exList = skillData[info.BaseId];
        ShenTongSkillChildItem clickItem = null;
        for (int i = 0; i < shenTongSkillChildItems.Count; i++)
        {
            int startId = i;
            if (info.IsPuGong)
            {
                if (i == 0)
                {
                    startId = 0;
                }
                else if (i == 1)
                {
                    startId = 4;
                }
                else if (i == 2)
                {
                    startId = 8;
                }
                else if (i == 3)
                {
                    startId = 11;
                }
            }

            var skillChild = shenTongSkillChildItems[i];
            var ownSkillData = GetOwnSkillData(exList[startId].SkillExID);
            skillChild.Init(exList[startId], ownSkillData, OnSkillChildItemClick, startId);
            // 右边栏
            if (exList[startId].SkillExID == info.SkillExID)
            {
                clickItem = skillChild;
            }
        }

        // isShenTong is fixed at true, so child 0 is always hidden, child 1 is always shown, and
        // the grid is re-laid out to close the gap.
        bool isShenTong = true;
        shenTongSkillChildItems[0].gameObject.SetActive(!isShenTong);
        shenTongSkillChildItems[1].gameObject.SetActive(isShenTong);
        skillChildItemGrid.Reposition();

        // When the clicked row is not itself a ShenTong row, child 1 is selected instead of the
        // matching child.
        if (isShenTong && !info.IsShenTong)
        {
            clickItem = shenTongSkillChildItems[1];
        }

        // Units digit of the cached id picks the child; 0 becomes 1 because child 0 is hidden. For
        // cacheId 1021, child 1 is selected.
        if (cacheId > 1000)
        {
            int i = cacheId % 10;
            i = i == 0 && isShenTong ? 1 : i;
            clickItem = shenTongSkillChildItems[i];
        }
        
        // A real click runs the child's full OnClick. Otherwise only OnUpdateAttr is called. The
        // child was given OnSkillChildItemClick as its callback in Init above.
        if (isByClick)
        {
            clickItem.OnClick();
        }
        else
        {
            clickItem.OnUpdateAttr();
        }
    }

    /// <summary>
    /// Linear search of the player's owned skills for an exact id match. Entries with a negative
    /// SkillId are skipped, and a miss returns default(OwnSkillData).
    /// </summary>
    private OwnSkillData GetOwnSkillData(int skillId)
    {
        var lsOwnskill = GameManager.gameManager.PlayerDataPool.OwnSkillInfo;

        for (int i = 0; i < lsOwnskill.Length; i++)
        {
            if (lsOwnskill[i].SkillId >= 0 && lsOwnskill[i].SkillId == skillId)
            {
                return lsOwnskill[i];
            }
        }

        return default(OwnSkillData);
    }
    
    // 显示右边属性栏
    private void OnSkillChildItemClick(FB_SkillEx skillEx, int index, bool isByClick)
    {
        // Fills the right panel for one child variant. The level row is looked up at TheurgyUpID +
        // the current ShenTong level, and non-ShenTong rows count as level 0. It then picks one of
        // three button states: level 0 shows Activate, a row with NextLevel > 0 shows Level Up,
        // and anything else shows Max, which hides the cost.
        bool autoReposition = false;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        var skillLevel = GameManager.gameManager.PlayerDataPool.GetSkillLevel(skillEx.SkillExID - (skillEx.SkillExID % 10));
        var ShenTongLevel = skillEx.IsShenTong ? GameManager.gameManager.PlayerDataPool.GetSkillLevel(skillEx.SkillExID) : 0;
        FB_SkillLevel dataById = FB_SkillLevelProvider.Instance.GetDataById(skillEx.TheurgyUpID + ShenTongLevel);

        Collider0.SetActive(false);
        Collider1.SetActive(true);
        panel0.SetActive(false);
        panel1.SetActive(true);
        m_ShenTongName2.text = skillEx.SkillType;
        var cdData = FB_CoolDownTimeProvider.Instance.GetDataById(skillEx.CDTimeId);
        if (cdData != null)
        {
            // The cooldown row is read by CDTimeId. Its CDTime is divided by 1000 and a dictionary
            // suffix is appended; with no cooldown row, the label keeps its previous text.
            curCDTime.text = cdData.CDTime / 1000 + StrDictionary.GetClientDictionaryString(60000039);
        }
        curLevelDes.text = skillEx.TheurgyDesc;
        curLevelTitle.text = StrDictionary.GetClientDictionaryString(1763);
        if (ShenTongLevel == 0)
        {
            for (int m = 0; m < AttrItems.Count; m++)
            {
                AttrItems[m].Init(skillEx, m + 1, ShenTongLevel, CenterOnChild, isByClick);
            }
            
            levelUpNeedItem.SetActive(true);
            activeBtn.SetActive(true);
            levelUpBtn.SetActive(false);
            maxLevelBtn.SetActive(false);
            
        }
        else if (dataById != null && dataById.NextLevel > 0)
        {
            for (int m = 0; m < AttrItems.Count; m++)
            {
                AttrItems[m].Init(skillEx, m + 1, ShenTongLevel, CenterOnChild, isByClick);
                
                // Only the level-up state sets autoReposition, and only when the current level
                // falls in rows 1–10. For example, level 3 marks AttrItems[2], which is centred
                // below on a real click.
                if (m + 1 == ShenTongLevel)
                {
                    autoReposition = true;
                }
            }

            levelUpNeedItem.SetActive(true);
            activeBtn.SetActive(false);
            levelUpBtn.SetActive(true);
            maxLevelBtn.SetActive(false);
        }
        else
        {
            for (int m = 0; m < AttrItems.Count; m++)
            {
                AttrItems[m].Init(skillEx, m + 1, ShenTongLevel, CenterOnChild, isByClick);
            }

            levelUpNeedItem.SetActive(false);
            activeBtn.SetActive(false);
            levelUpBtn.SetActive(false);
            maxLevelBtn.SetActive(true);
        }
        attrTable.Reposition();
        
        if (isByClick)
        {
            m_scrollview.ResetPosition();
        }
       
        // The index is applied after the table is repositioned, so the spring-back runs on the
        // final layout.
        CurrentSkillItemIndex = index;
        // Updates the cost display and isEnough from the same level row used for the button state.
        SetNeedItem(dataById);
        // The static selectItem fields on the child and left item classes are read here. This
        // assumes a child and a left item have already been selected.
        btnRedPoint.SetActive(ShenTongSkillChildItem.selectItem.RedPointState);
        ShenTongSkillItem.selectItem.Init(skillEx, OnSkillItemClick);

        for (int i = 0; i < AttrItems.Count; i++)
        {
            if (i + 1 == ShenTongLevel && isByClick && autoReposition)
            {
                CenterOnChild.CenterOn(AttrItems[i].transform);
            }
        }

    }

    /// <summary>
    /// Fills up to three placeholders in desc. Each value is BaseValue + skilllevel ×
    /// SkillLevelValue + shentonglevel × TheurgyLevelValue from the skill's replacement rows 0–2.
    /// Example: base 100, per-skill-level 10, per-ShenTong-level 5, skill level 3 and ShenTong
    /// level 2 give 140. It returns an empty string when the first row is missing.
    /// </summary>
    public static string GetSkillHurt(FB_SkillEx vTabSkillEx, string desc, int skilllevel, int shentonglevel)
    {
        FB_SkillCalculate vTabSkillCalculate1 = FB_SkillCalculateProvider.Instance.GetDataById(vTabSkillEx.GetTheurgyReplaceIDList(0));
        FB_SkillCalculate vTabSkillCalculate2 = FB_SkillCalculateProvider.Instance.GetDataById(vTabSkillEx.GetTheurgyReplaceIDList(1));
        FB_SkillCalculate vTabSkillCalculate3 = FB_SkillCalculateProvider.Instance.GetDataById(vTabSkillEx.GetTheurgyReplaceIDList(2));

        if (vTabSkillCalculate1 == null)
        {
            return "";
        }
        if (vTabSkillCalculate2 == null)
        {
            desc = string.Format(desc, vTabSkillCalculate1.BaseValue + skilllevel*vTabSkillCalculate1.SkillLevelValue + shentonglevel * vTabSkillCalculate1.TheurgyLevelValue);
        }
        else if (vTabSkillCalculate3 == null)
        {
            desc = string.Format(desc, vTabSkillCalculate1.BaseValue + skilllevel * vTabSkillCalculate1.SkillLevelValue + shentonglevel * vTabSkillCalculate1.TheurgyLevelValue,
                vTabSkillCalculate2.BaseValue + skilllevel * vTabSkillCalculate2.SkillLevelValue + shentonglevel * vTabSkillCalculate2.TheurgyLevelValue);
        }
        else
        {
            desc = string.Format(desc, vTabSkillCalculate1.BaseValue + skilllevel * vTabSkillCalculate1.SkillLevelValue + shentonglevel * vTabSkillCalculate1.TheurgyLevelValue,
                vTabSkillCalculate2.BaseValue + skilllevel * vTabSkillCalculate2.SkillLevelValue + shentonglevel * vTabSkillCalculate2.TheurgyLevelValue,
                vTabSkillCalculate3.BaseValue + skilllevel * vTabSkillCalculate3.SkillLevelValue + shentonglevel * vTabSkillCalculate3.TheurgyLevelValue);
        }
        return desc;
    }

    /// <summary>
    /// Writes pairs into desc: the value at currentShenTonglevel, then the gain at shentonglevel.
    /// Example: current level 2 gives 140 and level 3 gives 145, so {0}=140 and {1}=dictionary text
    /// 1781 formatted with 5. A gain of zero or less leaves an empty string, and the placeholder
    /// count grows with the number of rows found, up to six.
    /// </summary>
    public string GetSkillHurtNext(FB_SkillEx vTabSkillEx, string desc, int skilllevel, int shentonglevel, int currentShenTonglevel)
    {
        FB_SkillCalculate vTabSkillCalculate1 = FB_SkillCalculateProvider.Instance.GetDataById(vTabSkillEx.GetTheurgyReplaceIDList(0));
        FB_SkillCalculate vTabSkillCalculate2 = FB_SkillCalculateProvider.Instance.GetDataById(vTabSkillEx.GetTheurgyReplaceIDList(1));
        FB_SkillCalculate vTabSkillCalculate3 = FB_SkillCalculateProvider.Instance.GetDataById(vTabSkillEx.GetTheurgyReplaceIDList(2));

        if (vTabSkillCalculate1 == null)
        {
            return "";
        }
        if (vTabSkillCalculate2 == null)
        {
            int currentValue = vTabSkillCalculate1.BaseValue + skilllevel * vTabSkillCalculate1.SkillLevelValue + currentShenTonglevel * vTabSkillCalculate1.TheurgyLevelValue;
            int nextValue = vTabSkillCalculate1.BaseValue + skilllevel * vTabSkillCalculate1.SkillLevelValue + shentonglevel * vTabSkillCalculate1.TheurgyLevelValue;
            string nextValueStr = nextValue > currentValue ? StrDictionary.GetClientDictionaryString(1781, nextValue - currentValue) : "";
            desc = string.Format(desc, currentValue, nextValueStr);
        }
        else if (vTabSkillCalculate3 == null)
        {
            int currentValue1 = vTabSkillCalculate1.BaseValue + skilllevel * vTabSkillCalculate1.SkillLevelValue + currentShenTonglevel * vTabSkillCalculate1.TheurgyLevelValue;
            int currentValue2 = vTabSkillCalculate2.BaseValue + skilllevel * vTabSkillCalculate2.SkillLevelValue + currentShenTonglevel * vTabSkillCalculate2.TheurgyLevelValue;
            int nextValue1 = vTabSkillCalculate1.BaseValue + skilllevel * vTabSkillCalculate1.SkillLevelValue + shentonglevel * vTabSkillCalculate1.TheurgyLevelValue;
            int nextValue2 = vTabSkillCalculate2.BaseValue + skilllevel * vTabSkillCalculate2.SkillLevelValue + shentonglevel * vTabSkillCalculate2.TheurgyLevelValue;
            string nextValueStr1 = nextValue1 > currentValue1 ? StrDictionary.GetClientDictionaryString(1781, nextValue1 - currentValue1) : "";
            string nextValueStr2 = nextValue2 > currentValue2 ? StrDictionary.GetClientDictionaryString(1781, nextValue2 - currentValue2) : "";
            desc = string.Format(desc, currentValue1, nextValueStr1, currentValue2, nextValueStr2);
        }
        else
        {
            int currentValue1 = vTabSkillCalculate1.BaseValue + skilllevel * vTabSkillCalculate1.SkillLevelValue + currentShenTonglevel * vTabSkillCalculate1.TheurgyLevelValue;
            int currentValue2 = vTabSkillCalculate2.BaseValue + skilllevel * vTabSkillCalculate2.SkillLevelValue + currentShenTonglevel * vTabSkillCalculate2.TheurgyLevelValue;
            int currentValue3 = vTabSkillCalculate3.BaseValue + skilllevel * vTabSkillCalculate3.SkillLevelValue + currentShenTonglevel * vTabSkillCalculate3.TheurgyLevelValue;
            int nextValue1 = vTabSkillCalculate1.BaseValue + skilllevel * vTabSkillCalculate1.SkillLevelValue + shentonglevel * vTabSkillCalculate1.TheurgyLevelValue;
            int nextValue2 = vTabSkillCalculate2.BaseValue + skilllevel * vTabSkillCalculate2.SkillLevelValue + shentonglevel * vTabSkillCalculate2.TheurgyLevelValue;
            int nextValue3 = vTabSkillCalculate3.BaseValue + skilllevel * vTabSkillCalculate3.SkillLevelValue + shentonglevel * vTabSkillCalculate3.TheurgyLevelValue;
            string nextValueStr1 = nextValue1 > currentValue1 ? StrDictionary.GetClientDictionaryString(1781, nextValue1 - currentValue1) : "";
            string nextValueStr2 = nextValue2 > currentValue2 ? StrDictionary.GetClientDictionaryString(1781, nextValue2 - currentValue2) : "";
            string nextValueStr3 = nextValue3 > currentValue3 ? StrDictionary.GetClientDictionaryString(1781, nextValue3 - currentValue3) : "";
            desc = string.Format(desc, currentValue1, nextValueStr1, currentValue2, nextValueStr2, currentValue3, nextValueStr3);
        }
        return desc;
    }

    // 设置消耗的物品
    private void SetNeedItem(FB_SkillLevel skillLevel)
    {
        // A null row means no level data, so nothing changes, including isEnough.
        if (skillLevel == null)
        {
            return;
        }

        int needItemId = skillLevel.ItemID;
        CItem item = new CItem();
        item.ItemId = needItemId;
        // The displayed count is what the backpack holds, and the required count comes from
        // PayItem. isEnough compares the two, so 3 held against 5 needed gives false.
        item.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(needItemId);

        needItem.SetNeedCount(skillLevel.PayItem);
        needItem.ChangeItem(item, Utils.GetBitNumOfItemShowTypeList(3101));
        needItem.SetBtnOnClickNoneBtn();

        isEnough = item.ItemCount >= skillLevel.PayItem;
    }

    // 点击钻石图标，切换到钻石界面
    private void SwitchTab(GameObject go)
    {
        // Sets a static flag on ShenTongPlanUI, then fires the tab-select event with 2.
        ShenTongPlanUI.fromShenTongMark = true;
        CEventManager.Instance.FireEvent<int>(EEventType.Event_OnDiamondTabSelect, 2, null);
    }

    /// <summary>
    /// Checks the selected child's variant before sending CG_UpgradeShenTongLevel_Ask. PuGong rows
    /// need ProcessingChangeJobLevel of at least 1. Any row needs isEnough from the last
    /// SetNeedItem. The result comes back through Event_UpdateSTLevelUpItem into LevelUpResult.
    /// </summary>
    private void ActiveBtnClick(GameObject go)
    {
        FB_SkillEx vTabSkillEx = ShenTongSkillChildItem.selectItem.SkillInfo;
        if (vTabSkillEx.IsPuGong)
        {
            if (GameManager.gameManager.PlayerDataPool.ProcessingChangeJobLevel < 1)
            {
                MessageTipManager.ShowTips(1766);
                return;
            }
        }
        // 数量检测
        if (isEnough == false)
        {
            // A non-zero id shows tip 1713 and an id of 0 shows tip 1714; either way the request
            // is not sent.
            if (vTabSkillEx.SkillExID != 0)
            {
                MessageTipManager.ShowTips(1713);
            }
            else
            {
                MessageTipManager.ShowTips(1714);
            }
            return;
        }

        CG_UpgradeShenTongLevel_Ask ask = new CG_UpgradeShenTongLevel_Ask();
        ask.ShenTongId = vTabSkillEx.SkillExID;
        NetworkSystem.Instance.SendMessage(ask);
        // The old effect group is removed first so that repeated clicks do not stack copies of the
        // effect on needItem.
        EffectManager.Instance.RemoveByGroupName(effectName_3);
        EffectManager.Instance.CreateEffect(effectName_3, needItem.gameObject, 0, effectName_3, 1000, null);
    }

    // 处理神通升级
    private void LevelUpResult(int skillId)
    {
        // Handles a finished upgrade of skillId. It plays feedback, refreshes the selected left
        // item, and updates PlayerDataPool.ChangeShenTong, the per-job active skill lists, so they
        // use the new variant. The skill list is then synced and the red dots re-evaluated.
        GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime = 0.3f;
        GameManager.gameManager.SoundManager.PlaySoundEffect(21004);
        ShenTongSkillItem.selectItem.OnUpdateAttr();
        EffectManager.Instance.RemoveByGroupName(effectName_1);
        EffectManager.Instance.CreateEffect(effectName_1, ShenTongSkillChildItem.selectItem.gameObject, 0, effectName_1, 1000, null);
        FB_SkillEx currentSkillEx = FB_SkillExProvider.Instance.GetDataById(skillId);
        List<SMDChangeShenTongInfo> skillmanagers = GameManager.gameManager.PlayerDataPool.ChangeShenTong; // 每个转职配置的技能
        var exList = skillData[currentSkillEx.BaseId]; // 左边当前选中的项对应的神通/普攻列表
        if (currentSkillEx.IsShenTong)
        {
            var data = GetOwnSkillData(skillId);
            // The slot rewrite runs only on the first activation to level 1, not on later
            // level-ups.
            if (data.SkillLevel == 1)
            {
                // Slot index from the hundreds digit: for skillId 2301, 2301 % 1000 = 301, then
                // 301 / 100 = 3, and |3 − 5| = 2. A hundreds digit of 0 stays 0.
                int index1 = skillId % 1000 / 100;
                index1 = index1 == 0 ? index1 : Math.Abs(index1 - 5);
                for (int i = 0; i < skillmanagers.Count; i++)
                {
                    int index = i + 1;

                    // For PuGong, jobs 0,1,2 compare against exList entries 4,8,11, and job 3
                    // against entry 4. Other skills use entry i + 1.
                    if (currentSkillEx.IsPuGong)
                    {
                        if (index == 1)
                        {
                            index = 4;
                        }
                        else if (index == 2)
                        {
                            index = 8;
                        }
                        else if (index == 3)
                        {
                            index = 11;
                        }
                    }

                    int skillId1 = exList[index].SkillExID;
                    FB_SkillEx vTabSkillEx = FB_SkillExProvider.Instance.GetDataById(skillmanagers[i].ActiveSkill[index1]);
                    if (vTabSkillEx != null)
                    {
                        // A non-ShenTong skill in the slot is always replaced. An existing
                        // ShenTong skill is replaced only when this job's entry in exList is the
                        // upgraded skill and the slot does not hold it yet.
                        if (vTabSkillEx.IsShenTong == false)
                        {
                            skillmanagers[i].ActiveSkill[index1] = skillId;
                        }
                        else
                        {
                            if (skillmanagers[i].ActiveSkill[index1] != skillId1 && skillId1 == skillId)
                            {
                                skillmanagers[i].ActiveSkill[index1] = skillId;
                            }
                        }
                    }
                }
                MessageTipManager.ShowTips(1772);
            }
        }
        else
        {
            for (int i = 0; i < skillmanagers.Count; i++)
            {
                var acitives = skillmanagers[i].ActiveSkill;
                for (int j = 0; j < acitives.Count; j++)
                {
                    if (acitives[j] == skillId)
                    {
                        // For non-ShenTong upgrades, every slot holding skillId moves to the
                        // paired variant: PuGong subtracts 3 and other skills add 1. This matches
                        // the pairing in CheckRedPoint_3, where ids ending in 4 pair with id − 3.
                        if (currentSkillEx.IsPuGong)
                        {
                            acitives[j] -= 3;
                        }
                        else
                        {
                            acitives[j] = acitives[j] + 1;
                        }
                    }
                }
            }
        }

        // 设置技能列表
        ShenTongPlanUI.SyncSkillList();
        UpdateRedPoint();
    }

    /// <summary>
    /// Clears red dots from the bottom up. The selected child is checked first; only if its dot is
    /// gone are the button dot and every left item re-checked. If the selected left item is also
    /// clear, Event_ShenTongRed is fired so the outer tab can update.
    /// </summary>
    private void UpdateRedPoint()
    {
        // 右边栏的
        ShenTongSkillChildItem.selectItem.CheckRedPoint();
        if (ShenTongSkillChildItem.selectItem.RedPointState == false)
        {
            btnRedPoint.SetActive(false);
            for (int i = 0; i < shenTongSkillItems.Count; i++)
            {
                shenTongSkillItems[i].CheckRedPoint();
            }
            // 左边一列tap栏的
            if (ShenTongSkillItem.selectItem.RedPointState == false)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_ShenTongRed, null);
            }
        }
    }

    // 一级目录
    public static bool CheckRedPoint_1()
    {
        // Top-level red dot: true if any active id's row passes CheckRedPoint_2. Ids are used as
        // stored, without the id + 1 swap that ShowActivitySkillList applies, and a null list
        // returns false.
        List<int> ActiveSkillIDList = GameManager.gameManager.PlayerDataPool.GetShenTongList(); // 神通技能ID
        if (ActiveSkillIDList != null)
        {
            FB_SkillEx vTabSkillEx = null;
            for (int i = 0; i < ActiveSkillIDList.Count; i++)
            {
                vTabSkillEx = FB_SkillExProvider.Instance.GetDataById(ActiveSkillIDList[i]);
                if (vTabSkillEx != null && CheckRedPoint_2(vTabSkillEx))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Static grouping built on first use from the raw table without job remapping, so unlike
    /// skillData it holds every row of each BaseId. It is never rebuilt.
    /// </summary>
    private static Dictionary<int, List<FB_SkillEx>> skillDicForCheck;
    // 二级目录
    public static bool CheckRedPoint_2(FB_SkillEx skillEx)
    {
        // Any variant sharing skillEx's BaseId with a red dot makes this true. A BaseId missing
        // from the table makes the dictionary indexer throw.
        if (skillDicForCheck == null)
        {
            skillDicForCheck = new Dictionary<int, List<FB_SkillEx>>();
            var dataList = FB_SkillExProvider.Instance.ListData;
            for (int i = 0; i < dataList.Count; i++)
            {
                var data = dataList[i];
                if (skillDicForCheck.ContainsKey(data.BaseId))
                {
                    skillDicForCheck[data.BaseId].Add(data);
                }
                else
                {
                    skillDicForCheck.Add(data.BaseId, new List<FB_SkillEx>() { data });
                }
            }
        }

        var exList = skillDicForCheck[skillEx.BaseId];
        for (int j = 0; j < exList.Count; j++)
        {
            if (CheckRedPoint_3(exList[j]))
            {
                return true;
            }
        }
        return false;
    }

    // 三级目录
    public static bool CheckRedPoint_3(FB_SkillEx skillEx)
    {

        // One variant has a red dot when it can be upgraded now. A non-ShenTong row is skipped if
        // its paired variant is already learned; an id ending in 4 pairs with id − 3, for example
        // 1004 with 1001, and other ids pair with id + 1, for example 1001 with 1002. Otherwise it
        // needs a level row with NextLevel > 0 and at least PayItem of that row's item in the
        // backpack.
        int skillLevel = 0;
        if (skillEx.IsShenTong == false)
        {
            int skillId = skillEx.SkillExID % 10 == 4 ? skillEx.SkillExID - 3 : skillEx.SkillExID + 1;
            skillLevel = GameManager.gameManager.PlayerDataPool.GetSkillLevel(skillId);
            if (skillLevel > 0)
            {
                return false;
            }
        }
        skillLevel = GameManager.gameManager.PlayerDataPool.GetSkillLevel(skillEx.SkillExID);
        FB_SkillLevel skillLevelTab = FB_SkillLevelProvider.Instance.GetDataById(skillEx.TheurgyUpID + skillLevel);
        if (skillLevelTab == null || skillLevelTab.NextLevel <= 0)
        {
            return false;
        }
        
        return GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(skillLevelTab.ItemID) + 0 >= skillLevelTab.PayItem;
    }
}
