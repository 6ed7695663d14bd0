/*
 * Fills one mission row: the bonus item icons from the mission config, the title, a progress text,
 * and one of three status widget sets chosen from the player's stored mission data.
 * AcQBStepMissionUI gets rows from its grid and calls Init on each one. Awake must already have
 * bound the widgets from the attribute list, because Init and the click handler use those
 * references directly. The row's button passes the mission id saved by Init to
 * CG_WanGuMissionDataRewardHandler, but only after checking that the backpack has at least one
 * free slot.
 */
using System;
using Shark;
using UnityEngine;
using Games.Item;

public class AcQBStepMissionAwItem : ComponentBase
{
    private GameObject itemRoot01;

    private GameObject m_SquareItemBig;
    private GameObject m_YiLingQu;
    private GameObject m_NoLingQuBtn;
    private UIGrid m_Grid;
    private UILabel m_LabTitle;
    private UILabel m_LabPro;
    private UIButton m_LingQuBtn;

    /// <summary>
    /// Passed to UIItemCtrl.ChangeItem for each bonus icon. It stays -1 until InitVar reads it from
    /// Utils.GetBitNumOfItemShowTypeList.
    /// </summary>
    private int m_BitNum = -1;

    /// <summary>
    /// Mission id that the button sends. Init sets it; before Init and after destroy it is -1, so a
    /// click before Init sends -1.
    /// </summary>
    private int m_CurAwMissionId;

    public override void Awake()
    {
        InitInspector();
        InitVar();
        OnEnable();
    }

    public override void OnEnable()
    {
        base.OnEnable();
    }

    public override void OnDisable()
    {
        base.OnDisable();
    }

    public override void OnDestroy()
    {
        ResetVar();
        ResetInspector();
    }

    public void Init(FB_ActWanGuMissionBase mMiBase)
    {
        // With no config row nothing is rebuilt, and the row keeps whatever it showed before.
        if (mMiBase == null) return;
        WanGuMissionUnitData mMiData =
            GameManager.gameManager.PlayerDataPool.AcWGQiBaoDataList.GetQBStepMissionDataById(mMiBase.ID);
        m_CurAwMissionId = mMiBase.ID;

        InitGridInfo(mMiBase);
        m_LabTitle.text = StrDictionary.GetClientDictionaryString(mMiBase.StrDictID);
        // When the player has no data for this mission, the icons and title are still refreshed.
        // The progress label and status widgets keep their previous state.
        if (mMiData == null) return;
        m_LabPro.text = StrDictionary.GetClientDictionaryString(173010, mMiData.Progress, mMiBase.GoalNum);
        SetBtnState(mMiData.Status);
    }

    #region Private Functions

    /// <summary>
    /// Relies on the attribute list order. Game objects 0 to 4 are the grid, the icon template, the
    /// two status objects and the effect anchor. Labels 0 and 1 are the title and the progress
    /// text.
    /// </summary>
    private void InitInspector()
    {
        AttributeList mListData = GetAttrList();
        var objs = mListData.m_lstGameObj;
        m_Grid = objs[0].GetComponent<UIGrid>();
        this.m_SquareItemBig = objs[1];
        m_YiLingQu = objs[2];
        m_NoLingQuBtn = objs[3];

        m_LabTitle = mListData.m_lstLabel[0];
        m_LabPro = mListData.m_lstLabel[1];

        m_LingQuBtn = mListData.m_lstUIButton[0];

        m_LingQuBtn.onClick.Add(new EventDelegate(OnLingQuBtn));
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        if (objs[4] != null)
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_anniutishi_01_small", objs[4], 0,
                "AcQBStepMissionAwItemEffect");
    }

    private void InitVar()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(13100);
        m_CurAwMissionId = -1;
    }

    private void ResetInspector()
    {
        m_Grid = null;
        m_SquareItemBig = null;
        m_YiLingQu = null;
        m_NoLingQuBtn = null;
        m_LabTitle = null;
        m_LabPro = null;
        m_LingQuBtn = null;
        itemRoot01 = null;
    }

    private void ResetVar()
    {
        m_BitNum = -1;
        m_CurAwMissionId = -1;
    }

    private void OnLingQuBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // A request is sent only when at least one backpack slot is free; otherwise a tip is shown
        // and nothing is sent.
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() < 1)
        {
            MessageTipManager.ShowTips(82001);
            return;
        }

        CG_WanGuMissionDataRewardHandler.Execute(m_CurAwMissionId);
    }

    private void InitGridInfo(FB_ActWanGuMissionBase mMiBase)
    {
        // Each build first hides the grid's current children, so a reused row shows only this
        // mission's bonuses.
        NGUITools.HideChildren(m_Grid, itemRoot01, 0);
        for (int i = 0; i < mMiBase.BonusIDListLength; i++)
        {
            // Bonus ids of zero or less count as empty entries, so there can be fewer icons than
            // BonusIDListLength. For example, ids [501, 0, 502] give two icons.
            if (mMiBase.GetBonusIDList(i) <= 0) continue;

            GameObject root = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_SquareItemBig);
            UIItemCtrl item = this.CheckAndAddComp<UIItemCtrl>(root);
            CItem itemdata = new CItem();
            itemdata.ItemId = mMiBase.GetBonusIDList(i);
            itemdata.ItemCount = mMiBase.GetBonusNumList(i);
            itemdata.BindFlag = true;
            item.ChangeItem(itemdata, m_BitNum);
            item.SetBtnOnClickNoneBtnAndNoneGetPath();
            if (!item.gameObject.activeSelf)
            {
                item.gameObject.SetActive(true);
            }
        }

        // Repositioned once after all icons are placed, so the grid lays out the set just built.
        m_Grid.Reposition();
    }
    /// <summary>
    /// Shows one widget set per status. Each object is changed only when its active state differs,
    /// and null references are skipped. A status outside the three cases changes nothing.
    /// </summary>
    private void SetBtnState(int mState)
    {
        switch (mState)
        {
            // Not finished: m_NoLingQuBtn and the progress text are shown, and the other two are
            // hidden.
            case (int) WanGuMissionUnitStatus.WGMUS_NOT_FINISHED:
                if (m_NoLingQuBtn != null && !m_NoLingQuBtn.activeSelf)
                    m_NoLingQuBtn.SetActive(true);
                if (m_YiLingQu != null && m_YiLingQu.activeSelf)
                    m_YiLingQu.SetActive(false);
                if (m_LingQuBtn != null && m_LingQuBtn.gameObject.activeSelf)
                    m_LingQuBtn.gameObject.SetActive(false);
                if (m_LabPro != null && !m_LabPro.gameObject.activeSelf)
                    m_LabPro.gameObject.SetActive(true);
                break;
            // Finished but not awarded: only m_LingQuBtn is shown, and the progress text is
            // hidden.
            case (int) WanGuMissionUnitStatus.WGMUS_FINISHED_NOT_AWARD:
                if (m_LingQuBtn != null && !m_LingQuBtn.gameObject.activeSelf)
                    m_LingQuBtn.gameObject.SetActive(true);
                if (m_YiLingQu != null && m_YiLingQu.activeSelf)
                    m_YiLingQu.SetActive(false);
                if (m_NoLingQuBtn != null && m_NoLingQuBtn.activeSelf)
                    m_NoLingQuBtn.SetActive(false);
                if (m_LabPro != null && m_LabPro.gameObject.activeSelf)
                    m_LabPro.gameObject.SetActive(false);
                break;
            // Awarded: only m_YiLingQu is shown.
            case (int) WanGuMissionUnitStatus.WGMUS_FINISHED_AWARDED:
                if (m_YiLingQu != null && !m_YiLingQu.activeSelf)
                    m_YiLingQu.SetActive(true);
                if (m_NoLingQuBtn != null && m_NoLingQuBtn.activeSelf)
                    m_NoLingQuBtn.SetActive(false);
                if (m_LingQuBtn != null && m_LingQuBtn.gameObject.activeSelf)
                    m_LingQuBtn.gameObject.SetActive(false);
                if (m_LabPro != null && m_LabPro.gameObject.activeSelf)
                    m_LabPro.gameObject.SetActive(false);
                break;
        }
    }

    #endregion
}
