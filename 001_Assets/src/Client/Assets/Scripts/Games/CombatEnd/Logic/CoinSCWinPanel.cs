/*
 * Shows the victory result of a copy scene from a GC_CopySceneEnd message: an S or A badge, the
 * time spent, a count-up of the Exp value and the reward items appearing one by one. Awake must
 * run first, since it fills the fields from the attribute list and starts the per-frame timer that
 * drives Update. Closing, by click or when the parent's countdown ends, sends CG_OptOnCSEnd, stops
 * the reward coroutine and closes the parent panel.
 */
using Games.GlobeDefine;
using Games.Item;
using Games.LogicObj;
using Shark;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoinSCWinPanel : CopyEndBasePanel
{
    public UILabel m_TimeLabel;

    public UIGrid m_Grid;

    public UILabel m_ExitTime;

    public GameObject m_ItemCtrl;

    public UILabel m_GoldNum;

    public GameObject m_CSEvaluation;

    public UIScrollView m_ScrollView;

    public GameObject m_IndexPanel;

    public UISprite m_Sprite;

    private GameObject itemRoot01;

    /// <summary>
    /// m_jingHuaSum is the target and m_jingHuaCouter the shown value while m_bIsOnShowJingHuaCount
    /// is true.
    /// </summary>
    private long m_jingHuaSum;

    private bool m_bIsOnShowJingHuaCount = false;

    private long m_jingHuaCouter;

    private int bitNum;

    /// <summary>
    /// Kept so MaskOnClck can stop the reward coroutine if the panel closes before every item is
    /// shown.
    /// </summary>
    private Coroutine m_initBoxInfoCor;
    
    private Obj_MainPlayer vMainPlayer {
        get
        {
            return ObjManager.Instance.MainPlayer;
        }
    }

    public override void Awake()
    {
        bitNum = Utils.GetBitNumOfItemShowTypeList(3701);
        // The item root is created once and then passed to NGUITools.GetChild for each reward in
        // InitBoxInfo.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        SetAttributes();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    void SetAttributes()
    {
        AttributeList tAttrList = GetAttrList();

        List<GameObject> goLst = tAttrList.m_lstGameObj;
        this.m_Grid = goLst[0].GetComponent<UIGrid>();
        this.m_ItemCtrl = goLst[1];
        this.m_CSEvaluation = goLst[2];
        this.m_ScrollView = goLst[3].GetComponent<UIScrollView>();
        this.m_IndexPanel = goLst[4];

        List<UILabel> lbLst = tAttrList.m_lstLabel;
        this.m_TimeLabel = lbLst[0];
        this.m_ExitTime = lbLst[1];
        this.m_GoldNum = lbLst[2];

        this.m_Sprite = tAttrList.m_lstSprite[0];
    }

    public override void Init(PveCopyEndUI parent, object vObjMsg)
    {
        GC_CopySceneEnd tMsgData = vObjMsg as GC_CopySceneEnd;
        // A message of any other type returns before anything is shown or the countdown starts.
        if (tMsgData == null) return;

        if (tMsgData.IsFirstVictory == true)
        {
            this.m_CSEvaluation.transform.Find("S").gameObject.SetActive(true);
        }
        else
        {
            this.m_CSEvaluation.transform.Find("A").gameObject.SetActive(true);
        }

        m_parent = parent;
        UIManager.SetLabel(m_TimeLabel, UITool.GetTimeStringBySec(tMsgData.CurTimeCost));
        StartShowJingHuaCount(tMsgData.Exp);

        this.gameObject.SetActive(true);

        // Started on StartCoroutineManager, so it is stopped explicitly through this handle in
        // MaskOnClck.
        this.m_initBoxInfoCor = StartCoroutineManager.inst.StartCoroutine(InitBoxInfo(tMsgData));

        if (m_parent != null)
        {
            m_parent.StartCountDown();
        }
    }

    public override void Update()
    {
        if (m_bIsOnShowJingHuaCount)
        {
            if (m_jingHuaCouter < m_jingHuaSum)
            {
                // Each frame adds 3 percent of the total, with a minimum of 1, so a total of 1000
                // steps by 30. A total of 20 gives 0.6, which truncates to 0, so it steps by 1.
                // The else branch then writes the exact total and stops the count.
                m_jingHuaCouter += Math.Max(1, (int)(m_jingHuaSum * 0.03f));
                m_GoldNum.text = m_jingHuaCouter.ToString() + StrDictionary.GetClientDictionaryString("#{1663033}");
            }
            else
            {
                m_GoldNum.text = m_jingHuaSum.ToString() + StrDictionary.GetClientDictionaryString("#{1663033}");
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

    public override void MaskOnClck()
    {
        CG_OptOnCSEnd tMsgData = new CG_OptOnCSEnd();

        // Only the sent value differs: 3 for the team leader and 0 for everyone else.
        if (vMainPlayer.IsTeamLeader())
        {
            tMsgData.OptRequest = 3;
            NetworkSystem.Instance.SendMessage(tMsgData);
        }
        else
        {
            tMsgData.OptRequest = 0;
            NetworkSystem.Instance.SendMessage(tMsgData);
        }

        vMainPlayer.CancelAllMoveOpt(false);

        if (m_initBoxInfoCor != null)
        {
            StartCoroutineManager.inst.StopCor(m_initBoxInfoCor);
        }
        if (m_parent != null)
        {
            m_parent.ClosePanel();
        }
    }

    public override void UpdateReturnBtnCountDownTxt(int counter)
    {
        UIManager.SetLabel(m_ExitTime, StrDictionary.GetClientDictionaryString("#{50403}", counter));
    }

    public override void CountDownEnd()
    {
        MaskOnClck();
    }

    IEnumerator InitBoxInfo(GC_CopySceneEnd vMsg)
    {
        //过滤掉“单人改名道具”等不需要显示给玩家的物品
        for (int i = vMsg.RewardItemId.Count - 1; i >= 0; i--)
        {
            // Walking backward keeps the earlier indices valid after RemoveAt. The same index is
            // removed from both lists so ids and counts stay paired.
            if (vMsg.RewardItemId[i] == 107000081 || vMsg.RewardItemId[i] == 107000080 || vMsg.RewardItemId[i] == 107000083)
            {
                vMsg.RewardItemId.RemoveAt(i);
                vMsg.RewardItemCount.RemoveAt(i);
            }
        }


        //按品质降序
        for (int i = 0; i < vMsg.RewardItemId.Count - 1; i++)
        {
            // A bubble sort by item Quality, highest first, that swaps id and count together and
            // edits the message's lists in place.
            for (int j = 0; j < vMsg.RewardItemId.Count - i - 1; j++)
            {
                var itemfront = FB_CommonItemProvider.Instance.GetDataById(vMsg.RewardItemId[j]);
                var itemback = FB_CommonItemProvider.Instance.GetDataById(vMsg.RewardItemId[j + 1]);
                if (itemfront.Quality < itemback.Quality)
                {
                    int temp = vMsg.RewardItemId[j + 1];
                    int tempCount = vMsg.RewardItemCount[j + 1];
                    vMsg.RewardItemId[j + 1] = vMsg.RewardItemId[j];
                    vMsg.RewardItemId[j] = temp;
                    vMsg.RewardItemCount[j + 1] = vMsg.RewardItemCount[j];
                    vMsg.RewardItemCount[j] = tempCount;
                }
            }
        }


        for (int i = 0; i < vMsg.RewardItemId.Count; i++)
        {

            // Each reward gets its own CItem, item view and pop effect. The grid is repositioned
            // per item and the loop waits 0.2 seconds, so five rewards finish about 0.8 seconds
            // after the first appears.
            GameObject itemGo = NGUITools.GetChild(m_Grid.gameObject,
                itemRoot01, m_ItemCtrl);
            CItem item = new CItem();
            item.ItemId = vMsg.RewardItemId[i];
            item.ItemCount = vMsg.RewardItemCount[i];

            UIItemCtrl box = this.CheckAndAddComp<UIItemCtrl>(itemGo, true, null);
            itemGo.SetActive(true);
            box.ChangeItem(item, bitNum);
            box.SetBtnOnClickNoneBtnAndNoneGetPath();
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_wupin_03_POP", itemGo, 0
                , "BG_UI_baoxiang_01", 5000);
            m_Grid.Reposition();
            yield return new WaitForSeconds(0.2f);
        }
    }
}
