/*
 * Shows the victory result for a finished run. It fills the labels and the evaluation badge from a
 * GC_TianDaoShengYuanEnd message, counts the experience figure up frame by frame, and reveals the
 * reward items one at a time. Init is the entry point: it starts the count that Update advances
 * through shared counter fields, and it launches InitBoxInfo through StartCoroutineManager,
 * keeping the handle so MaskOnClck can stop it. Closing always goes through MaskOnClck, either
 * from a click or from CountDownEnd when the parent's countdown runs out. MaskOnClck asks the
 * server to exit only when the local player leads the team.
 */
using Games.UIName;
using Shark;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TianDaoShengYuanWinPanel : CopyEndBasePanel
{
    public UILabel m_TimeLabel;
    public UIGrid m_Grid;
    public UILabel m_ExitTime;
    public GameObject m_ItemCtrl;

    public UILabel m_ExpNum;//经验

    public GameObject m_CSEvaluation;

    public UIScrollView m_ScrollView;

    public GameObject m_IndexPanel;
    public UISprite m_Sprite;

    private Games.LogicObj.Obj_MainPlayer vMainPlayer
    {
        get { return Singleton<ObjManager>.Instance.MainPlayer; }
    }

    GameObject itemRoot01;
    /// <summary>
    /// Experience animation state: Update raises m_jingHuaCouter toward m_jingHuaSum while
    /// m_bIsOnShowJingHuaCount is set, and StartShowJingHuaCount resets all three together.
    /// </summary>
    long m_jingHuaSum = 0;
    bool m_bIsOnShowJingHuaCount = false;
    long m_jingHuaCouter = 0;

    const int ExpItemId = 150000003;//获得经验道具的id
    /// <summary>
    /// Passed to every ChangeItem call in InitBoxInfo.
    /// </summary>
    int bitNum = 0;

    /// <summary>
    /// Handle of the reward reveal coroutine. It runs on StartCoroutineManager rather than on this
    /// component, so it has to be stopped explicitly when the panel closes.
    /// </summary>
    Coroutine m_initBoxInfoCor = null;
    public override void Awake()
    {
        bitNum = Utils.GetBitNumOfItemShowTypeList(3701);
        if (null == itemRoot01)
        {
            // Parent for pooled item slots; HideChildren in Init and GetChild in InitBoxInfo both
            // pass it alongside the grid.
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        SetAttributes();
        // Frame-type update timer; Update advances the experience count once per call.
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }
    void SetAttributes()
    {
        AttributeList attr = GetAttrList();
        List<GameObject> goList = attr.m_lstGameObj;
        m_Grid = goList[0].GetComponent<UIGrid>();
        m_ItemCtrl = goList[1];
        m_CSEvaluation = goList[2];
        m_ScrollView = goList[3].GetComponent<UIScrollView>();
        m_IndexPanel = goList[4];

        List<UILabel> labelList = attr.m_lstLabel;
        m_TimeLabel = labelList[0];
        m_ExitTime = labelList[1];
        m_ExpNum = labelList[2];

        List<UISprite> lstSprite = attr.m_lstSprite;
        m_Sprite = lstSprite[0];
    }

    public override void Init(PveCopyEndUI parent, object vObjMsg)
    {
        Shark.GC_TianDaoShengYuanEnd objMsg = vObjMsg as Shark.GC_TianDaoShengYuanEnd;
        if (objMsg == null) return;

        // Only the matching badge child is switched on: CSEvaluation 0 shows "S", and any other
        // value shows "A".
        if (objMsg.CSEvaluation == 0)
            m_CSEvaluation.transform.Find("S").gameObject.SetActive(true);
        else
            m_CSEvaluation.transform.Find("A").gameObject.SetActive(true);

        m_parent = parent;
        UIManager.SetLabel(m_TimeLabel, UITool.GetTimeStringBySec(objMsg.Time));
        // Hides slots left from an earlier showing so that GetChild can reuse them.
        NGUITools.HideChildren(m_Grid, itemRoot01);

        // An Index from 0 to 5 picks a sprite by name, e.g. Index 2 gives "TianDaoShengYuanEnd_2";
        // an Index of 6 or more hides the panel.
        if (objMsg.Index >= 6)
        {
            m_IndexPanel.gameObject.SetActive(false);
        }
        else
        {
            m_IndexPanel.gameObject.SetActive(true);
            m_Sprite.spriteName = "TianDaoShengYuanEnd_" + objMsg.Index.ToString();
        }

        StartShowJingHuaCount(objMsg.Exp);
        // The reveal runs alongside the countdown started below.
        m_initBoxInfoCor = StartCoroutineManager.inst.StartCoroutine(InitBoxInfo(objMsg));

        if (m_parent != null)
            m_parent.StartCountDown();
    }

    public override void MaskOnClck()
    {
        // The leader sends ERequest_Exit and other players send ERequest_NONE; the same message
        // type is sent either way.
        CG_OptOnCSEnd vMessage = new CG_OptOnCSEnd();
        if (vMainPlayer.IsTeamLeader())
        {
            vMessage.OptRequest = (int)EndCopySceneRequest.ERequest_Exit;
            NetworkSystem.Instance.SendMessage(vMessage);
        }
        else
        {
            vMessage.OptRequest = (int)EndCopySceneRequest.ERequest_NONE;
            NetworkSystem.Instance.SendMessage(vMessage);
        }
        vMainPlayer.CancelAllMoveOpt(false);
        // Stops the reveal so that no more items spawn after the panel is closed.
        if (null != m_initBoxInfoCor)
        {
            StartCoroutineManager.inst.StopCor(m_initBoxInfoCor);
        }

        if (m_parent != null)
            m_parent.ClosePanel();
    }

    public override void UpdateReturnBtnCountDownTxt(int counter)
    {
        UIManager.SetLabel(m_ExitTime, StrDictionary.GetClientDictionaryString(50403, counter));
    }

    public override void CountDownEnd()
    {
        // A timeout behaves exactly like a click on the mask.
        MaskOnClck();
    }

    public override void Update()
    {
        if (m_bIsOnShowJingHuaCount)
        {
            // The step is 3% of the sum, with a minimum of 1. A sum of 1000 steps by 30 and passes
            // 1000 on the 34th call. A sum of 20 gives 0.6, which casts to 0, so it steps by 1.
            // Once the counter is no longer below the sum, the exact sum is shown and the
            // animation stops; a sum of 0 goes there on the first call.
            if (m_jingHuaCouter < m_jingHuaSum)
            {
                m_jingHuaCouter += Math.Max(1L, (long)(m_jingHuaSum * 0.03f));
                m_ExpNum.text = Utils.GetExpString(m_jingHuaCouter);
            }
            else
            {
                m_ExpNum.text = Utils.GetExpString(m_jingHuaSum);
                m_bIsOnShowJingHuaCount = false;
            }
        }
    }
    void StartShowJingHuaCount(long nSum)
    {
        m_jingHuaSum = nSum;
        m_jingHuaCouter = 0;
        m_bIsOnShowJingHuaCount = true;
    }

    IEnumerator InitBoxInfo(Shark.GC_TianDaoShengYuanEnd vMsg)
    {
        // Row index reached by the last scroll check. It is shared by both loops, so the second
        // list only scrolls once its own i / 5 exceeds the row reached by the first list.
        int nMarkId = 0;
        // ItemIdList_1 and ItemNumList_1 are read with the same index, so they must have equal
        // length. Ids of 0 or less are skipped, but they still count toward i and therefore toward
        // row numbers.
        for (int i = 0; i < vMsg.ItemIdList_1.Count; ++i)
        {
            if (vMsg.ItemIdList_1[i] <= 0)
            {
                continue;
            }

            GameObject itemCtrl = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_ItemCtrl);

            Games.Item.CItem itemData = new Games.Item.CItem();
            itemData.ItemId = vMsg.ItemIdList_1[i];
            itemData.ItemCount = vMsg.ItemNumList_1[i];
            this.CheckAndAddComp<UIItemCtrl>(itemCtrl, true).ChangeItem(itemData, bitNum);
            itemCtrl.SetActive(true);
            this.CheckAndAddComp<UIItemCtrl>(itemCtrl, true).SetBtnOnClickNoneBtnAndNoneGetPath();
            // Items from the first list show their Tag child, while the second list hides it.
            itemCtrl.transform.Find("Tag").gameObject.SetActive(true);

            //播放这个……这个用NGUI好像不行，弹层
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_wupin_03_POP", itemCtrl, 0, "BG_UI_baoxiang_01");

            // Five items per row, so i from 10 to 14 is row 2. From row 2 on, if the view height
            // minus clip offset y is below (row + 1) * 80, the clip offset and scroll view
            // position shift by the shortfall in opposite directions. For example, a view height
            // of 200 at row 2 needs 240, so clip offset y becomes -40 and local y becomes 40.
            if ((i / 5) > nMarkId)
            {
                nMarkId = (i / 5);
                if (nMarkId >= 2)
                {
                    Vector2 vPosition = new Vector2();
                    Vector2 vOffset = new Vector2();

                    if (m_ScrollView.GetComponent<UIPanel>() != null && m_ScrollView.GetComponent<UIPanel>().GetViewSize().y - m_ScrollView.GetComponent<UIPanel>().clipOffset.y < (nMarkId + 1) * 80)
                    {
                        vOffset = new Vector2(0, ( -(nMarkId + 1) * 80) + m_ScrollView.GetComponent<UIPanel>().GetViewSize().y);
                        vPosition = new Vector2(0, ((nMarkId + 1) * 80) - m_ScrollView.GetComponent<UIPanel>().GetViewSize().y);

                        m_ScrollView.GetComponent<UIPanel>().clipOffset = vOffset;
                        m_ScrollView.transform.localPosition = vPosition;
                    }
                }
            }

            m_Grid.Reposition();
            // Pauses 0.2 s per item, including after the last one.
            yield return new WaitForSeconds(0.2f);
        }

        // Unlike the first list, ids here are not filtered, and the numbers list is again read by
        // the same index.
        for (int i = 0; i < vMsg.ItemIdList_2.Count; ++i)
        {
            GameObject itemCtrl = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_ItemCtrl);

            Games.Item.CItem itemData = new Games.Item.CItem();
            itemData.ItemId = vMsg.ItemIdList_2[i];
            itemData.ItemCount = vMsg.ItemNumList_2[i];
            this.CheckAndAddComp<UIItemCtrl>(itemCtrl, true).ChangeItem(itemData, bitNum);
            itemCtrl.SetActive(true);
            this.CheckAndAddComp<UIItemCtrl>(itemCtrl, true).SetBtnOnClickNoneBtnAndNoneGetPath();
            itemCtrl.transform.Find("Tag").gameObject.SetActive(false);

            //播放这个……这个用NGUI好像不行，弹层
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_wupin_03_POP", itemCtrl, 0, "BG_UI_baoxiang_01");

            if ((i / 5) > nMarkId)
            {
                nMarkId = (i / 5);
                if (nMarkId >= 2)
                {
                    Vector2 vPosition = new Vector2();
                    Vector2 vOffset = new Vector2();

                    if (m_ScrollView.GetComponent<UIPanel>() != null && m_ScrollView.GetComponent<UIPanel>().GetViewSize().y - m_ScrollView.GetComponent<UIPanel>().clipOffset.y < (nMarkId + 1) * 80)
                    {
                        vOffset = new Vector2(0, (-(nMarkId + 1) * 80) + m_ScrollView.GetComponent<UIPanel>().GetViewSize().y);
                        vPosition = new Vector2(0, ((nMarkId + 1) * 80) - m_ScrollView.GetComponent<UIPanel>().GetViewSize().y);

                        m_ScrollView.GetComponent<UIPanel>().clipOffset = vOffset;
                        m_ScrollView.transform.localPosition = vPosition;
                    }
                }
            }

            m_Grid.Reposition();
            yield return new WaitForSeconds(0.2f);
        }
    }
}
