/*
 * Shows the end-of-run panel for a JuHun copy scene that has a scrolling reward strip. Init stores
 * the GC_CopySceneEnd message, writes the time cost when present, starts the experience count-up
 * and resets the scroll view. When Update finishes the count-up, it starts InitBoxInfo, a
 * coroutine that reveals reward cells one at a time, highest quality first, each with an effect
 * and a sound. Only after the reveal does the parent's exit countdown start. MaskOnClck, reached
 * by a click or by CountDownEnd, sends the leave request and closes the parent.
 */
using System.Collections;
using System.Collections.Generic;
using CSProtocol;
using Games.Item;
using Games.LogicObj;
using Shark;
using UnityEngine;
using static WeaponCollection;

public class JuHunWinPanel : CopyEndBasePanel
{
    private UILabel m_currentTimeConsumeLabel;
    private UILabel m_expLabel;
    private UILabel ExitLabel;
    private UIScrollView m_RewardView;
    private UIGrid m_RewardGrid;
    private GameObject m_Reward;
    private GameObject m_TimeObj;
    private GameObject m_ExpObj;
    private GameObject m_RewardObj;
    private GameObject itemRoot01;
    private Obj_MainPlayer vMainPlayer => Singleton<ObjManager>.Instance.MainPlayer;

    public override void Awake()
    {
        bet = Utils.GetBitNumOfItemShowTypeList(3701);
        if (itemRoot01 == null) itemRoot01 = UIManager.CreateEmptyNode(base.gameObject);
        InitAttr();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public void SetLeftEffect()
    {

    }

    /// <summary>
    /// Runs its body only once, because list is the guard. Labels 0 to 2 are time, experience and
    /// exit countdown; objects 0 to 5 are the scroll view, grid, reward cell template, and the
    /// time, experience and reward rows, in prefab order.
    /// </summary>
    private void InitAttr()
    {
        if (list != null) return;
        list = GetAttrList();
        m_currentTimeConsumeLabel = list.m_lstLabel[0];
        m_expLabel = list.m_lstLabel[1];
        ExitLabel = list.m_lstLabel[2];

        m_RewardView = list.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_RewardGrid = list.m_lstGameObj[1].GetComponent<UIGrid>();
        m_Reward = list.m_lstGameObj[2];
        m_TimeObj = list.m_lstGameObj[3];
        m_ExpObj = list.m_lstGameObj[4];
        m_RewardObj = list.m_lstGameObj[5];
    }

    private long m_jingHuaSum;
    private bool m_bIsOnShowJingHuaCount = false;
    private long m_jingHuaCouter = 0;
    GC_CopySceneEnd Msg = null;
    AttributeList list;

    public override void Update()
    {
        if (m_bIsOnShowJingHuaCount)
        {
            // The step, 3 percent of the sum with a minimum of 1, is added before the check, so
            // the finishing call shows the exact sum. A sum of 0 finishes on the first call.
            m_jingHuaCouter += System.Math.Max(1L, (long)(m_jingHuaSum * 0.03f));

            if (m_jingHuaCouter < m_jingHuaSum)
            {
                m_expLabel.text = Utils.GetExpString(m_jingHuaCouter);
            }
            else
            {
                m_expLabel.text = Utils.GetExpString(m_jingHuaSum);
                m_bIsOnShowJingHuaCount = false;
                // The count-up's end starts the reward reveal, and the reveal's end in turn starts
                // the countdown.
                if (Msg != null)
                {
                    AddAndProcessCoroutine(InitBoxInfo(Msg));
                }
            }
        }
    }

    private void StartShowJingHuaCount(long nSum)
    {
        // With no experience, the experience row is hidden and the reward row is moved up to a
        // fixed position.
        if (nSum == 0)
        {
            m_ExpObj.SetActive(false);
            m_RewardObj.transform.localPosition = new Vector3(-8, 62f, 0f);
        }
        m_jingHuaSum = nSum;
        m_jingHuaCouter = 0;
        m_bIsOnShowJingHuaCount = true;
    }

    public override void Init(PveCopyEndUI parent, object vObjMsg)
    {
        GC_CopySceneEnd vMsg = vObjMsg as GC_CopySceneEnd;
        if (vMsg == null) return;
        Msg = vMsg;
        SetLeftEffect();

        m_parent = parent;


        if(vMsg.CurTimeCostSpecified)
		UIManager.SetLabel(m_currentTimeConsumeLabel, UITool.GetTimeStringBySec(vMsg.CurTimeCost));
		StartShowJingHuaCount(vMsg.Exp);

        // Returns the reward strip to its start position before any cells are added.
        m_RewardView.ResetPosition();
    }

    /**
     * 副本结算的时候分批展示掉落物
     * */
    private IEnumerator InitBoxInfo(GC_CopySceneEnd vMsg)
    {
        // Clears cells left over from an earlier reveal before the grid is refilled.
        NGUITools.HideChildren(m_RewardGrid, itemRoot01);
        Transform m_RewardGridTr = m_RewardGrid.transform;
        // 展示所有品质的
        for (int n = 5; n >= 1; --n)
        {
            // 品质从高到低 展示对应品质的掉落物。
            for (int i = 0; i < vMsg.RewardItemId.Count; i++)
            {
                // The whole reward list is scanned once per quality, from 5 down to 1, so rewards
                // appear grouped by quality, highest first. An id with no FB_CommonItem entry, or
                // with a quality outside 1 to 5, is never shown.
                FB_CommonItem item = FB_CommonItemProvider.Instance.GetDataById(vMsg.RewardItemId[i]);
                if(item == null || item.Quality != n)
                {
                    continue;
                }
                // Once four cells exist, the view slides left and its clip offset moves right by
                // 78 per extra cell, which keeps the newest cell in view. With 6 children already
                // in the grid, the position becomes -156 and the clip offset 156.
                if (m_RewardGridTr.childCount >= 4)
                {
                    m_RewardView.transform.localPosition = new Vector3(-78 * (m_RewardGridTr.childCount - 4), 0, 0);
                    m_RewardView.GetComponent<UIPanel>().clipOffset = new Vector2(78 * (m_RewardGridTr.childCount -4), 0);
                }
                GameObject little_child = NGUITools.GetChild(m_RewardGrid.gameObject, itemRoot01, m_Reward);
                // The reward template must contain children named SquareItemBig and EffectPoint;
                // the item control sits on SquareItemBig.
                UIItemCtrl little_itemCtrl = this.CheckAndAddComp<UIItemCtrl>(little_child.transform.Find("SquareItemBig").gameObject);
                CItem item_ssss = new CItem();
                item_ssss.ItemId = vMsg.RewardItemId[i];
                // RewardItemCount is read at the same index as RewardItemId, so it must be at
                // least as long.
                item_ssss.ItemCount = vMsg.RewardItemCount[i];
                // Bind flags are optional: an empty list leaves BindFlag at its default, while a
                // non-empty list is read at the same index.
                if (vMsg.RewardItemBind.Count > 0)
                {
                    item_ssss.BindFlag = vMsg.RewardItemBind[i];
                }
                little_itemCtrl.ChangeItem(item_ssss, bet);
                // WuHun items get their own button setup, and all other classes get one with no
                // button and no get-path.
                if (item.ClassID == (int)EBagCellContentType.EBCT_WuHun)
                {
                    little_itemCtrl.SetWuHunBtnNoneGetPath();
                }
                else
                {
                    little_itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                }
                GameObject tempEffect = little_child.transform.Find("EffectPoint").gameObject;
                EffectManager.Instance.CreateEffect(
                     "WSUIEffect/WS_UI_wupin_03_tip",
                     tempEffect.gameObject,
                     0,
                     "BG_UI_baoxiang_01",
                     5000);
                GameManager.gameManager.SoundManager.PlaySoundEffect(21043, 1);
                m_RewardGrid.Reposition();
                // Waiting 0.1 s per cell spaces out the reveals; eight shown rewards take about
                // 0.8 s before the countdown starts.
                yield return new WaitForSeconds(0.1f);
            }
        }
        // Reached after all five quality passes, so the countdown starts even when no reward was
        // shown.
        if (m_parent != null)
        {
            m_parent.StartCountDown();
        }
    }
    public override void UpdateReturnBtnCountDownTxt(int counter)
    {
        UIManager.SetLabel(ExitLabel, StrDictionary.GetClientDictionaryString(50403, counter));
    }

    public override void CountDownEnd()
    {
        MaskOnClck();
    }

    public override void MaskOnClck()
    {
        CG_OptOnCSEnd msg = new CG_OptOnCSEnd();

        // The leader leaves with the team and anyone else leaves alone; then movement is cancelled
        // and the parent is closed.
        if (vMainPlayer.IsTeamLeader())
        {
            msg.OptRequest = (int)EOptOnCSEnd.EOptOnCSE_Leave;
            NetworkSystem.Instance.SendMessage(msg);
        }
        else
        {
            msg.OptRequest = (int)EOptOnCSEnd.EOptOnCSE_LeaveSingle;
            NetworkSystem.Instance.SendMessage(msg);
        }

        vMainPlayer.CancelAllMoveOpt(false, false);
        if (Msg != null)
        {
            AddAndProcessCoroutine(InitBoxInfo(Msg));
        }
        if (m_parent != null)
        {
            m_parent.ClosePanel();
        }
    }
}
