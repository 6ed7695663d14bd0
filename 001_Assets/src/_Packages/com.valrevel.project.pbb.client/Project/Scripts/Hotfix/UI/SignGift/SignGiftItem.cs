/*
 * Drives one reward cell of a sign-in list, shown either as a daily sign-in reward through
 * Inititem_Daily or as a plain item through InitItem_Common. Both entry points call Init first, so
 * the child controls are bound once whether or not Awake has run. A daily cell works out its own
 * done state from the SIGN_INFO mission value and the server date. The owning list can change a
 * cell afterwards through SetDone and the effect methods.
 */
using System;
using Games;
using Games.Item;
using Shark;
using UnityEngine;

public class SignGiftItem : ComponentBase
{
    public CommonEffect m_Effect;
    public UIScrollView m_MaxScrollView;
    public FB_SignInReward m_GiftData { get; set; }
    public bool IsDone { get; set; }
    public bool IsCommon { get; set; }
    public int ItemId { get; set; }
    private AttributeList m_AttriList;  
    private int m_BitNum;
    public GameObject m_Done;
    public GameObject m_Shadow;
    public int Index { get; set; }
    public int SigninRewardDays { get; set; }
    //存一下自己的物体
    public GameObject MySelf { get; set; }


    public UIItemCtrl m_ItemCtrl;

    public override void Awake()
    {
        Init();
    }

    public void Init()
    {
        // The m_AttriList check makes repeated calls bind the controls only once.
        if (m_AttriList == null)
        {
            m_AttriList = GetAttrList();
            var goList = m_AttriList.m_lstGameObj;
            m_Effect = this.CheckAndAddComp<CommonEffect>(goList[0]);
            m_ItemCtrl = this.CheckAndAddComp<UIItemCtrl>(goList[1]);
            m_Done = goList[2];
            m_Shadow = goList[3];
        }
    }

    public void Inititem_Daily(FB_SignInReward vData, int nIndex, bool bIsCommon)
    {
        Init();

        m_GiftData = vData;
        Index = nIndex;
        IsCommon = bIsCommon;
        MySelf = this.gameObject;
        var config = FB_CommonItemProvider.Instance.GetDataById(vData.ItemID);
        if (config == null) return;
        var itemData = new CItem();
        itemData.ItemId = config.Id;
        itemData.ItemCount = vData.ItemNum;
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemShowType.NoneBtnAndNoneGetPath);
        m_ItemCtrl.ChangeItem(itemData, m_BitNum);
        m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();

        // SIGN_INFO is read as date * 100 + count. Its last two digits are the days already
        // signed, and the rest is the date of the last sign-in, compared below.
        SigninRewardDays = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.SIGN_INFO) % 100;
        //自己内部做刷新，否则外面很乱很多
        var serverTime = ServerTimeHelper.CurServerTime;
        // Adds serverTime as milliseconds after year 1. It then packs the date as yyyyMMdd and
        // keeps the last six digits, a yyMMdd number in the same form as MissionDate.
        DateTime dt = new DateTime(1, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        DateTime actDt3 = dt.AddMilliseconds(serverTime);
        int serNum = actDt3.Year * 10000 + actDt3.Month * 100 + actDt3.Day;
        serNum = serNum % 1000000;
        int MissionDate = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.SIGN_INFO)/ 100;
        //已奖励VS现有
        if (serNum > MissionDate && MissionDate > 0)//如果是有昨天的才刷新，属于切换到当日的值得情况
        {
            // Fires only when the stored date is non-zero and earlier than today, so a zero
            // mission value never triggers it.
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateSignBtnState);
        }
        // Dividing both values by 100 compares only year and month, so a new month resets the
        // signed count to 0 and no cell shows as done.
        if (serNum / 100 != MissionDate / 100)//跨月刷新
        {
            SigninRewardDays = 0;
        }
        // Cells with an index below the signed count are done; with a count of 3, cells 0, 1 and 2
        // are marked.
        if (nIndex < SigninRewardDays)
        {
            IsDone = true;
        }
        else
        {
            IsDone = false;
        }

        m_Done.SetActive(IsDone);
        m_Shadow.SetActive(IsDone);

    }

    public void SetDone()
    {
        IsDone = true;
        m_Done.SetActive(IsDone);
        m_Shadow.SetActive(IsDone);
    }

    public void InitItem_Common(int nItemId, int nItemCount, bool bIsCommon = true)
    {
        Init();
        IsCommon = bIsCommon;
        ItemId = nItemId;
        MySelf = this.gameObject;
        //读入表格
        var config = FB_CommonItemProvider.Instance.GetDataById(nItemId);
        if (config == null) return;
        var itemData = new CItem();
        itemData.ItemId = nItemId;
        itemData.ItemCount = nItemCount;
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemShowType.NoneBtnAndNoneGetPath);
        m_ItemCtrl.ChangeItem(itemData, m_BitNum);
        m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        
        // Only when the item carries exactly two UIDragScrollView components is the second one
        // pointed at m_MaxScrollView. Otherwise the drag targets stay as they are.
        var uiDragScrollViewArray = m_ItemCtrl.gameObject.GetComponents<UIDragScrollView>();
        if (uiDragScrollViewArray.Length == 2)//ScorllView里面的2个拖拽
        {
            if (m_MaxScrollView != null)
                uiDragScrollViewArray[1].scrollView = m_MaxScrollView;
        }
    }

    public void SetEffectTrue()
    {
        m_Effect.EffectActive();
    }

    public void SetEffectFalse()
    {
        m_Effect.EffectInactive();
    }

}
