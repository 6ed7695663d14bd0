/*
 * Drives the chapter (section) reward panel of the mission UI. It builds one cell per
 * section-reward table row in a horizontal grid and lets the player pick a section by clicking a
 * cell, using the arrows or dragging. It then shows that section's description, reward items,
 * progress and claim button. Every selection path goes through OnSectionCenter, which restyles all
 * cells, fills the detail widgets and starts a coroutine that slides the panel to centre the
 * chosen cell. AutoSelect decides what to focus on enable and when the reward event fires, and
 * GetBtnOnClick checks claim order before sending the claim request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class MissionLogic_Section : MissionLogic_Base
{
    public  GameObject m_MainItem;
    public  GameObject m_SectionItem;
    public  UIGrid m_SectionGrid;
    public  Transform m_SectionGridTr;
    public  UIScrollView   m_SectionScrollView;
    public  UIDragScrollView   m_SectionDragContainer;
    public  UIButton m_sectionLeftButton;
    public  UIButton m_sectionRightButton;
    public  GameObject   m_PrfbEmptyContainer;
    public  UIGrid m_EffectGrid;
    public  UIGrid m_BonusGrid;
    public  GameObject m_GetBtn;
    public GameObject m_GetNotBtn;
    public  UILabel m_SectionDescLabel;
    public  UILabel m_SectionName;
    public  UILabel m_CurrentSectionNum;
    public  UILabel m_CurrentSectionName;
    public  UISlider m_Progress;
    public  UILabel m_ProgressLabel;
    public  GameObject m_GetIcon;
    public  GameObject m_Effect;
    /// <summary>
    /// Player's section progress; fetched once in Awake before InitSections, which reads it, and
    /// checked for null in AutoSelect.
    /// </summary>
    private MissionSectionData m_sectionData;
    /// <summary>
    /// Handle of the running slide coroutine, kept so a new selection or a press can stop the
    /// previous slide first.
    /// </summary>
    private Coroutine sectionMoveCor;
    /// <summary>
    /// Chosen section ID, or -1 before any choice; UpdateMissionInfo only seeds it while it is
    /// still -1.
    /// </summary>
    int m_nSelectSectionId = -1;
    /// <summary>
    /// Grid position of the centred cell, set by ScrollSectionTo and used by the arrow buttons to
    /// pick the neighbouring child.
    /// </summary>
    int m_nSelectSectionIndex = -1;

    /// <summary>
    /// Resolves widgets from the AttributeList by fixed slot positions, so the prefab's list order
    /// must match these indices; also hooks up the arrow and claim buttons.
    /// </summary>
    void InitAttr()
    {
        AttributeList list = this.gameObject.GetComponent<AttributeList>();
        this.m_MainItem = list.m_lstGameObj[0];
        this.m_SectionItem = list.m_lstGameObj[1];
        this.m_SectionGrid = list.m_lstGameObj[2].GetComponent<UIGrid>();
        this.m_SectionGridTr = this.m_SectionGrid.transform;
        this.m_SectionScrollView = list.m_lstGameObj[3].GetComponent<UIScrollView>();
        this.m_SectionDragContainer = list.m_lstGameObj[4].GetComponent<UIDragScrollView>();
        this.m_PrfbEmptyContainer = list.m_lstGameObj[5];
        this.m_EffectGrid = list.m_lstGameObj[6].GetComponent<UIGrid>();
        this.m_BonusGrid = list.m_lstGameObj[7].GetComponent<UIGrid>();
        this.m_GetBtn = list.m_lstGameObj[8];
        this.m_Progress = list.m_lstGameObj[9].GetComponent<UISlider>();
        this.m_GetIcon = list.m_lstGameObj[10];
        this.m_Effect = list.m_lstGameObj[11];
        this.m_GetNotBtn = list.m_lstGameObj[12];

        this.m_SectionDescLabel = list.m_lstLabel[0];
        this.m_SectionName = list.m_lstLabel[1];
        this.m_CurrentSectionNum = list.m_lstLabel[2];
        this.m_CurrentSectionName = list.m_lstLabel[3];
        this.m_ProgressLabel = list.m_lstLabel[4];

        this.m_sectionLeftButton = list.m_lstUIButton[0];
        this.m_sectionRightButton = list.m_lstUIButton[1];
        m_sectionLeftButton.onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickLeftSection)));
        m_sectionRightButton.onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickRightSection)));
        m_GetBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(GetBtnOnClick)));
    }


    /// <summary>
    /// InitAttr must run first because InitSections adds children to the grids it resolves; the
    /// container gets the same press, drag and scroll handlers that InitSections gives each cell.
    /// </summary>
    public override void Awake()
    {
        InitAttr();
        m_sectionData = GameManager.gameManager.PlayerDataPool.MissionSectionData;
        InitSections();
        base.Awake();

        m_SectionDragContainer.OnPressCall = OnSectionPressCall;
        m_SectionDragContainer.OnDragCall = OnSectionDragCall;
        m_SectionDragContainer.OnScrollCall = OnSectionScrollCall;
    }


    public override void OnEnable()
    {
        base.OnEnable();
        // Registered here and removed in OnDisable, so the panel only reacts to reward updates and
        // cell clicks while it is enabled.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMissionSectionReward, UpdateSectionProc);
        CEventManager.Instance.RegisterEvent<GameObject>(EEventType.Event_UpdateSection, OnSectionCenter);
        // Snaps the panel to the first cell position, then focuses the first section with a
        // claimable reward, or else the current section.
        AutoSelect(resetSection: 0, selectType: SelectType.FirstReward);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMissionSectionReward, UpdateSectionProc);
        CEventManager.Instance.UnRegisterEvent<GameObject>(EEventType.Event_UpdateSection, OnSectionCenter);
        base.OnDisable();
    }

    protected override void UpdateMissionInfo()
    {
        UpdateMissionInfo(GetMainMission());
    }

    /// <summary>
    /// A section choice is taken from the mission's stored section process only when none has been
    /// made yet; its thousands part is the section ID, so a process of 2040 selects section 2.
    /// </summary>
    public void UpdateMissionInfo(MissionUnit unit)
    {
        SetCurrentMission(unit);
        ResetMission();
        if (m_CurrentMissionUnit != null && m_nSelectSectionId == -1)
        {
            int _process = GameManager.gameManager.MissionManager.GetMissionSectionProcess(m_CurrentMissionUnit.MissionId);
            if (_process != -1)
            {
                m_nSelectSectionId = _process / 1000;
            }
        }
    }

    
    /// <summary>
    /// Moves to the cell left of the centred one; the button is only shown when the centred cell's
    /// index is above zero, see the end of OnSectionCenter.
    /// </summary>
    public void OnClickLeftSection()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        GameObject go = m_SectionGrid.GetChild( m_nSelectSectionIndex-1 ).gameObject;
        OnSectionCenter(go);
    }

    

    /// <summary>
    /// Moves to the cell right of the centred one; the button is only shown when a cell exists to
    /// the right.
    /// </summary>
    public void OnClickRightSection()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        GameObject go = m_SectionGrid.GetChild(m_nSelectSectionIndex + 1).gameObject;
        OnSectionCenter(go);
    }

    /// <summary>
    /// On release, centres the cell nearest to where the panel came to rest; on press, stops any
    /// running slide so it does not fight the user's drag.
    /// </summary>
    bool OnSectionPressCall(bool pressed)
    {
        if (!pressed)
        {
            // The panel x goes negative as it scrolls, so x = -530 with cellWidth 200 gives
            // round(2.65) = 3; the result is then clamped into the child range.
            int index = Mathf.RoundToInt(-m_SectionScrollView.transform.localPosition.x / m_SectionGrid.cellWidth);
            if (index < 0)
            {
                index = 0;
            }
            else if(index >= m_SectionGrid.GetChildList().Count)
            {
                index = m_SectionGrid.GetChildList().Count - 1;
            }
            OnSectionCenter(m_SectionGrid.GetChild(index)?.gameObject);
        }
        else
        {
            if (sectionMoveCor != null)
            {
                StartCoroutineManager.inst.StopCoroutine(sectionMoveCor);
                sectionMoveCor = null;
            }
        }

        return true;
    }

    /// <summary>
    /// Drag and scroll are accepted with no extra handling; snapping happens only on release in
    /// OnSectionPressCall.
    /// </summary>
    bool OnSectionDragCall(Vector2 delta)
    {
        return true;
    }

    bool OnSectionScrollCall(float delta)
    {
        return true;
    }

    /// <summary>
    /// Ignores null objects and objects without a cell component. Otherwise it restyles every cell,
    /// fills the detail panel and claim button for the chosen section, then slides to that cell.
    /// </summary>
    void OnSectionCenter(GameObject go)
    {
        if (go == null)
        {
            return;
        }

        MissionSectionItem centerItem = CheckAndAddComp<MissionSectionItem>(go);
        if (centerItem == null)
        {
            return;
        }

        FB_MissionSectionReward missionSectionReward = FB_MissionSectionRewardProvider.Instance.GetDataById(centerItem.SectionId);
        m_nSelectSectionId = centerItem.SectionId;

            m_nSelectSectionId = centerItem.Index;
        // The cell's name, set to the section ID in InitSections, takes over when it parses as an
        // integer, so the selected ID matches that cell's SectionId.
        int tmpIndex;
        if (int.TryParse(go.name, out tmpIndex))
        {
            m_nSelectSectionId = tmpIndex;
        }

        // Walks section cells and effect containers together by child position, relying on
        // InitSections creating one of each per section; each container copies its cell's scale,
        // 1.1 if selected and 0.8 otherwise.
        for (int i = 0; i < m_SectionGridTr.childCount; ++i)
        {
            MissionSectionItem item = CheckAndAddComp<MissionSectionItem>(m_SectionGridTr.GetChild(i).gameObject);
            GameObject sertionEffectRoot = m_EffectGrid.transform.GetChild(i).gameObject;
            if (item != null)
            {
                item.SetSelect(item.SectionId == m_nSelectSectionId);
            }
            if (sertionEffectRoot != null && item != null)
            {
                sertionEffectRoot.transform.localScale = item.transform.localScale;

                if (item.SectionId > 0 && item.SectionId <= m_sectionData.MissionSectionReward.Length * 8)
                {
                    BitOperator.GetBitFlag(m_sectionData.MissionSectionReward, item.SectionId - 1);
                }
            }
        }
        
        FB_MissionSectionReward selectedReward = FB_MissionSectionRewardProvider.Instance.GetDataById(m_nSelectSectionId);
        if (selectedReward != null)
        {
            // 介绍
            m_SectionDescLabel.text = selectedReward.SectionDesc;
            // 物品
            Transform bonusGridTr = m_BonusGrid.transform;
            // Bonus slot i shows reward entry i of the selected section; an item ID of -1 hides
            // the slot, and Reposition re-lays out the grid afterwards.
            for (int i = 0; i < bonusGridTr.childCount; ++i)
            {
                GameObject rwdItem = bonusGridTr.GetChild(i).gameObject;
                int itemId = selectedReward.GetRewardItemIDList(i);
                int itemNum = selectedReward.GetRewardItemNumList(i);
                if (itemId == -1)
                {
                    rwdItem.SetActive(false);
                }
                else
                {
                    rwdItem.SetActive(true);
                    var rwdItemComp = CheckAndAddComp<SectionRewardItem>(rwdItem);
                    var item = new Games.Item.CItem();
                    item.ItemId = itemId;
                    item.ItemCount = itemNum;
                    rwdItemComp.Init(item, false);
                }
            }
            m_BonusGrid.Reposition();
        }

        // 领取情况
        int _process = 0;
        // The progress value packs section ID times 1000 plus percent. With 3045, selecting
        // section 3 shows 45%, section 2 shows 100% because it is already passed, and section 4
        // shows 0%.
        int _proc = GameManager.gameManager.PlayerDataPool.MissionSectionData.MissionSectionProc;
        if (_proc / 1000 == m_nSelectSectionId)
        {
            _process = _proc % 1000;
        }
        else if (_proc / 1000 > m_nSelectSectionId)
        {
            _process = 100;
        }
        m_Progress.value = _process / 100.0f;
        m_ProgressLabel.text = string.Format("{0}%", _process);

        // Claimed rewards are a bit field indexed by section ID minus one, so section 1 reads bit
        // 0.
        bool bIsGet = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.MissionSectionData.MissionSectionReward, m_nSelectSectionId - 1);
        m_GetIcon.SetActive(bIsGet);
        UILabel lab = m_GetBtn.transform.Find("Label").GetComponent<UILabel>(); ;
        // Three states: finished but unclaimed enables the claim button and its effect; unfinished
        // shows the inactive button in its place; claimed hides both and leaves the claimed icon
        // showing.
        if (!bIsGet && _process == 100)
        {
            m_GetBtn.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
            m_GetBtn.GetComponent<UIButton>().isEnabled = true;
            m_Effect.SetActive(true);
            m_GetBtn.SetActive(true);
            m_GetNotBtn.SetActive(false);
        }
        else if (!bIsGet)
        {
            m_GetBtn.GetComponent<UIButton>().SetState(UIButtonColor.State.Disabled, true);
            m_GetBtn.GetComponent<UIButton>().isEnabled = false;
            m_Effect.SetActive(false);
            m_GetBtn.SetActive(false);
            m_GetNotBtn.SetActive(true);
        }
        else
        {
            m_GetBtn.SetActive(false);
            m_GetNotBtn.SetActive(false);
        }


        if ( missionSectionReward != null)
        {
            m_SectionName.text = missionSectionReward.Name;
        }
        // Each arrow is shown only when a neighbouring cell exists on that side of the centred
        // one.
        m_sectionLeftButton.gameObject.SetActive(centerItem.Index > 0);
        m_sectionRightButton.gameObject.SetActive(centerItem.Index < m_SectionGrid.GetChildList().Count - 1);

        // Any slide in progress is stopped before starting the new one, so two coroutines never
        // move the panel at once.
        if (sectionMoveCor != null)
        {
            StartCoroutineManager.inst.StopCoroutine(sectionMoveCor);
        }

        sectionMoveCor = StartCoroutineManager.inst.StartCoroutine(ScrollSectionTo(centerItem));
    }

    /// <summary>
    /// Slides the panel from its current x to -Index * cellWidth in iter + 1 steps a few
    /// milliseconds apart, with iter = |delta| / 10 clamped to 2..10. For example, delta -350 gives
    /// 10 steps of -35, and the last step lands exactly on the target.
    /// </summary>
    IEnumerator ScrollSectionTo(MissionSectionItem vCenterItem)
    {
        m_nSelectSectionIndex = vCenterItem.Index;
        float cenPos = -vCenterItem.Index * m_SectionGrid.cellWidth;
        float curPos = m_SectionScrollView.transform.localPosition.x;
        float deltaPos = cenPos - curPos;
        if (deltaPos > float.Epsilon || deltaPos < -float.Epsilon)
        {
            int iter = Convert.ToInt32(Mathf.Abs(deltaPos / 10));
            if (iter > 10)
            {
                iter = 10;
            }
            else if (iter < 2)
            {
                iter = 2;
            }
            m_SectionScrollView.StopScroll();
            for (int i = 0; i <= iter; ++i)
            {
                m_SectionScrollView.transform.localPosition = new Vector3(deltaPos*i/iter + curPos,
                    m_SectionScrollView.transform.localPosition.y,
                    m_SectionScrollView.transform.localPosition.z);
                // The clip offset is set to minus the panel x at every step so the clipped view
                // follows the move, in the same way that AutoSelect positions the panel.
                m_SectionScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(-m_SectionScrollView.transform.localPosition.x, m_SectionScrollView.GetComponent<UIPanel>().clipOffset.y);
                yield return new WaitForSeconds(0.002f);
            }
            // Refreshes the scroll view after the manual moves; clearing the handle marks the
            // slide as finished.
            m_SectionScrollView.UpdatePosition();
            sectionMoveCor = null;
        }

    }

    // 计算主线任务
    MissionUnit GetMainMission()
    {
        // Prefers the first active main-line mission; the pooled list is handed back to MyListPool
        // right after it is read.
        List<MissionUnit> units = GameManager.gameManager.MissionManager.GetMissionsByType(EMission_Type.E_MISSION);
        MissionUnit mainUnit = units.Count > 0 ? units[0] : null;
        MyListPool<MissionUnit>.Recycle(units);
        if (mainUnit != null)
        {
            return mainUnit;
        }

        // Otherwise falls back to the first acceptable main-line mission ID that has base table
        // data, wrapped in a new MissionUnit; returns null if there is none.
        List<int> canAcceptMissins = GameManager.gameManager.MissionManager.MissionCache.GetMissionCanAccept((int)EMission_Type.E_MISSION, -1);
        for (int i = 0; i < canAcceptMissins.Count; ++i)
        {
            FB_MissionBase fb = FB_MissionBaseProvider.Instance.GetDataById(canAcceptMissins[i]);
            if (fb != null)
            {
                return new MissionUnit(canAcceptMissins[i]);
            }
        }
        return null;
    }

    /// <summary>
    /// Creates one section cell and one effect container per non-null table row, keeping both grids
    /// at equal child counts for OnSectionCenter. Each cell is named by its ID and given Index ID -
    /// 1, which AutoSelect and the arrows use as a grid position.
    /// </summary>
    void InitSections()
    {
        int index = 0;

        List<FB_MissionSectionReward> vSections = FB_MissionSectionRewardProvider.Instance.ListData;
        for (int i = 0; i < vSections.Count; ++i)
        {
            if (vSections[i] != null)
            {
                GameObject go = NGUITools.AddChild(this.m_SectionGrid.gameObject, this.m_SectionItem, false);
                go.name = vSections[i].ID.ToString();
                GameObject eftContainer = NGUITools.AddChild(this.m_EffectGrid.gameObject, this.m_PrfbEmptyContainer, false);
                eftContainer.SetActive(true);
                MissionSectionItem sectionItem = CheckAndAddComp<MissionSectionItem>(go);
                if (sectionItem != null)
                {
                    sectionItem.Init(vSections[i].ID, vSections[i].ID-1, vSections[i].Icon, m_SectionScrollView);
                    sectionItem.SetDel(OnSectionPressCall, OnSectionDragCall, OnSectionScrollCall);
                }

                // Fills the header with the current section's name and order; once all sections
                // are complete the condition holds for every row, so the last row's values remain.
                if (vSections[i].ID == m_sectionData.MissionSectionId  || m_sectionData.IsAllSectionComplete)
                {
                    m_CurrentSectionName.text = vSections[i].Name;
                    m_CurrentSectionNum.text = vSections[i].SectionOrder;
                }

                ++index;
            }
        }
        this.m_SectionGrid.Reposition();
        this.m_EffectGrid.Reposition();
    }

    enum SelectType
    {
        /// <summary>
        /// 不进行任何操作
        /// </summary>
        Default,
        /// <summary>
        /// 重置选中章节
        /// </summary>
        ResetSelected,
        /// <summary>
        /// 自动选中下一个章节
        /// </summary>
        Next,
        /// <summary>
        /// 自动选中未领取奖励的第一个章节
        /// </summary>
        FirstReward,
    }

    /// <summary>
    /// A resetSection of 0 or more first snaps the panel to that cell position, then selectType
    /// picks an ID. An ID without a table row falls back to the current section; if that is missing
    /// too, or there is no section data, the last cell is centred.
    /// </summary>
    void AutoSelect(int resetSection = -1, SelectType selectType = SelectType.Default)
    {
        if (resetSection >= 0)
        {
            this.m_SectionScrollView.transform.localPosition = new Vector3(-resetSection * m_SectionGrid.cellWidth,
                this.m_SectionScrollView.transform.localPosition.y,
                this.m_SectionScrollView.transform.localPosition.z);
            m_SectionScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(-m_SectionScrollView.transform.localPosition.x, m_SectionScrollView.GetComponent<UIPanel>().clipOffset.y);
        }
        int sectionId = 0;

        if(null == m_sectionData)
        {
            OnSectionCenter(m_SectionGridTr.GetChild(m_SectionGridTr.childCount -1).gameObject);
            return;
        }
        switch (selectType)
        {
            case SelectType.FirstReward:
                // FirstReward focuses the earliest unclaimed reward when one can be claimed, and
                // otherwise the current section.
                if (m_sectionData.IsCanGetSectionReward())
                {
                    sectionId = m_sectionData.MissionSectionIdOfUnGetReward;
                }
                else
                {
                    sectionId = m_sectionData.MissionSectionId;
                }
                break;
            // Next moves to the following ID when the table has a row for it.
            case SelectType.Next:
                if (FB_MissionSectionRewardProvider.Instance.GetDataById(m_nSelectSectionId + 1) != null)
                {
                    sectionId = m_nSelectSectionId + 1;
                } else {    //最后一章
                    sectionId = m_sectionData.MissionSectionId;
                }
                break;
            case SelectType.ResetSelected:
                sectionId = m_nSelectSectionId;
                break;
            default:
                sectionId = m_sectionData.MissionSectionId;
                break;
        }

        if (FB_MissionSectionRewardProvider.Instance.GetDataById(sectionId) == null)
        {
            sectionId = m_sectionData.MissionSectionId;
        }

        if (FB_MissionSectionRewardProvider.Instance.GetDataById(sectionId) == null)
        {
            OnSectionCenter(m_SectionGridTr.GetChild(m_SectionGridTr.childCount - 1).gameObject);
            return;
        }
        // Turns the section ID into a grid position by subtracting one, matching the Index set in
        // InitSections; for example, section 4 is child 3.
        OnSectionCenter(m_SectionGridTr.GetChild(sectionId - 1).gameObject);
    }

    /// <summary>
    /// Checks claim order before asking the server. A disabled button first re-focuses the first
    /// claimable section and stops with a tip if nothing can be claimed. The previous section must
    /// already be claimed, and an already claimed section is refused. Only then is the request
    /// sent, and it carries no section ID.
    /// </summary>
    public void GetBtnOnClick()
    {
        if (m_GetBtn && m_GetBtn.GetComponent<UIButton>().state == UIButtonColor.State.Disabled)
        {
            AutoSelect(resetSection: -1, selectType: SelectType.FirstReward);
            if (!m_sectionData.IsCanGetSectionReward())
            {
                MessageTipManager.ShowTips(11449);
                return;
            }
        }
        if (m_nSelectSectionId > 1 )
        {
            // Bit index ID - 2 is the previous section's flag, so selecting section 3 checks bit
            // 1, which belongs to section 2.
            if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.MissionSectionData.MissionSectionReward, m_nSelectSectionId - 1 - 1) == false)
            {
                MessageTipManager.ShowTips(11444);
                AutoSelect(resetSection: -1, selectType: SelectType.FirstReward);
                return;
            }
        }
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.MissionSectionData.MissionSectionReward,
            m_nSelectSectionId - 1))
        {
            MessageTipManager.ShowTips(11420);
            return;
        }
        CG_ReceiveMissionSectionReward_Ask _msg = new CG_ReceiveMissionSectionReward_Ask();
        NetworkSystem.Instance.SendMessage(_msg);
    }

    /// <summary>
    /// Handler for the reward update event: re-focuses the first unclaimed reward without first
    /// moving the panel.
    /// </summary>
    void UpdateSectionProc()
    {
        AutoSelect(resetSection: -1, selectType: SelectType.FirstReward);
    }

}
