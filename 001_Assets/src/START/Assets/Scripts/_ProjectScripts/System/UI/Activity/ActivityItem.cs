/*
 * Drives one row of the activity list: it binds an activity table row to name, count and point
 * labels, a pooled item icon, red points and an action button, and routes the button clicks to
 * panels, path searches, mission accepts or server requests. InitItem is the entry point. It wires
 * the prefab's AttributeList slots once, then dispatches on the activity ID and InitLogic to the
 * welfare-hall, copy-scene, ZhuZhan or generic setup. Each setup reads packed mission-data values,
 * with a refresh stamp in the high digits and a count in the low two digits, to decide whether
 * stored progress is shown or reset to 0. The nType argument picks the button and label variant,
 * and SetBtnVisible keeps at most one of the seven buttons visible. Copy-scene and welfare-hall
 * rows subscribe to events so UpdateAfterBuyCopySceneCount and ReceiveFuLiDaTingReward can redraw
 * the row in place; OnRecle removes those subscriptions and OnPreDestroy returns the pooled icon.
 */
using System;
using System.Collections.Generic;
using LitJson;
using Games;
using Common;
using Games.GlobeDefine;
using Games.LogicObj;
using Games.Item;
using UnityEngine;
using Shark;
using Common.NewActivityModule;

/// <summary>
/// One list row component; it is reused through recycling, so every setup path overwrites labels
/// and buttons rather than assuming a fresh prefab.
/// </summary>
public class ActivityItem : ComponentBase
{
    /// <summary>
    /// Item icon control taken from GameObjPool under the key "SquareItemBig" in InitInspector and
    /// put back under the same key in OnPreDestroy; the two keys must stay identical or the pool
    /// entry is lost.
    /// </summary>
    UIItemCtrl m_ItemCtrl;

    #region Inspector

    /// <summary>
    /// All inspector fields are null until InitInspector fills them from fixed AttributeList slots,
    /// so any public setup other than InitItem must run only after InitItem has run at least once
    /// on this instance.
    /// </summary>
    private Transform m_ItemRoot;
    private UILabel m_ActivityName;
    private UILabel m_ActivityCount;
    private UILabel m_ActivityNum;
    private GameObject m_RecommondTitle;
    private GameObject m_Select;
    private GameObject m_NoOpenBtn;
    private GameObject m_DoneBtn;
    private UILabel m_DoneBtnLabel;
    private GameObject m_PermanentBtn;
    private GameObject m_RedPoint;
    private GameObject m_RedPoint_CopyScene;
    private GameObject m_CDObj;
    private UILabel m_CDLabel;
    private UILabel m_ZhuZhanLabel;
    private GameObject m_ZhuZhanRedPointh;
    private GameObject m_CanJoinBtn;
    private GameObject m_CopySceneBtn;
    private GameObject m_BuyBtn;
    private GameObject m_ZhuZhanBtn;
    private UISprite m_ActivityTypeSp;
    #endregion

    #region Info

    /// <summary>
    /// Current activity row; Id, ItemData, every click handler and SetTypeIcon read it, so click
    /// handlers assume a setup method has already assigned it.
    /// </summary>
    private FB_ActivityBase m_Data;
    /// <summary>
    /// Copy-scene limit row, loaded only by the copy-scene paths and the ID 70 branch of InitItem;
    /// GetAddJoninCount, GetSurplusJoinCount and ClearCopySceneCD dereference it without a null
    /// check, so they must run only after it is set.
    /// </summary>
    private FB_CopySceneLimit m_CopySceneData;
    /// <summary>
    /// Remaining cooldown in seconds, set by ClearCopySceneCD and counted down once per CoolDown
    /// call.
    /// </summary>
    private int m_CDTime =0 ;
    /// <summary>
    /// Item show-type bit number computed in InitInspector and passed to every ChangeItem call so
    /// the icon renders with this list's display options.
    /// </summary>
    private int m_ActivityItemBitNum;
    #endregion

    AttributeList vScripy;
    private int m_ActivityState;

    /// <summary>
    /// Finished and missed captions are loaded once in Awake and reused for the done button label
    /// in every done check.
    /// </summary>
    private string m_FinishedStr;
    private string m_MissedStr;
    private GameObject m_NewIcon;
    /// <summary>
    /// Button kinds accepted by SetBtnVisible; each maps to one GameObject, except Buy, which maps
    /// to the copy-scene button for activity 70, and None, which leaves every button hidden.
    /// </summary>
    enum BtnType
    {
        None,           //无按钮
        CanJoin,        //去进行
        NoOpen,         //未开启
        Permanent,      //常驻
        CopyScene,      //副本
        Buy,            //购买次数
        ZhuZhan,        //铸战
        Done,           //已结束

    }

    // InitItem 的 nType：活动在列表中的状态
    public enum EActivityState
    {
        /// <summary>
        /// These values match the nType cases handled by the switch statements in InitItem,
        /// InitItem_CopyScene and InitItem_FuLiDaTing.
        /// </summary>
        CANCALL = 0,    //可参加
        PERMANENT = 1,  //常驻
        NOOPENED = 2,   //今日未开启
        DONE = 3,       //已完成
        NOOPEN = 4,     //未达到开启条件
    }

    #region 公有
    public int ActivityState
    {
        get { return m_ActivityState; }
    }

    /// <summary>
    /// Returns -1 before any setup has assigned m_Data, so callers can tell an uninitialised row
    /// from a real activity.
    /// </summary>
    public int Id
    {
        get
        {
            if (m_Data != null)
                return m_Data.ID;

            return -1;
        }
    }

    public FB_ActivityBase ItemData
    {
        get { return m_Data; }
    }

    /// <summary>
    /// Filled only by the not-opened branches of InitItem as hour * 100 + minute, e.g. an opening
    /// at 20:30 gives 2030; rows that never reach those branches keep their previous value.
    /// </summary>
    public int SortTime { get; set; }
    #endregion



    /// <summary>
    /// Hands the icon control back to the pool; the null-conditional keeps this from failing when
    /// InitInspector never created it.
    /// </summary>
    public override void OnPreDestroy()
    {
        base.OnPreDestroy();
        Singleton<GameObjPool>.Instance.Put<UIItemCtrl>("SquareItemBig", m_ItemCtrl?.transform);
    }
    /// <summary>
    /// Called when the row is recycled: hides the per-activity extras and unsubscribes both
    /// handlers that InitItem, InitItem_CopyScene or InitItem_ZhuZhan registered, so a recycled row
    /// no longer redraws for its previous activity.
    /// </summary>
    public override void OnRecle()
    {
        m_ZhuZhanLabel?.gameObject.SetActive(false);
        m_RecommondTitle?.SetActive(false);
        m_RecommondTitle?.SetActive(false);
        m_RedPoint_CopyScene?.SetActive(false);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateAfterBuyCopySceneCount, UpdateAfterBuyCopySceneCount);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ReceiveFuLiDaTingReward, ReceiveFuLiDaTingReward);
    }
    /// <summary>
    /// Hides all seven buttons first and then shows at most one, so the state left by an earlier
    /// setup never leaks into the new one.
    /// </summary>
    private void SetBtnVisible(BtnType type)
    {
        m_CanJoinBtn.SetActive(false);
        m_NoOpenBtn.SetActive(false);
        m_PermanentBtn.SetActive(false);
        m_CopySceneBtn.SetActive(false);
        m_BuyBtn.SetActive(false);
        m_ZhuZhanBtn.SetActive(false);
        m_DoneBtn.SetActive(false);

        switch (type)
        {
            case BtnType.CanJoin:
                m_CanJoinBtn.SetActive(true);
                break;
            case BtnType.NoOpen:
                m_NoOpenBtn.SetActive(true);
                break;
            case BtnType.Permanent:
                m_PermanentBtn.SetActive(true);
                break;
            case BtnType.CopyScene:
                m_CopySceneBtn.SetActive(true);
                break;
            case BtnType.Buy:
                // Activity 70 has no separate buy button, so its Buy state reuses the copy-scene
                // button.
                if (m_Data.ID == 70)
                {
                    m_CopySceneBtn.SetActive(true);
                }
                else
                {
                    m_BuyBtn.SetActive(true);
                }
                break;
            case BtnType.Done:
                m_DoneBtn.SetActive(true);
                break;
            case BtnType.ZhuZhan:
                m_ZhuZhanBtn.SetActive(true);
                break;
            default:
                break;
        }
        // ResetCanJoinBtn restores the default sprite, caption and colour of the can-join button
        // on every call, so any custom caption must be applied after SetBtnVisible, as InitItem
        // case 0 does.
        ResetCanJoinBtn();
    }
    /// <summary>
    /// Caches the finished and missed captions once per component instance, before any setup method
    /// uses them.
    /// </summary>
    public override void Awake()
    {
        m_FinishedStr = StrDictionary.GetClientDictionaryString(2040433);
        m_MissedStr = StrDictionary.GetClientDictionaryString(2040465);
    }

    /// <summary>
    /// Event handler for Event_UpdateAfterBuyCopySceneCount: it recomputes the copy-scene count,
    /// points, icon and buttons after extra attempts are bought, following the nType 0 logic of
    /// InitItem_CopyScene but without the red-point updates.
    /// </summary>
    private void UpdateAfterBuyCopySceneCount()
    {
        // Stops early when the row has been torn down or never wired, because the handler can fire
        // while the row is no longer in use.
        if (m_ItemCtrl.gameObject == null || m_RecommondTitle == null)
        {
            return;
        }

        if (m_Data != null)
        {
            m_ActivityName.text = m_Data.Name;

            bool MissionResetFlag = false;
            // The join-count value is split as stamp = value / 1000 and count = value % 100; for
            // example 2105123 gives stamp 2105 and count 23.
            int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_Data.JoinCountId) / 1000;
            m_CopySceneData = FB_CopySceneLimitProvider.Instance.GetDataById(m_Data.CopySceneID);
            if (m_CopySceneData == null)
            {
                return;
            }
            ProfilerUtil.BeginSample("UpdateAfterBuyCopySceneCount 1");

            // The bought-attempts value uses the same layout with a two-digit tail: value / 100 is
            // its stamp and value % 100 is the number bought.
            int buyTiems = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.BuyAttendTimesMDID);
            int refreshTime = TimeCheckHelp.CheckRefreshTime(missionDataById, ERefreshType.eRT_ByDay);
            // When the stored stamp differs from the one CheckRefreshTime returns for the daily
            // cycle, the stored count is stale and every counter below is shown as 0.
            if (missionDataById != refreshTime)
            {
                MissionResetFlag = true;
            }

            // Bonus attempts granted by items; 0 when the copy scene has none configured or the
            // bonus stamp is stale.
            int addCount = GetAddJoninCount();
            string countLabel = string.Empty;

            if (m_Data.Rounds != 0)
            {
                if (MissionResetFlag)
                {
                    // Purchases only add to the maximum when their stamp matches the current
                    // refresh stamp; otherwise they are ignored.
                    if (buyTiems / 100 != refreshTime)
                    {
                        countLabel = $"0/{m_Data.Rounds + addCount}";
                    }
                    else
                    {
                        countLabel = $"0/{m_Data.Rounds + buyTiems % 100 + addCount}";
                    }
                }
                else
                {
                    int jionCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_Data.JoinCountId) % 100;
                    int max = 0;
                    if (buyTiems / 100 != refreshTime)
                    {
                        // For InitLogic 6 rows that have used every attempt, the can-join button
                        // is hidden directly, before SetBtnVisible below replaces the visible
                        // button anyway.
                        if (m_Data.InitLogic == 6 && jionCount == m_Data.Rounds + addCount)
                        {
                            m_CanJoinBtn.SetActive(false);
                        }
                        max = m_Data.Rounds + addCount;
                    }
                    else
                    {
                        if (m_Data.InitLogic == 6 && jionCount == m_Data.Rounds + buyTiems % 100 + addCount)
                        {
                            m_CanJoinBtn.SetActive(false);
                        }
                        max = m_Data.Rounds + buyTiems % 100 + addCount;
                    }

                    // Example: Rounds 2, one item bonus, 3 purchases in this cycle and 4 joins
                    // gives "4/6".
                    countLabel = $"{jionCount}/{max}";
                }
            }
            else
            {
                countLabel = StrDictionary.GetClientDictionaryString(1662019);
            }
            m_ActivityCount.text = countLabel;

            // Points follow count * ActivityPoint capped by TotalPoint: with ActivityPoint 10 and
            // TotalPoint 50, 3 joins show "30/50", while 6 joins (60) fall to the next branch and
            // show "50/50".
            int paddingCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_Data.JoinCountId) % 100;
            if (m_Data.ActivityPoint != 0 && paddingCount * m_Data.ActivityPoint <= m_Data.TotalPoint)
            {
                if (MissionResetFlag)
                {
                    m_ActivityNum.text = $"0/{m_Data.TotalPoint}";
                }
                else
                {
                    m_ActivityNum.text = $"{paddingCount * m_Data.ActivityPoint}/{m_Data.TotalPoint}";
                }
            }
            else if (m_Data.TotalPoint != 0)
            {
                if (MissionResetFlag)
                {
                    m_ActivityNum.text = $"0/{m_Data.TotalPoint}";
                }
                else
                {
                    m_ActivityNum.text = $"{m_Data.TotalPoint}/{m_Data.TotalPoint}";
                }
            }
            else
            {
                m_ActivityNum.text = StrDictionary.GetClientDictionaryString(1662020);
            }
            FB_CommonItem commonItemBase = FB_CommonItemProvider.Instance.GetDataById(m_Data.Icon);
            CItem citem = new CItem();
            citem.ItemId = commonItemBase.Id;
            m_ItemCtrl.ChangeItem(citem, m_ActivityItemBitNum);
            m_ItemCtrl?.ClearQualityEffect();

            if (m_Data.IsRecommond)
            {
                m_RecommondTitle.SetActive(true);
            }
            else
            {
                m_RecommondTitle.SetActive(false);
            }

            // The button is chosen in order: requirement not met shows not-opened with the
            // requirement text, no attempts left chooses by InitLogic, and any other result shows
            // the copy-scene button.
            if (!ActivityUtils.ActivityLimit(m_Data))
            {
                SetBtnVisible(BtnType.NoOpen);
                SetNoOpenBtnJoinLimitLabel();
            }
            else
            {
                // Only exactly zero remaining attempts selects the exhausted branch.
                if (GetSurplusJoinCount() == 0)
                {
                    if (m_Data.InitLogic == 7)
                    {
                        SetBtnVisible(BtnType.Buy);
                    }
                    else if (m_Data.InitLogic == 6)
                    {
                        SetBtnVisible(BtnType.ZhuZhan);
                        m_ZhuZhanLabel.gameObject.SetActive(true);
                        var rewardBuilder = MyStrBuilder.Get();
                        // This prefix is prepended to the extra-pass reward text shown beside the
                        // ZhuZhan button.
                        const string colStr = "[00c200]";
                        rewardBuilder.Append(colStr);
                        rewardBuilder.Append(m_CopySceneData.ExtraPassReward);
                        rewardBuilder.Append(StrDictionary.GetClientDictionaryString(1662023));
                        string rewardText = rewardBuilder.ToString();
                        MyStrBuilder.Recycle(rewardBuilder);
                        m_ZhuZhanLabel.text = rewardText;
                    }
                    else
                    {
                        SetBtnVisible(BtnType.None);
                    }

                }
                else
                {
                    SetBtnVisible(BtnType.CopyScene);
                }

                // Refreshes the cooldown overlay whenever the activity limit passes, whatever
                // button was picked.
                ClearCopySceneCD();
            }
            //限时活动判定是否完成
            if (m_Data.ID == 44 || m_Data.ID == 52 || m_Data.ID == 53 || m_Data.ID == 83) // 荔田环境,九螭之棺，幽冥之海，虚灵仙阵
            {
                // For these four activity IDs the row is re-checked for completion and the done
                // button's caption and sprite are updated.
                bool bInitBossItemData = false;

                int paddingNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_Data.JoinCountId) % 100; //获取当前王者活动次数
                // Done when points reached the total, when joins reached Rounds, or when Rounds is
                // 0; the first test uses the point count from the join-count id read above.
                if (m_Data.TotalPoint != 0 && m_Data.Rounds != 0 && paddingCount * m_Data.ActivityPoint >= m_Data.TotalPoint)    //总积分获取 和 获取个人积分做对比
                {
                    bInitBossItemData = true;
                }
                else if (m_Data.Rounds != 0 && paddingNum >= m_Data.Rounds)
                {
                    bInitBossItemData = true;
                }
                else if (m_Data.Rounds == 0)
                {
                    bInitBossItemData = true;
                }
                // Only the finished case forces the done button visible and hides the cooldown;
                // the missed case just updates the caption and sprite of the hidden done button.
                if (bInitBossItemData)
                {
                    SetBtnVisible(BtnType.Done);
                    m_DoneBtnLabel.text = m_FinishedStr;
                    m_DoneBtn.GetComponent<UISprite>().spriteName = "role04";
                    m_CDObj.SetActive(false);
                }
                else
                {
                    m_DoneBtnLabel.text = m_MissedStr;
                    m_DoneBtn.GetComponent<UISprite>().spriteName = "role05";
                }
            }

            ProfilerUtil.EndSample();
        }
    }
    /// <summary>
    /// 活动列表是副本活动的初始化
    /// </summary>
    /// <param name="vData">活动数据</param>
    /// <param name="nType">0:只有活动活动自己的动态职别显示 1:所有玩家都显示</param>
    public void InitItem_CopyScene(FB_ActivityBase vData, int nType)
    {
        // Copy-scene setup, called from InitItem when InitLogic is at least
        // ActivityButtonType_FU_Exp; it relies on InitInspector having run, so it must not be
        // called on a fresh instance.
        SetSelectFalse();
        // Subscribes so a purchase redraws this row; OnRecle removes the subscription.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateAfterBuyCopySceneCount, UpdateAfterBuyCopySceneCount);
        m_Data = vData;
        m_ActivityName.text = m_Data.Name;

        bool MissionResetFlag = false;
        // Stamp of the join-count value (value / 1000), compared below with the daily refresh
        // stamp to detect a reset.
        int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vData.JoinCountId) / 1000;
        m_CopySceneData = FB_CopySceneLimitProvider.Instance.GetDataById(vData.CopySceneID);
        // Without a copy-scene limit row the method stops before any count, icon or button work,
        // so those widgets keep whatever an earlier setup left.
        if (m_CopySceneData == null)
        {
            return;
        }

        ProfilerUtil.BeginSample("InitItem_CopyScene 1");
        // Packed purchases: value / 100 is the purchase stamp, value % 100 the attempts bought.
        int buyTiems = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.BuyAttendTimesMDID);
        int refreshTime = TimeCheckHelp.CheckRefreshTime(missionDataById, ERefreshType.eRT_ByDay);
        if (missionDataById != refreshTime)
        {
            MissionResetFlag = true;
        }

        // Item bonus attempts are added to every maximum shown below.
        int addCount = GetAddJoninCount();
        if (m_Data.Rounds != 0)
        {
            if (MissionResetFlag)
            {
                var countBuilder = MyStrBuilder.Get();
                countBuilder.Append("0/");

                // Example: Rounds 3 with no bonus and a stale purchase stamp shows "0/3"; with a
                // matching stamp and 2 bought it shows "0/5".
                if (buyTiems / 100 != refreshTime)
                {
                    countBuilder.Append(m_Data.Rounds + addCount);
                }
                else
                {
                    countBuilder.Append(m_Data.Rounds + buyTiems % 100 + addCount);
                }

                var countText = countBuilder.ToString();
                MyStrBuilder.Recycle(countBuilder);
                m_ActivityCount.text = countText;
            }
            else
            {
                if (buyTiems / 100 != refreshTime)
                {
                    var countBuilder = MyStrBuilder.Get();
                    countBuilder.Append(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vData.JoinCountId) % 100);
                    countBuilder.Append("/");
                    countBuilder.Append(m_Data.Rounds + addCount);
                    var countText = countBuilder.ToString();
                    MyStrBuilder.Recycle(countBuilder);

                    m_ActivityCount.text = countText;
                }
                else
                {
                    var countBuilder = MyStrBuilder.Get();
                    countBuilder.Append(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vData.JoinCountId) % 100);
                    countBuilder.Append("/");
                    countBuilder.Append(m_Data.Rounds + buyTiems % 100 + addCount);
                    var countText = countBuilder.ToString();
                    MyStrBuilder.Recycle(countBuilder);

                    m_ActivityCount.text = countText;
                }

            }
        }
        else
        {
            m_ActivityCount.text = StrDictionary.GetClientDictionaryString(1662019);
        }

        // Points here are counted from the join-count id, unlike the generic InitItem path, which
        // counts them from AddActivityId.
        int paddingCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vData.JoinCountId) % 100;
        // Shows earned/total while count * ActivityPoint stays within TotalPoint, total/total once
        // it would exceed it, and a dictionary text when TotalPoint is 0; a reset always shows
        // 0/total.
        if (m_Data.ActivityPoint != 0 && paddingCount * m_Data.ActivityPoint <= m_Data.TotalPoint)
        {

            if (MissionResetFlag)
            {
                var numText = MyStrBuilder.Get();
                numText.Append("0/");
                numText.Append(m_Data.TotalPoint);
                string storeNum = numText.ToString();
                MyStrBuilder.Recycle(numText);
                m_ActivityNum.text = storeNum;
            }
            else
            {
                var numText = MyStrBuilder.Get();
                numText.Append(paddingCount * vData.ActivityPoint);
                numText.Append("/");
                numText.Append(m_Data.TotalPoint);
                string storeNum = numText.ToString();
                MyStrBuilder.Recycle(numText);
                m_ActivityNum.text = storeNum;
            }
        }
        else if (m_Data.TotalPoint != 0)
        {
            if (MissionResetFlag)
            {
                var numText = MyStrBuilder.Get();
                numText.Append("0/");
                numText.Append(m_Data.TotalPoint);
                string storeNum = numText.ToString();
                MyStrBuilder.Recycle(numText);
                m_ActivityNum.text = storeNum;
            }
            else
            {
                var numText = MyStrBuilder.Get();
                numText.Append(m_Data.TotalPoint);
                numText.Append("/");
                numText.Append(m_Data.TotalPoint);
                string storeNum = numText.ToString();
                MyStrBuilder.Recycle(numText);
                m_ActivityNum.text = storeNum;
            }
        }
        else
        {
            m_ActivityNum.text = StrDictionary.GetClientDictionaryString(1662020);
        }
        ProfilerUtil.EndSample();

        FB_CommonItem commonItemBase = FB_CommonItemProvider.Instance.GetDataById(vData.Icon);
        CItem citem = new CItem();
        citem.ItemId = commonItemBase.Id;

        ProfilerUtil.BeginSample("m_ItemCtrl.ChangeItem");
        m_ItemCtrl.ChangeItem(citem, m_ActivityItemBitNum);
        m_ItemCtrl?.ClearQualityEffect();
        ProfilerUtil.EndSample();

        if (m_Data.IsRecommond)
        {
            m_RecommondTitle.SetActive(true);
        }
        else
        {
            m_RecommondTitle.SetActive(false);
        }

        ProfilerUtil.BeginSample("InitItem_CopyScene 2");

        // nType 0 picks the button from limit and remaining attempts, 2 shows the requirement
        // text, 3 runs the completion check for four IDs, and any other value leaves the buttons
        // as they were.
        switch (nType)
        {
            case 0:
                {
                    if (!ActivityUtils.ActivityLimit(m_Data))
                    {
                        SetBtnVisible(BtnType.NoOpen);
                        SetNoOpenBtnJoinLimitLabel();
                    }
                    else
                    {
                        // When no attempts remain, InitLogic 7 offers buying more, 6 offers the
                        // ZhuZhan button with its extra-pass reward text, and any other value
                        // shows no button.
                        if (GetSurplusJoinCount() == 0)
                        {
                            if (m_Data.InitLogic == 7)
                            {
                                SetBtnVisible(BtnType.Buy);
                            }
                            else if (m_Data.InitLogic == 6)
                            {
                                SetBtnVisible(BtnType.ZhuZhan);
                                m_ZhuZhanLabel.gameObject.SetActive(true);
                                var rewardBuilder = MyStrBuilder.Get();
                                const string colStr = "[00c200]";
                                rewardBuilder.Append(colStr);
                                rewardBuilder.Append(m_CopySceneData.ExtraPassReward);
                                rewardBuilder.Append(StrDictionary.GetClientDictionaryString(1662023));
                                string rewardText = rewardBuilder.ToString();
                                MyStrBuilder.Recycle(rewardBuilder);
                                m_ZhuZhanLabel.text = rewardText;
                            }
                            else
                            {
                                SetBtnVisible(BtnType.None);
                            }

                            // Activity 70 keeps a separate red point driven by the combat-pet
                            // copy-scene check, even after its attempts are used up.
                            if (m_Data.ID == 70)
                            {
                                if (GameManager.gameManager.PlayerDataPool.m_combatPetData.CheckAllCombatPetCopySceneRedPoint())
                                {
                                    m_RedPoint_CopyScene.SetActive(true);
                                }
                                else
                                {
                                    m_RedPoint_CopyScene.SetActive(false);
                                }
                            }
                        }
                        else
                        {
                            SetBtnVisible(BtnType.CanJoin);

                            // With attempts left, the red point stays on until the activity ID is
                            // cached by a click, except activity 70, which always shows it.
                            if (vData.IsRedPoint)
                            {
                                if (m_Data.ID == 70) // 转生试炼
                                {
                                    m_RedPoint.SetActive(true);
                                }
                                else if (GameManager.gameManager.PlayerDataPool.CacheActivityIds.Contains(vData.ID))
                                {
                                    m_RedPoint.SetActive(false);
                                }
                                else
                                {
                                    m_RedPoint.SetActive(true);
                                }
                            }
                            else
                            {
                                m_RedPoint.SetActive(false);
                            }
                        }
                        // Refreshes the cooldown overlay only when the activity limit passes.
                        ClearCopySceneCD();
                    }
                }

                break;
            // Not opened today: shows the not-opened button labelled with the unmet requirement.
            case 2:
                SetBtnVisible(BtnType.NoOpen);
                SetNoOpenBtnJoinLimitLabel();
                break;
            // Completed state: only the four listed IDs get the done or missed caption; others
            // keep their buttons unchanged.
            case 3:
                if (vData.ID == 44 || vData.ID == 52 || vData.ID == 53 || vData.ID == 83) // 荔田环境,九螭之棺，幽冥之海，虚灵仙阵
                {
                    bool bIDone = false;

                    int paddingNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vData.JoinCountId) % 100; //获取当前副本活动次数
                    // Uses the points count read above from the join-count id together with this
                    // row's ActivityPoint and TotalPoint.
                    if (vData.TotalPoint != 0 && vData.Rounds != 0 && paddingCount * vData.ActivityPoint >= vData.TotalPoint)    //总积分获取 和 获取个人积分做对比
                    {
                        bIDone = true;
                    }
                    else if (vData.Rounds != 0 && paddingNum >= vData.Rounds)
                    {
                        bIDone = true;
                    }
                    else if (m_Data.Rounds == 0)
                    {
                        bIDone = true;
                    }

                    // The done button is only made visible in the finished case; the missed case
                    // changes its caption and sprite only.
                    if (bIDone)
                    {
                        SetBtnVisible(BtnType.Done);
                        m_DoneBtn.GetComponent<UISprite>().spriteName = "role04";
                        m_DoneBtnLabel.text = m_FinishedStr;
                        m_CDObj.SetActive(false);
                    }
                    else
                    {
                        m_DoneBtnLabel.text = m_MissedStr;
                        m_DoneBtn.GetComponent<UISprite>().spriteName = "role05";
                    }
                }

                break;
            default:
                break;
        }

        SetTypeIcon();

        // Re-enables the icon's first child, which the pooled icon may have hidden.
        m_ItemCtrl.transform.GetChild(0).gameObject.SetActive(true);
        ProfilerUtil.EndSample();
    }

    /// <summary>
    /// 活动副本剩余次数
    /// </summary>
    /// <returns></returns>
    private int GetSurplusJoinCount()
    {
        // Remaining attempts = Rounds + item bonus + purchases in this cycle - used attempts; an
        // earlier cycle counts as 0 used. Example: Rounds 2, bonus 1, 1 bought and 3 used gives 1;
        // the result can go below 0 if used exceeds the sum.
        int surplusJoinCount = 0;

        // This value uses the short layout: value / 100 is the stamp and value % 100 the attempts
        // used.
        int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.MDId);
        int buyTiems = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.BuyAttendTimesMDID);
        int refreshTime = TimeCheckHelp.CheckRefreshTime(missionDataById / 100, ERefreshType.eRT_ByDay);
        int addCount = GetAddJoninCount();
        // A stale stamp means no attempts have been used in the current cycle.
        if (missionDataById / 100 != refreshTime)
        {
            if (buyTiems / 100 != refreshTime)
            {
                surplusJoinCount = m_Data.Rounds + addCount;
            }
            else
            {
                surplusJoinCount = m_Data.Rounds + addCount + buyTiems % 100;
            }
        }
        else
        {
            if (buyTiems / 100 != refreshTime)
            {
                surplusJoinCount = m_Data.Rounds + addCount - missionDataById % 100;
            }
            else
            {
                surplusJoinCount = m_Data.Rounds + addCount + buyTiems % 100 - missionDataById % 100;
            }

        }

        return surplusJoinCount;
    }

    /// <summary>
    /// 封装公用方法(道具额外增加次数)
    /// </summary>
    /// <returns></returns>
    private int GetAddJoninCount()
    {
        // Returns the extra attempts granted by items; a UseItemAddCountID of -1 means the copy
        // scene has no such bonus.
        if (m_CopySceneData.UseItemAddCountID == -1)
        {
            return 0;
        }

        int addCountMdId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.UseItemAddCountID);
        int addCountRefreshTime = TimeCheckHelp.CheckRefreshTime(addCountMdId / 100, ERefreshType.eRT_ByDay);
        int addCount = 0;
        // A stale bonus stamp yields 0; a matching one yields the low two digits, e.g. a value
        // ending in 02 gives 2.
        if (addCountMdId / 100 != addCountRefreshTime)
        {
            addCount = 0;
        }
        else
        {
            addCount = addCountMdId % 100;
        }

        return addCount;
    }

    /// <summary>
    /// Timer callback: renders m_CDTime as zero-padded mm:ss (175 seconds gives "02:55"), hides the
    /// overlay and removes the timer when it reaches 0, then counts down by one.
    /// </summary>
    private void CoolDown(object obj)
    {
        int minute = m_CDTime / 60;
        int second = m_CDTime % 60;

        var timeBuilder = MyStrBuilder.Get();

        // Pads only below 10, so 100 or more minutes still print all digits, e.g. "120:05".
        if (minute < 10)
        {
            timeBuilder.Append("0");
        }
        timeBuilder.Append(minute);
        timeBuilder.Append(":");
        if (second < 10)
        {
            timeBuilder.Append("0");
        }
        timeBuilder.Append(second);

        var countText = timeBuilder.ToString();
        MyStrBuilder.Recycle(timeBuilder);

        m_CDLabel.text = countText;
        // The 0 check runs before the decrement, so the label shows "00:00" at the moment the
        // overlay is hidden and m_IsCD is cleared for the next ClearCopySceneCD.
        if (m_CDTime == 0 && m_CDObj.gameObject != null)
        {
            m_CDObj.SetActive(false);
            CheckAndRemoveTimer(nTimeId);
            m_IsCD = false;
        }
        m_CDTime--;
    }

    /// <summary>
    /// 活动列表是铸战活动的初始化
    /// </summary>
    /// <param name="vData"></param>
    public void InitItem_ZhuZhan(FB_ActivityBase vData)
    {
        // ZhuZhan setup, called from InitItem when InitLogic equals ActivityButtonType_ZhuZhan;
        // the reset and the points are read from AddActivityId, while the join count comes from
        // JoinCountId.
        SetSelectFalse();

        // Only activity 45 subscribes to purchase updates.
        if (vData.ID == 45)
        {
            CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateAfterBuyCopySceneCount, UpdateAfterBuyCopySceneCount);
        }
        bool MissionResetFlag = false;
        // Stamp of the AddActivityId value (value / 1000), compared with the daily refresh stamp.
        int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vData.AddActivityId) / 1000;
        int refreshTime = TimeCheckHelp.CheckRefreshTime(missionDataById, ERefreshType.eRT_ByDay);
        if (missionDataById != refreshTime)
        {
            MissionResetFlag = true;
        }
        m_Data = vData;
        m_ActivityName.text = m_Data.Name;
        if (m_Data.Rounds != 0)
        {
            if (MissionResetFlag)
            {
                var countBuilder = MyStrBuilder.Get();
                countBuilder.Append("0/");
                countBuilder.Append(m_Data.Rounds);
                var countText = countBuilder.ToString();
                MyStrBuilder.Recycle(countBuilder);

                m_ActivityCount.text = countText;
            }
            else
            {
                int jionCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vData.JoinCountId) % 100;
                // Caps the shown joins at Rounds, so 5 joins against 3 rounds shows "3/3".
                if (jionCount >= m_Data.Rounds)
                {
                    jionCount = m_Data.Rounds;
                }

                var countBuilder = MyStrBuilder.Get();
                countBuilder.Append(jionCount);
                countBuilder.Append("/");
                countBuilder.Append(m_Data.Rounds);
                var countText = countBuilder.ToString();
                MyStrBuilder.Recycle(countBuilder);

                m_ActivityCount.text = countText;
            }
        }
        else
        {
            m_ActivityCount.text = StrDictionary.GetClientDictionaryString(1662019);
        }

        // After a reset the stored count is treated as 0 so both the points label and the button
        // check start over.
        int paddingCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vData.AddActivityId) % 100;
        if (MissionResetFlag)
        {
            paddingCount = 0;   //重置
        }
        // Same earned/total, total/total or dictionary rule as the other setups, using the
        // reset-adjusted count.
        if (m_Data.ActivityPoint != 0 && paddingCount * m_Data.ActivityPoint <= m_Data.TotalPoint)
        {
            if (MissionResetFlag)
            {
                var numText = MyStrBuilder.Get();
                numText.Append("0/");
                numText.Append(m_Data.TotalPoint);
                string storeNum = numText.ToString();
                MyStrBuilder.Recycle(numText);

                m_ActivityNum.text = storeNum;
            }
            else
            {
                var numText = MyStrBuilder.Get();
                numText.Append(paddingCount * vData.ActivityPoint);
                numText.Append("/");
                numText.Append(m_Data.TotalPoint);
                string storeNum = numText.ToString();
                MyStrBuilder.Recycle(numText);

                m_ActivityNum.text = storeNum;
            }
        }
        else if (m_Data.TotalPoint != 0)
        {
            if (MissionResetFlag)
            {
                var numText = MyStrBuilder.Get();
                numText.Append("0/");
                numText.Append(m_Data.TotalPoint);
                string storeNum = numText.ToString();
                MyStrBuilder.Recycle(numText);

                m_ActivityNum.text = storeNum;
            }
            else
            {
                var numText = MyStrBuilder.Get();
                numText.Append(m_Data.TotalPoint);
                numText.Append("/");
                numText.Append(m_Data.TotalPoint);
                string storeNum = numText.ToString();
                MyStrBuilder.Recycle(numText);

                m_ActivityNum.text = storeNum;
            }
        }
        else
        {
            m_ActivityNum.text = StrDictionary.GetClientDictionaryString(1662020);
        }

        FB_CommonItem commonItemBase = FB_CommonItemProvider.Instance.GetDataById(vData.Icon);
        // A missing icon row ends setup before the recommend title and buttons are set, so they
        // keep their previous state.
        if (commonItemBase == null)
        {
            return;
        }
        CItem citem = new CItem();
        citem.ItemId = commonItemBase.Id;
        m_ItemCtrl.ChangeItem(citem, m_ActivityItemBitNum);
        m_ItemCtrl?.ClearQualityEffect();

        if (m_Data.IsRecommond)
        {
            m_RecommondTitle.SetActive(true);
        }
        else
        {
            m_RecommondTitle.SetActive(false);
        }

        // Requirement not met shows not-opened; count at or above Rounds shows the ZhuZhan button
        // with a fixed caption (a Rounds of 0 always lands there); otherwise the can-join button.
        if (!ActivityUtils.ActivityLimit(m_Data))
        {
            SetBtnVisible(BtnType.NoOpen);
            SetNoOpenBtnJoinLimitLabel();
        }
        else if (paddingCount >= m_Data.Rounds)  //铸战有单独剩余次数情况
        {
            SetBtnVisible(BtnType.ZhuZhan);
            m_ZhuZhanLabel.gameObject.SetActive(true);

            m_ZhuZhanLabel.text = StrDictionary.GetClientDictionaryString(1662029);
            m_ZhuZhanRedPointh.SetActive(false);
        }
        else
        {
            SetBtnVisible(BtnType.CanJoin);
            // Red point shows until the activity ID is cached by a click; the ZhuZhan red point is
            // only cleared when the activity has no red point configured.
            if (vData.IsRedPoint)
            {
                if (GameManager.gameManager.PlayerDataPool.CacheActivityIds.Contains(vData.ID))
                {
                    m_RedPoint.SetActive(false);
                }
                else
                {
                    m_RedPoint.SetActive(true);
                }
            }
            else
            {
                m_ZhuZhanRedPointh.SetActive(false);
                m_RedPoint.SetActive(false);
            }
        }

        SetTypeIcon();
    }

    /// <summary>
    /// Event handler registered in InitItem for the welfare-hall row; it redraws only when the row
    /// currently holds activity 56, with nType 0.
    /// </summary>
    private void ReceiveFuLiDaTingReward()
    {
        if (m_Data != null && m_Data.ID == 56)
        {
            InitItem_FuLiDaTing(m_Data, 0);
        }
    }
    /// <summary>
    /// Welfare-hall setup: sums the points of every activity listed in the player's welfare-hall
    /// data into one "earned/total" label and derives the red point from the sum and unclaimed
    /// flags.
    /// </summary>
    private void InitItem_FuLiDaTing(FB_ActivityBase vData, int nType)
    {
        SetSelectFalse();

        m_Data = vData;
        bool missionResetFlag = false;
        // One refresh stamp is taken for the whole loop and compared with each activity's stored
        // stamp.
        int refreshTime = TimeCheckHelp.CheckRefreshTime(0, ERefreshType.eRT_ByDay);
        m_ActivityCount.text = StrDictionary.GetClientDictionaryString(1662019);
        m_ActivityName.text = m_Data.Name;
        List<FB_FuLiDaTing> tempBitAwardList = GameManager.gameManager.PlayerDataPool.FuLiDaTing.FuLiDataList;//福利大厅对象列表
        int tempTotalPoint = 0;
        int tempCount = 0;
        bool noNeedRedBit = false;
        // Example: two listed activities with totals 100 and 50 and earned 40 and 50 give "90/150"
        // and keep the red point on.
        for (int i = 0; i < tempBitAwardList.Count; i++)
        {
            FB_ActivityBase tempData = FB_ActivityBaseProvider.Instance.GetDataById(tempBitAwardList[i].ActivityId);//根据福利大厅对象活动ID查找活动数据
            if (tempData != null)
            {
                tempTotalPoint = tempTotalPoint + tempData.TotalPoint;
                // Reset per entry, so one stale activity only zeroes its own contribution.
                missionResetFlag = false;
                int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)tempData.AddActivityId) / 1000;
                if (missionDataById != refreshTime)
                {
                    //新的一天
                    missionResetFlag = true;
                }
                int paddingCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)tempData.AddActivityId) % 100;
                if (missionResetFlag)
                {
                    tempCount = tempCount + 0;
                }
                else
                {
                    tempCount = tempCount + paddingCount * tempData.ActivityPoint;
                }
            }
            else
            {
                // An entry without an activity row counts as unclaimed when its mission flag is
                // unset, which forces the red point on.
                if (!GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)tempBitAwardList[i].MFId))
                {
                    noNeedRedBit = true;
                }
            }
        }

        var pointBuilder = MyStrBuilder.Get();
        pointBuilder.Append(tempCount);
        pointBuilder.Append("/");
        pointBuilder.Append(tempTotalPoint);
        string byNum = pointBuilder.ToString();
        MyStrBuilder.Recycle(pointBuilder);

        m_ActivityNum.text = byNum;
        FB_CommonItem commonItemBase = FB_CommonItemProvider.Instance.GetDataById(vData.Icon);
        // A missing icon row ends setup before the red point, icon and buttons are set.
        if (commonItemBase == null)
        {
            return;
        }
        // Red point on when something is unclaimed or the summed points are below the summed
        // totals.
        if (noNeedRedBit)
        {
            m_RedPoint.SetActive(true);
        }
        else
        {
            if (tempCount >= tempTotalPoint)
            {
                m_RedPoint.SetActive(false);
            }
            else
            {
                m_RedPoint.SetActive(true);
            }
        }
        CItem citem = new CItem();
        citem.ItemId = commonItemBase.Id;
        m_ItemCtrl.ChangeItem(citem, m_ActivityItemBitNum);
        m_ItemCtrl.ClearQualityEffect();

        if (m_Data.IsRecommond)
        {
            m_RecommondTitle.SetActive(true);
        }
        else
        {
            m_RecommondTitle.SetActive(false);
        }
        // nType 0 and 3 both offer the can-join button; 2 and 4 show not-opened with a level or
        // realm caption depending on ShowType; any other value leaves the buttons unchanged.
        switch (nType)
        {
            case 0:
                {
                    SetBtnVisible(BtnType.CanJoin);
                }
                break;
            case 3:
                {
                    SetBtnVisible(BtnType.CanJoin);
                }
                break;
            case 2:
                {
                    SetBtnVisible(BtnType.NoOpen);
                    UILabel btnLabel = m_NoOpenBtn.transform.GetChild(0).GetComponent<UILabel>();
                    if (vData.ShowType == (int)ActivtiyOpenType.ActivityOpenType_LvlShow)
                    {
                        btnLabel.text = Utils.GetLvlString(vData.JoinLimit, true) + StrDictionary.GetClientDictionaryString(1662021);
                    }
                    if (vData.ShowType == (int)ActivtiyOpenType.ActivityOpenType_RealmShow)
                    {
                        FB_AdvancedBase tempAdvanceData = FB_AdvancedBaseProvider.Instance.GetDataById(vData.ShowLevel);
                        btnLabel.text = tempAdvanceData.Name + StrDictionary.GetClientDictionaryString(1662022);
                    }
                }
                break;
            case 4:
                {
                    SetBtnVisible(BtnType.NoOpen);
                    UILabel btnLabel = m_NoOpenBtn.transform.GetChild(0).GetComponent<UILabel>();
                    if (vData.ShowType == (int)ActivtiyOpenType.ActivityOpenType_LvlShow)
                    {
                        btnLabel.text = Utils.GetLvlString(vData.JoinLimit, true) + StrDictionary.GetClientDictionaryString(1662021);
                    }
                    if (vData.ShowType == (int)ActivtiyOpenType.ActivityOpenType_RealmShow)
                    {
                        FB_AdvancedBase tempAdvanceData = FB_AdvancedBaseProvider.Instance.GetDataById(vData.ShowLevel);
                        btnLabel.text = tempAdvanceData.Name + StrDictionary.GetClientDictionaryString(1662022);
                    }
                }
                break;
            default:
                break;
        }
        SetTypeIcon();
    }
    /// <summary>
    /// Resolves every widget from the AttributeList once; the vScripy check makes repeated InitItem
    /// calls skip this work.
    /// </summary>
    private void InitInspector()
    {

        if (vScripy != null) { return; }

        ProfilerUtil.BeginSample("ActivityItem.InitInspector");

        vScripy = transform.GetComponent<AttributeList>();
        List<GameObject> tempAttrlist = vScripy.m_lstGameObj;
        // Slot order in m_lstGameObj (0 to 21) and m_lstUIButton (0 to 3) must match the prefab; a
        // shorter list throws on the index.
        m_ItemRoot = tempAttrlist[0].transform;

        // The icon control survives recycling, so it is only created when absent.
        if (m_ItemCtrl == null)
        {
            var commonItemPrefabObj = CommonItemManager.Instacne.GetCommonItemByCommonItemType(CommonItemType.Square_Big);
            m_ItemCtrl = Singleton<GameObjPool>.Instance.AddChild<UIItemCtrl>("SquareItemBig", m_ItemRoot, true, commonItemPrefabObj);
        }

        m_ActivityItemBitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemShowPlace.ActivityItem);
        m_ActivityName = tempAttrlist[1].GetComponent<UILabel>();
        m_ActivityCount = tempAttrlist[2].GetComponent<UILabel>();
        m_ActivityNum = tempAttrlist[3].GetComponent<UILabel>();
        m_RecommondTitle = tempAttrlist[4];
        m_Select = tempAttrlist[5];
        m_NoOpenBtn = tempAttrlist[6];
        m_DoneBtn = tempAttrlist[7];
        m_PermanentBtn = tempAttrlist[8];
        m_RedPoint = tempAttrlist[9];
        m_RedPoint_CopyScene = tempAttrlist[10];
        m_CDObj = tempAttrlist[11];
        m_CDLabel = tempAttrlist[12].GetComponent<UILabel>();
        m_ZhuZhanLabel = tempAttrlist[13].GetComponent<UILabel>();
        m_ZhuZhanRedPointh = tempAttrlist[14];
        m_CanJoinBtn = tempAttrlist[15];
        m_CopySceneBtn = tempAttrlist[16];
        m_BuyBtn = tempAttrlist[17];
        m_ZhuZhanBtn = tempAttrlist[18];
        m_ActivityTypeSp = tempAttrlist[19].GetComponent<UISprite>();
        m_DoneBtnLabel = tempAttrlist[20].GetComponent<UILabel>();
        m_NewIcon = tempAttrlist[21];

        // Button slots 0 to 3 are bound to the go, copy-scene, buy and ZhuZhan handlers.
        UIChecker.AddClick(vScripy.m_lstUIButton[0], GoBtnOnClick);
        UIChecker.AddClick(vScripy.m_lstUIButton[1], CopySceneBtnOnClick);
        UIChecker.AddClick(vScripy.m_lstUIButton[2], BuyBtnOnClick);
        UIChecker.AddClick(vScripy.m_lstUIButton[3], ZhuZhanBtnOnClick);
        // The type icon and selection highlight start hidden; SetTypeIcon and SetSelectTrue turn
        // them on later.
        UIChecker.SetActive(m_ActivityTypeSp.gameObject, false);
        UIChecker.SetActive(m_Select, false);
        ProfilerUtil.EndSample();
    }

    /// <summary>
    /// Restores the can-join button's default sprite, caption and colour; SetBtnVisible calls it
    /// every time, undoing the custom look set for UI-search rows.
    /// </summary>
    private void ResetCanJoinBtn()
    {
        if (null != m_CanJoinBtn)
        {
            m_CanJoinBtn.GetComponent<UIButton>().normalSprite = "1_public_Tab_1";
            UILabel label = m_CanJoinBtn.transform.Find("Label").GetComponent<UILabel>();
            label.text = StrDictionary.GetClientDictionaryString(2040432);
            label.color = Utils.GetColorByString("454860");
        }
    }

    /// <summary>
    /// 活动列表的初始化
    /// </summary>
    /// <param name="vData">活动数据</param>
    /// <param name="nType">0:只有活动活动自己的动态职别显示 1:所有玩家都显示</param>
    public void InitItem(FB_ActivityBase vData, int nType)
    {
        // Entry point: wires widgets, clears selection, sets the new icon, then either hands off
        // to a specialised setup and returns, or runs the generic count, points and button logic
        // below.
        InitInspector();

        SetSelectFalse();

        bool isNewFlag = false;
        // A FunctionBaseID of -1 means no function row; an id with no row logs an error and aborts
        // the whole setup.
        if (vData.FunctionBaseID != -1)
        {
            FB_FunctionBase tempData = FB_FunctionBaseProvider.Instance.GetDataById(vData.FunctionBaseID);
            if (tempData == null)
            {
                LogModule.ErrorLog("activityBase表裏的functionbaseid配置有誤");
                return;
            }

            // The new icon shows only for a flag id inside the single-activity range whose
            // function row enables the icon, is marked as an activity and has its mission flag
            // set.
            if (tempData.MFId >= (int)EMissionFlagId.EMFID_SingleActivityBegin && tempData.MFId <= (int)EMissionFlagId.EMFID_SingleActivityEnd && tempData.IsShowNewIcon == true
                && tempData.IsActivity && GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)tempData.MFId))
            {
                isNewFlag = true;
            }
        }
        m_NewIcon.SetActive(isNewFlag);

        // The welfare-hall row subscribes before setup so ReceiveFuLiDaTingReward can redraw it
        // later.
        if (vData.ID == (int)FunctionUIType.eFT_FuLiDaTing)
        {
            CEventManager.Instance.RegisterEvent(EEventType.Event_ReceiveFuLiDaTingReward, ReceiveFuLiDaTingReward);
            InitItem_FuLiDaTing(vData, nType);
            return;
        }

        // InitLogic values from ActivityButtonType_FU_Exp upwards go to the copy-scene setup, so
        // this comparison depends on that enum's ordering.
        if (vData.InitLogic >= (int)ActivityButtonType.ActivityButtonType_FU_Exp)
        {
            InitItem_CopyScene(vData, nType);
            return;
        }
        else if (vData.InitLogic == (int)ActivityButtonType.ActivityButtonType_ZhuZhan)
        {
            InitItem_ZhuZhan(vData);
            return;
        }

        bool MissionResetFlag = false;
        bool MissionResetFlag_Week = false;
        // Stamp of the AddActivityId value (value / 1000); weekly activities compare it with the
        // weekly refresh stamp and all others with the daily one.
        int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vData.AddActivityId) / 1000;
        if (vData.RefreshType == (int)ActivityRefreshType.ActivityRefreshType_Week)
        {
            int refreshTime = TimeCheckHelp.CheckRefreshTime(missionDataById, ERefreshType.eRT_ByWeek);
            if (missionDataById != refreshTime)  //记录刷新时间改变了  表示当前周任务刷新
            {
                MissionResetFlag_Week = true;
            }
        }
        else
        {
            int refreshTime = TimeCheckHelp.CheckRefreshTime(missionDataById, ERefreshType.eRT_ByDay);
            if (missionDataById != refreshTime)  //记录刷新时间改变了  表示当前任务刷新
            {
                MissionResetFlag = true;
            }
        }

        m_Data = vData;
        m_ActivityName.text = m_Data.Name;
        // Shows joins/Rounds from the join-count value's low two digits, or 0/Rounds after a reset
        // in the matching cycle; Rounds 0 shows a dictionary text.
        if (m_Data.Rounds != 0)
        {
            if (vData.RefreshType == (int)ActivityRefreshType.ActivityRefreshType_Week)
            {
                if (MissionResetFlag_Week)
                {
                    var countBuilder = MyStrBuilder.Get();
                    countBuilder.Append("0/");
                    countBuilder.Append(m_Data.Rounds);
                    var countText = countBuilder.ToString();
                    MyStrBuilder.Recycle(countBuilder);

                    m_ActivityCount.text = countText;
                }
                else
                {
                    var countBuilder = MyStrBuilder.Get();
                    countBuilder.Append(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vData.JoinCountId) % 100);
                    countBuilder.Append("/");
                    countBuilder.Append(m_Data.Rounds);
                    var countText = countBuilder.ToString();
                    MyStrBuilder.Recycle(countBuilder);

                    m_ActivityCount.text = countText;
                }
            }
            else
            {
                if (MissionResetFlag)
                {
                    var countBuilder = MyStrBuilder.Get();
                    countBuilder.Append("0/");
                    countBuilder.Append(m_Data.Rounds);
                    var countText = countBuilder.ToString();
                    MyStrBuilder.Recycle(countBuilder);

                    m_ActivityCount.text = countText;
                }
                else
                {
                    var countBuilder = MyStrBuilder.Get();
                    countBuilder.Append(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vData.JoinCountId) % 100);
                    countBuilder.Append("/");
                    countBuilder.Append(m_Data.Rounds);
                    var countText = countBuilder.ToString();
                    MyStrBuilder.Recycle(countBuilder);

                    m_ActivityCount.text = countText;
                }
            }

        }
        else
        {
            m_ActivityCount.text = StrDictionary.GetClientDictionaryString(1662019);
        }

        // Points come from AddActivityId's low two digits, e.g. 4 with ActivityPoint 5 and
        // TotalPoint 30 shows "20/30".
        int paddingCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vData.AddActivityId) % 100;
        if (m_Data.ActivityPoint != 0 && paddingCount * m_Data.ActivityPoint <= m_Data.TotalPoint)
        {
            if (vData.RefreshType == (int)ActivityRefreshType.ActivityRefreshType_Week)
            {
                if (MissionResetFlag_Week)
                {
                    var numText = MyStrBuilder.Get();
                    numText.Append("0/");
                    numText.Append(m_Data.TotalPoint);
                    string storeNum = numText.ToString();
                    MyStrBuilder.Recycle(numText);

                    m_ActivityNum.text = storeNum;
                }
                else
                {
                    var numText = MyStrBuilder.Get();
                    numText.Append(paddingCount * vData.ActivityPoint);
                    numText.Append("/");
                    numText.Append(m_Data.TotalPoint);
                    string storeNum = numText.ToString();
                    MyStrBuilder.Recycle(numText);

                    m_ActivityNum.text = storeNum;
                }
            }
            else
            {
                if (MissionResetFlag)
                {
                    var numText = MyStrBuilder.Get();
                    numText.Append("0/");
                    numText.Append(m_Data.TotalPoint);
                    string storeNum = numText.ToString();
                    MyStrBuilder.Recycle(numText);

                    m_ActivityNum.text = storeNum;
                }
                else
                {
                    var numText = MyStrBuilder.Get();
                    numText.Append(paddingCount * vData.ActivityPoint);
                    numText.Append("/");
                    numText.Append(m_Data.TotalPoint);
                    string storeNum = numText.ToString();
                    MyStrBuilder.Recycle(numText);

                    m_ActivityNum.text = storeNum;
                }
            }

        }
        else if (m_Data.TotalPoint != 0)
        {
            // Either reset flag applies only to its own refresh type, so a weekly row ignores the
            // daily flag.
            if ((vData.RefreshType == (int)ActivityRefreshType.ActivityRefreshType_Week && MissionResetFlag_Week) || (vData.RefreshType != (int)ActivityRefreshType.ActivityRefreshType_Week && MissionResetFlag))
            {
                // 两种情况下的显示
                var numText = MyStrBuilder.Get();
                numText.Append("0/");
                numText.Append(m_Data.TotalPoint);
                string storeNum = numText.ToString();
                MyStrBuilder.Recycle(numText);

                m_ActivityNum.text = storeNum;
            }
            else
            {
                var numText = MyStrBuilder.Get();
                numText.Append(m_Data.TotalPoint);
                numText.Append("/");
                numText.Append(m_Data.TotalPoint);
                string storeNum = numText.ToString();
                MyStrBuilder.Recycle(numText);

                m_ActivityNum.text = storeNum;
            }
        }
        else
        {
            m_ActivityNum.text = StrDictionary.GetClientDictionaryString(1662020);
        }

        // A missing icon row ends setup before the recommend title and buttons are set.
        FB_CommonItem commonItemBase = FB_CommonItemProvider.Instance.GetDataById(vData.Icon);
        if (commonItemBase == null)
        {
            return;
        }
        CItem citem = new CItem();
        citem.ItemId = commonItemBase.Id;
        m_ItemCtrl.ChangeItem(citem, m_ActivityItemBitNum);
        m_ItemCtrl.ClearQualityEffect();

        if (m_Data.IsRecommond)
        {
            m_RecommondTitle.SetActive(true);
        }
        else
        {
            m_RecommondTitle.SetActive(false);
        }

        // Handles nType 0 can join, 1 permanent, 2 not opened today, 3 done and 4 requirement not
        // met; other values leave the buttons unchanged.
        switch (nType)
        {
            case 0:
                {
                    // SetBtnVisible comes first because its ResetCanJoinBtn call would otherwise
                    // undo the custom sprite and caption below.
                    SetBtnVisible(BtnType.CanJoin);
                    if (m_Data.SearchType == (int)AutoSearchType.AutoSearchType_UI)
                    {
                        // UI-search rows for the auto-combat minimap or UIID 73 get an alternate
                        // tab sprite, caption and text colour.
                        if (vData.UIID == (int)UIType.eUIType_OpenMiniMapOfAutoGua || vData.UIID == 73)
                        {
                            m_CanJoinBtn.GetComponent<UIButton>().normalSprite = "1_public_Tab_0";
                            UILabel label = m_CanJoinBtn.transform.Find("Label").GetComponent<UILabel>();
                            if (vData.UIID == (int)UIType.eUIType_OpenMiniMapOfAutoGua)
                            {
                                label.text = StrDictionary.GetClientDictionaryString(1662025);
                            }
                            else
                            {
                                label.text = StrDictionary.GetClientDictionaryString(1662026);
                            }
                            label.color = Utils.GetColorByString("102331");
                        }
                    }

                    // Activity 70 recomputes its count with purchases and item bonuses like a
                    // copy-scene row and uses its own red-point rule.
                    if (vData.ID == 70)// 转生试炼
                    {
                        int missionDataById1 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vData.JoinCountId) / 1000;
                        m_CopySceneData = FB_CopySceneLimitProvider.Instance.GetDataById(vData.CopySceneID);
                        if (m_CopySceneData == null)
                        {
                            return;
                        }
                        int missionDataById2 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.BuyAttendTimesMDID);
                        int refreshTime = TimeCheckHelp.CheckRefreshTime(missionDataById1, ERefreshType.eRT_ByDay);
                        int addCount = GetAddJoninCount();
                        int rounds = m_Data.Rounds;
                        int paddingCount1 = 0;

                        // On reset the joins stay 0, so the red point below turns on whenever the
                        // maximum is above 0.
                        if (MissionResetFlag)
                        {
                            var countBuilder = MyStrBuilder.Get();
                            countBuilder.Append("0/");

                            // Purchases count toward the maximum only when their stamp (value /
                            // 100) matches the daily refresh stamp.
                            if (missionDataById2 / 100 != refreshTime)
                            {
                                rounds = m_Data.Rounds + addCount;
                                countBuilder.Append(rounds);
                            }
                            else
                            {
                                rounds = m_Data.Rounds + missionDataById2 % 100 + addCount;
                                countBuilder.Append(rounds);
                            }

                            var countText = countBuilder.ToString();
                            MyStrBuilder.Recycle(countBuilder);
                            m_ActivityCount.text = countText;
                        }
                        else
                        {
                            if (missionDataById2 / 100 != refreshTime)
                            {
                                rounds = m_Data.Rounds + addCount;
                                paddingCount1 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vData.JoinCountId) % 100;

                                var countBuilder = MyStrBuilder.Get();
                                countBuilder.Append(paddingCount1);
                                countBuilder.Append("/");
                                countBuilder.Append(rounds);
                                var countText = countBuilder.ToString();
                                MyStrBuilder.Recycle(countBuilder);

                                m_ActivityCount.text = countText;
                            }
                            else
                            {
                                rounds = m_Data.Rounds + missionDataById2 % 100 + addCount;
                                paddingCount1 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vData.JoinCountId) % 100;

                                var countBuilder = MyStrBuilder.Get();
                                countBuilder.Append(paddingCount1);
                                countBuilder.Append("/");
                                countBuilder.Append(rounds);
                                var countText = countBuilder.ToString();
                                MyStrBuilder.Recycle(countBuilder);

                                m_ActivityCount.text = countText;
                            }
                        }

                        // Red point when attempts remain or any combat pet copy scene has one.
                        if (paddingCount1 < rounds)
                        {
                            m_RedPoint.SetActive(true);
                        }
                        else if (GameManager.gameManager.PlayerDataPool.m_combatPetData.CheckAllCombatPetCopySceneRedPoint())
                        {
                            m_RedPoint.SetActive(true);
                        }
                        else
                        {
                            m_RedPoint.SetActive(false);
                        }
                    }
                    else if (vData.IsRedPoint && m_Data.ID != 49)  // 海外屏蔽天梯活动的红点 ，天梯活动有单独的红点提示
                    {
                        if (GameManager.gameManager.PlayerDataPool.CacheActivityIds.Contains(vData.ID))
                        {
                            m_RedPoint.SetActive(false);
                        }
                        else
                        {
                            m_RedPoint.SetActive(true);
                        }
                    }
                    else
                    {
                        m_RedPoint.SetActive(false);
                    }

                    // Activity 49 of single competition type ignores the cached-click rule and
                    // mirrors the ladder red point.
                    if (m_Data.ActivityType == (int)ActivityCompetitionType.ActivityCompetitionType_SINGLE && m_Data.ID == 49)
                    {
                        bool showRedPoint = GameManager.gameManager.UpAndRedPointManager.CheckLadderRedPoint();
                        m_RedPoint.SetActive(showRedPoint);
                    }
                }
                break;
            case 1:
                // Permanent rows show the configured tip text on the button.
                SetBtnVisible(BtnType.Permanent);
                m_PermanentBtn.transform.GetChild(0).GetComponent<UILabel>().text = vData.TxtTips;
                break;
            case 2:
                // The not-opened caption starts as the unmet requirement; the opening-time caption
                // below replaces it only when every requirement is met.
                SetBtnVisible(BtnType.NoOpen);
                UILabel btnLabel = m_NoOpenBtn.transform.GetChild(0).GetComponent<UILabel>();

                if (SetNoOpenBtnJoinLimitLabel())
                {
                    // Server time in milliseconds converted to DateTime ticks, used only for the
                    // current weekday.
                    DateTime myDateTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
                    // Open-time entries pack day / 10000, hour % 10000 / 100 and minute % 100,
                    // e.g. 52030 gives day 5 at 20:30; hour and minute always come from the first
                    // entry.
                    int h = vData.GetOpenTimeList(0) % 10000 / 100;
                    int m = vData.GetOpenTimeList(0) % 10000 % 100;

                    // Time-only schedules show H:MM with a padded minute, e.g. "9:05", and record
                    // SortTime 905.
                    if (vData.OpenTimeType == (int)ActivtiyOpenTimeType.ActivtiyOpenTimeType_HH_MM)
                    {
                        var timeBuilder = MyStrBuilder.Get();
                        timeBuilder.Append(h);
                        timeBuilder.Append(":");
                        if (m < 10)
                        {
                            timeBuilder.Append("0");
                        }
                        timeBuilder.Append(m);
                        timeBuilder.Append(StrDictionary.GetClientDictionaryString(1662022));
                        string timeStr = timeBuilder.ToString();
                        MyStrBuilder.Recycle(timeBuilder);

                        btnLabel.text = timeStr;
                        SortTime = h * 100 + m;
                    }
                    else if (vData.OpenTimeType == (int)ActivtiyOpenTimeType.ActivtiyOpenTimeType_WD_HH_MM)
                    {
                        // Weekdays run 1 to 7 with Sunday mapped from 0 to 7, matching the day
                        // digits of the open-time entries.
                        int dayOfWeek = (int)myDateTime.DayOfWeek == 0 ? 7 : (int)myDateTime.DayOfWeek;
                        bool isTimeOut = false;
                        // If any entry falls on the current weekday the opening time is shown; an
                        // entry of -1 gives day 0 and never matches.
                        for (int i = 0; i < vData.OpenTimeListLength; i++)
                        {
                            if (vData.GetOpenTimeList(i) / 10000 == dayOfWeek)
                            {
                                isTimeOut = true;
                                var timeBuilder = MyStrBuilder.Get();
                                timeBuilder.Append(h);
                                timeBuilder.Append(":");
                                if (m < 10)
                                {
                                    timeBuilder.Append("0");
                                }
                                timeBuilder.Append(m);
                                timeBuilder.Append(StrDictionary.GetClientDictionaryString(1662022));
                                string timeStr = timeBuilder.ToString();
                                MyStrBuilder.Recycle(timeBuilder);

                                btnLabel.text = timeStr;
                                SortTime = h * 100 + m;
                                break;
                            }
                        }

                        // Otherwise the next opening day is searched in list order. Example: days
                        // 2, 4, 6 on weekday 5 pick 6; on weekday 7 none is later, so it wraps to
                        // the first entry, 2.
                        if (!isTimeOut)
                        {
                            List<int> showWeekDayOfNum = new List<int>();
                            for (int i = 0; i < vData.OpenTimeListLength; i++)
                            {
                                if (vData.GetOpenTimeList(i) != -1)
                                {
                                    showWeekDayOfNum.Add(vData.GetOpenTimeList(i) / 10000);
                                }
                            }

                            int showWeekDay = -1;
                            for (int i = 0; i < showWeekDayOfNum.Count; i++)
                            {
                                if (showWeekDayOfNum[i] > dayOfWeek)
                                {
                                    showWeekDay = i;
                                    break;
                                }
                            }

                            if (showWeekDay == -1)
                            {
                                var timeBuilder = MyStrBuilder.Get();
                                timeBuilder.Append(StrDictionary.GetClientDictionaryString(1662027));
                                // The weekday name is looked up with the day number itself as the
                                // array index.
                                timeBuilder.Append(m_WeekDay[showWeekDayOfNum[0]]);
                                timeBuilder.Append(StrDictionary.GetClientDictionaryString(1662022));
                                string timeStr = timeBuilder.ToString();
                                MyStrBuilder.Recycle(timeBuilder);

                                btnLabel.text = timeStr;
                            }
                            else
                            {
                                var timeBuilder = MyStrBuilder.Get();
                                timeBuilder.Append(StrDictionary.GetClientDictionaryString(1662027));
                                timeBuilder.Append(m_WeekDay[showWeekDayOfNum[showWeekDay]]);
                                timeBuilder.Append(StrDictionary.GetClientDictionaryString(1662022));
                                string timeStr = timeBuilder.ToString();
                                MyStrBuilder.Recycle(timeBuilder);

                                btnLabel.text = timeStr;
                            }
                        }
                    }
                    else if (vData.OpenTimeType == (int)ActivtiyOpenTimeType.ActivtiyOpenTimeType_DAY)
                    {
                        // Date-based schedules compare the entry's day part with the low four
                        // digits of the daily refresh stamp; a match shows the opening time.
                        int curTime = vData.GetOpenTimeList(0) / 10000;
                        int time = TimeCheckHelp.CheckRefreshTime(0, ERefreshType.eRT_ByDay);
                        if (curTime == time % 10000)
                        {
                            var timeBuilder = MyStrBuilder.Get();
                            timeBuilder.Append(h);
                            timeBuilder.Append(":");
                            if (m < 10)
                            {
                                timeBuilder.Append("0");
                            }
                            timeBuilder.Append(m);
                            timeBuilder.Append(StrDictionary.GetClientDictionaryString(1662022));
                            string timeStr = timeBuilder.ToString();
                            MyStrBuilder.Recycle(timeBuilder);

                            btnLabel.text = timeStr;
                            SortTime = h * 100 + m;
                        }
                        else
                        {
                            // A different day prints curTime / 100 and curTime % 100 around
                            // dictionary texts, e.g. 1225 prints 12 and 25.
                            var timeBuilder = MyStrBuilder.Get();
                            timeBuilder.Append(curTime / 100);
                            timeBuilder.Append(StrDictionary.GetClientDictionaryString(60000053));
                            timeBuilder.Append(curTime % 100);
                            timeBuilder.Append(StrDictionary.GetClientDictionaryString(1662028));
                            string timeStr = timeBuilder.ToString();
                            MyStrBuilder.Recycle(timeBuilder);

                            btnLabel.text = timeStr;
                        }
                    }
                    else if (vData.OpenTimeType == (int)ActivtiyOpenTimeType.ActivtiyOpenTimeType_SVR_WD_HH_MM)
                    {
                        // 尸魔劫活动开启时间
                        int serverOpenNow = 0;
                        int dayOfWeekServerOpenNow = 0;
                        // The caption is set only when ActivityUtils.SeverOpenedThreeDay returns
                        // true; otherwise the requirement text stays.
                        if (ActivityUtils.SeverOpenedThreeDay(out serverOpenNow, out dayOfWeekServerOpenNow))
                        {
                            // The scheduled weekday is read from the first open-time entry.
                            int dayOfWeek = (int)(vData.GetOpenTimeList(0) / 10000);
                            string showWeekDay = "";
                            // Same weekday shows the time; a later weekday shows the dictionary
                            // text at 1668000 plus that weekday.
                            if (serverOpenNow == dayOfWeek)
                            {
                                var timeBuilder = MyStrBuilder.Get();
                                timeBuilder.Append(h);
                                timeBuilder.Append(":");
                                if (m < 10)
                                {
                                    timeBuilder.Append("0");
                                }
                                timeBuilder.Append(m);
                                timeBuilder.Append(StrDictionary.GetClientDictionaryString(1662022));
                                string timeStr = timeBuilder.ToString();
                                MyStrBuilder.Recycle(timeBuilder);

                                showWeekDay = timeStr;
                                SortTime = h * 100 + m;
                            }
                            else if( dayOfWeek > serverOpenNow)
                            {
                                showWeekDay = StrDictionary.GetClientDictionaryString(1668000+dayOfWeek);
                            }
                            else
                            {
                                //周一到周日每个小时都有活动 如果小于当前周几的话 判定现在的活动  表示现在8点30 就不显示 下一个2小时之后的8点30的活动了
                                int uid = -1;
                                // Only activities 80, 81 and 82 take the next day from another
                                // activity's schedule; other IDs leave the caption empty.
                                if (vData.ID == 80) // 尸魔劫（1）
                                {
                                    uid = 47;
                                }
                                else if (vData.ID == 81) // 尸魔劫（2）
                                {
                                    uid = 29;
                                }
                                else if (vData.ID == 82) // 尸魔劫（3）
                                {
                                    uid = 24;
                                }

                                // 获取当前星期
                                if (uid != -1)
                                {
                                    int currentWeekday = (int)myDateTime.DayOfWeek == 0 ? 7 : (int)myDateTime.DayOfWeek;
                                    // Server-open weekday plus three, wrapped into 1 to 7: weekday
                                    // 6 gives 9, then 2.
                                    int openServerofOpenWeekDay = (dayOfWeekServerOpenNow + 3 > 7) ? (dayOfWeekServerOpenNow + 3 - 7) : (dayOfWeekServerOpenNow + 3);      // 开服时间+三天  服务器处理成这样 左闭右开[3,10)
                                    FB_ActivityBase tempActivityData = FB_ActivityBaseProvider.Instance.GetDataById(uid);

                                    List<int> showWeekDayOfNum = new List<int>();
                                    for (int i = 0; i < tempActivityData.OpenTimeListLength; i++)
                                    {
                                        if (tempActivityData.GetOpenTimeList(i) != -1)
                                        {
                                            showWeekDayOfNum.Add(tempActivityData.GetOpenTimeList(i) / 10000);
                                        }
                                    }

                                    int showWeekDayOfIndex = -1;
                                    for (int i = 0; i < showWeekDayOfNum.Count; i++)
                                    {
                                        // The next day must be on or after that wrapped day and
                                        // after the current weekday; if none qualifies the first
                                        // listed day is shown.
                                        if (showWeekDayOfNum[i] >= openServerofOpenWeekDay
                                            && showWeekDayOfNum[i] > currentWeekday)
                                        {
                                            showWeekDayOfIndex = i;
                                            break;
                                        }
                                    }

                                    if (showWeekDayOfIndex == -1)
                                    {
                                        var timeBuilder = MyStrBuilder.Get();
                                        timeBuilder.Append(StrDictionary.GetClientDictionaryString(1662027));
                                        timeBuilder.Append(m_WeekDay[showWeekDayOfNum[0]]);
                                        timeBuilder.Append(StrDictionary.GetClientDictionaryString(1662022));
                                        string timeStr = timeBuilder.ToString();
                                        MyStrBuilder.Recycle(timeBuilder);

                                        showWeekDay = timeStr;
                                    }
                                    else
                                    {
                                        var timeBuilder = MyStrBuilder.Get();
                                        timeBuilder.Append(StrDictionary.GetClientDictionaryString(1662027));
                                        timeBuilder.Append(m_WeekDay[showWeekDayOfNum[showWeekDayOfIndex]]);
                                        timeBuilder.Append(StrDictionary.GetClientDictionaryString(1662022));
                                        string timeStr = timeBuilder.ToString();
                                        MyStrBuilder.Recycle(timeBuilder);

                                        showWeekDay = timeStr;
                                    }
                                }
                            }

                            // The caption is replaced even when it is empty, which clears the
                            // button text.
                            btnLabel.text = showWeekDay;
                        }
                    }
                }
                break;
            case 3:
                // The done button is shown first; the checks below may replace it with the
                // can-join or ZhuZhan button.
                SetBtnVisible(BtnType.Done);

                // Activities allowing entry after completion return to can-join while the activity
                // time is open; their red point uses the combat pet check for 70, otherwise shows
                // until cached or until points reach TotalPoint.
                if (m_Data.CanJoinAfterDone)
                {
                    if (ActivityUtils.IsActivityTime(m_Data.ID))
                    {
                        SetBtnVisible(BtnType.CanJoin);
                    }

                    if (vData.IsRedPoint)
                    {
                        int dayMaxDegree = vData.TotalPoint;
                        int paddingCount2 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vData.AddActivityId) % 100;
                        int jifenDegree = paddingCount2 * vData.ActivityPoint;
                        if (vData.ID == 70 && GameManager.gameManager.PlayerDataPool.m_combatPetData.CheckAllCombatPetCopySceneRedPoint())
                        {
                            m_RedPoint.SetActive(true);
                        }
                        else if (GameManager.gameManager.PlayerDataPool.CacheActivityIds.Contains(vData.ID) || jifenDegree >= dayMaxDegree)
                        {
                            m_RedPoint.SetActive(false);
                        }
                        else
                        {
                            m_RedPoint.SetActive(true);
                        }
                    }
                }

                // During activity time these rows switch to the ZhuZhan button with a fixed
                // caption.
                if (m_Data.ID == (int)FunctionUIType.eRewardConcentration || vData.ID == 80)
                {
                    if (ActivityUtils.IsActivityTime(m_Data.ID))
                    {
                        SetBtnVisible(BtnType.ZhuZhan);
                        m_ZhuZhanLabel.gameObject.SetActive(true);

                        m_ZhuZhanLabel.text = StrDictionary.GetClientDictionaryString(1662029);

                        m_CanJoinBtn.gameObject.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662030);
                        SetBtnVisible(BtnType.ZhuZhan);
                        m_ZhuZhanRedPointh.SetActive(false);
                    }
                }

                // Done when points reached TotalPoint, joins reached Rounds, or Rounds is 0; the
                // point test reuses the count from AddActivityId read earlier.
                bool bIDone = false;

                int paddingNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vData.JoinCountId) % 100; //获取当前王者活动次数
                if (vData.TotalPoint != 0 && vData.Rounds != 0 && paddingCount * vData.ActivityPoint >= vData.TotalPoint)    //总积分获取 和 获取个人积分做对比
                {
                    bIDone = true;
                }
                else if (vData.Rounds != 0 && paddingNum >= vData.Rounds)
                {
                    bIDone = true;
                }
                else if (m_Data.Rounds == 0)
                {
                    bIDone = true;
                }

                // Finished rows use the finished caption and sprite role04, others the missed
                // caption and role05.
                if (bIDone)
                {
                    m_DoneBtnLabel.text = m_FinishedStr;
                    m_DoneBtn.GetComponent<UISprite>().spriteName = "role04";
                }
                else
                {
                    m_DoneBtnLabel.text = m_MissedStr;
                    m_DoneBtn.GetComponent<UISprite>().spriteName = "role05";
                }

                break;
            case 4:
                SetBtnVisible(BtnType.NoOpen);
                SetNoOpenBtnJoinLimitLabel();
                break;
            default:
                break;
        }

        SetTypeIcon();
    }

    /// <summary>
    /// 设置活动类型或者标签图标
    /// </summary>
    private void SetTypeIcon()
    {
        // ActivityRewardType 1 to 5 selects a sprite name from m_ActivityTypeNames (value - 1); 0
        // or below hides the icon.
        if (m_Data != null)
        {
            //设置活动奖励类型
            if (m_Data.ActivityRewardType > 0)
            {
                // Anchors are updated because the sprite change can alter the icon's size.
                m_ActivityTypeSp.spriteName = m_ActivityTypeNames[m_Data.ActivityRewardType - 1];
                UIChecker.UpdateAnchors(m_ActivityTypeSp);
                m_ActivityTypeSp.gameObject.SetActive(true);
            }
            else
            {
                m_ActivityTypeSp.gameObject.SetActive(false);
            }
        }
    }

    public void SetSelectFalse()
    {
        UIChecker.SetActive(m_Select, false);
    }

    public void SetSelectTrue()
    {
        UIChecker.SetActive(m_Select, true);
    }

    /// <summary>
    /// Copy-scene button: logs a click event, caches the ID to clear its red point, then opens the
    /// entry panel chosen by InitLogic and activity ID.
    /// </summary>
    public void CopySceneBtnOnClick()
    {
        UIManager.CloseAllTipUI();
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        
        // Activities not supporting the other world do nothing while the player is there, before
        // any logging.
        if (!m_Data.IsSupportOtherWorld && Utils.IsInOtherWorld())
        {
            return;
        }

        // Analytics payload of button id, name and class, sent through SdkEvent.Dot.
        var jsonData = ChanConnector.GetJsonData();
        jsonData["event_type"] = "EventInAppClick";
        jsonData["ButtonID"] = m_Data.ID + "";
        jsonData["ButtonName"] = "activity_" + m_Data.ID;
        jsonData["ButtonClass"] = $"{m_Data.ActivityType}";
        SdkEvent.Dot(jsonData);

        if (m_Data.IsRedPoint && GameManager.gameManager.PlayerDataPool.CacheActivityIds.Contains(m_Data.ID) == false)
        {
            GameManager.gameManager.PlayerDataPool.CacheActivityIds.Add(m_Data.ID);
        }

        // Nothing opens without a copy-scene limit row.
        FB_CopySceneLimit tempData = FB_CopySceneLimitProvider.Instance.GetDataById(m_Data.CopySceneID);
        if (tempData == null)
        {
            return;
        }

        // ZhuZhan and FU_Exp share the same ID checks; FU_Gold has its own; other InitLogic values
        // open nothing.
        switch (m_Data.InitLogic)
        {
            case (int)ActivityButtonType.ActivityButtonType_ZhuZhan:
            case (int)ActivityButtonType.ActivityButtonType_FU_Exp:
                {
                    if (m_Data.ID == (int)UIType.eUIType_ExpCopyScene)
                    {
                        UIManager.ShowUI(UIType.eUIType_Attend, (bSync, vParam)
                            => CEventManager.Instance.FireEvent(EEventType.Event_SelectEnterPanel, ECopySceneEnterType.Type_Exp, m_Data));
                    }
                    else if (m_Data.ID == (int)UIType.eTaiGuJiTanXu)
                    {
                        UIManager.ShowUI(UIType.eUIType_Attend, (bSync, vParam)
                         => CEventManager.Instance.FireEvent(EEventType.Event_SelectEnterPanel, ECopySceneEnterType.Type_TaiGuJiTanXu, m_Data));
                    }
                    else if (m_Data.ID == (int)UIType.eUIType_GodeGate)
                    {
                        UIManager.ShowUI(UIType.eUIType_Attend, (bSync, vParam)
                            => CEventManager.Instance.FireEvent(EEventType.Event_SelectEnterPanel, ECopySceneEnterType.Type_JuHun, m_Data));
                    }
                    else if (m_Data.ID == 70)//宠物的副本没有次数限制活动
                    {
                        UIManager.ShowUI(UIType.eUIType_CombatPet_CopyScene);
                    }
                    else if (m_Data.ID == 45)
                    {
                        UIManager.ShowUI(UIType.eUIType_Attend, (bSync, vParam)
                            => CEventManager.Instance.FireEvent(EEventType.Event_SelectEnterPanel, ECopySceneEnterType.Type_XueShiBaoKu, m_Data));
                    }
                    else if (m_Data.ID == (int)UIType.eUIType_OpenDiamondPannel)
                    {
                        UIManager.ShowUI(UIType.eUIType_RuleMall,
                            (b, p) => CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, (int)ERuleMallContentType.DaoJu));
                    }
                }
                break;
            case (int)ActivityButtonType.ActivityButtonType_FU_Gold:
                {
                    if (m_Data.ID == (int)UIType.eUIType_LvalanceHuanJing)
                    {
                        UIManager.ShowUI(UIType.eUIType_Attend, (bSync, vParam)
                            => CEventManager.Instance.FireEvent(EEventType.Event_SelectEnterPanel, ECopySceneEnterType.Type_LiTianHuanJing, m_Data));
                    }
                    else if (m_Data.ID == (int)UIType.eUIType_JuLingData)
                    {
                        CSJuLingEnterData.CurSelJuLingEnterId = m_Data.CopySceneID;
                        UIManager.ShowUI(UIType.eUIType_JuLingSoulMonster);
                    }
                    else if (m_Data.ID == (int)UIType.eUIType_JiuChiData)
                    {
                        CSJuLingEnterData.CurSelJuLingEnterId = m_Data.CopySceneID;
                        UIManager.ShowUI(UIType.eUIType_JuLingSoulMonster);
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Buy button: for copy scenes 703, 702 and 958 it first opens the entry panel, then always
    /// opens the purchase panel with the limit row.
    /// </summary>
    public void BuyBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        if (!m_Data.IsSupportOtherWorld && Utils.IsInOtherWorld())
        {
            return;
        }

        FB_CopySceneLimit tempData = FB_CopySceneLimitProvider.Instance.GetDataById(m_Data.CopySceneID);

        if (tempData != null)
        {
            if(tempData.Id == 703)
            {
                UIManager.ShowUI(UIType.eUIType_Attend, (bSync, vParams)
                  => CEventManager.Instance.FireEvent(EEventType.Event_SelectEnterPanel, ECopySceneEnterType.Type_TaiGuJiTanXu, m_Data));
            }
            else if(tempData.Id == 702)
            {
                UIManager.ShowUI(UIType.eUIType_Attend, (bSync, vParams)
                  => CEventManager.Instance.FireEvent(EEventType.Event_SelectEnterPanel, ECopySceneEnterType.Type_Exp, m_Data));
            }
            else if (tempData.Id == 958)
            {
                UIManager.ShowUI(UIType.eUIType_Attend, (bSync, vParams)
                            => CEventManager.Instance.FireEvent(EEventType.Event_SelectEnterPanel, ECopySceneEnterType.Type_JuHun, m_Data));
            }
            // The purchase panel also opens for every other copy scene id.
            UIManager.ShowUI(UIType.eUIType_BuyCopySceneCount, (bSync, vParams) => CEventManager.Instance.FireEvent(EEventType.Event_InitBuyCopySceneCountUI, tempData));
        }
    }

    /// <summary>
    /// Go button: logs the click, clears red point and new icon state, then navigates according to
    /// SearchType.
    /// </summary>
    public void GoBtnOnClick()
    {
        UIManager.CloseAllTipUI();
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        var jsonData = ChanConnector.GetJsonData();
        jsonData["event_type"] = "EventInAppClick";
        jsonData["ButtonID"] = m_Data.ID + "";
        jsonData["ButtonName"] = "activity_" + m_Data.ID;
        jsonData["ButtonClass"] = $"{m_Data.ActivityType}";
        SdkEvent.Dot(jsonData);

        // Activity 49 and the welfare hall are not cached, so their red points keep their own
        // rules.
        if (m_Data.IsRedPoint && GameManager.gameManager.PlayerDataPool.CacheActivityIds.Contains(m_Data.ID) == false && m_Data.ID !=49 && m_Data.ID != (int)FunctionUIType.eFT_FuLiDaTing)
        {
            GameManager.gameManager.PlayerDataPool.CacheActivityIds.Add(m_Data.ID);
        }

        //UI左侧活动按钮小红点
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateActivityRedPoint);

        // The other-world check runs after the activity red point update is fired, so that update
        // still happens when navigation is blocked.
        if (!m_Data.IsSupportOtherWorld && Utils.IsInOtherWorld())
        {
            return;
        }

        if (m_RedPoint != null && m_RedPoint.activeSelf && m_Data.ID != 49 && m_Data.ID != (int)FunctionUIType.eFT_FuLiDaTing)
        {
            m_RedPoint.SetActive(false);
        }

        // Same new-icon conditions as InitItem minus the activity flag; a match asks the server to
        // cancel the icon and hides it locally.
        if (m_Data.FunctionBaseID != -1)
        {
            FB_FunctionBase tempData = FB_FunctionBaseProvider.Instance.GetDataById(m_Data.FunctionBaseID);
            if (tempData == null)
            {
                LogModule.ErrorLog("activityBase表裏的functionbaseid配置有誤");
                return;
            }

            if (tempData.MFId >= (int)EMissionFlagId.EMFID_SingleActivityBegin && tempData.MFId <= (int)EMissionFlagId.EMFID_SingleActivityEnd && tempData.IsShowNewIcon == true
                && GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)tempData.MFId))
            {
                CG_CancelNewIcon_Ask tempAsk = new CG_CancelNewIcon_Ask();
                tempAsk.MFId = tempData.MFId;
                NetworkSystem.Instance.SendMessage(tempAsk);
                if (m_NewIcon.activeSelf)
                {
                    m_NewIcon.SetActive(false);
                }
            }
        }

        #region [跳转逻辑]
        // UI search opens panels by UIID, NPC search paths to a target, mission types accept or
        // continue a mission, and the guild types require guild membership first.
        switch (m_Data.SearchType)
        {
            case (int)AutoSearchType.AutoSearchType_UI:
                {
                    switch (m_Data.UIID)
                    {
                        // UIID 73 opens auto-combat settings; OnShowSettingUI then fires the event
                        // selecting its panel.
                        case 73:
                            UIManager.ShowUI(UIType.eUIType_AutoCombatSettingUI, OnShowSettingUI);
                            break;
                        case 41:
                            // 自动挂机就近场景
                            int sceneId = MiniMapData.GetPerfectGuaJiSceneId();
                            // A result of -1 means no suggested scene, so the running scene is
                            // used.
                            if (sceneId == -1)
                            {
                                GameManager.gameManager.PlayerDataPool.MiniMapData.SceneId = GameManager.gameManager.RunningScene;
                            }
                            else
                            {
                                GameManager.gameManager.PlayerDataPool.MiniMapData.SceneId = sceneId;
                            }

                            UIManager.ShowUI(UIType.eUIType_OpenMiniMapOfAutoGua);
                            break;
                        //副本入口面板处理
                        case (int)UIType.eUIType_Attend:
                            // Maps activity IDs to entry-panel types; the activity ID must be one
                            // of these keys, or the indexer below throws KeyNotFoundException.
                            Dictionary<int, ECopySceneEnterType> param = new Dictionary<int, ECopySceneEnterType> { [(int)UIType.eUIType_ExpCopyScene] = ECopySceneEnterType.Type_Exp,
                                [(int)UIType.eTaiGuJiTanXu] = ECopySceneEnterType.Type_TaiGuJiTanXu,
                                [(int)UIType.eUIType_LvalanceHuanJing] = ECopySceneEnterType.Type_LiTianHuanJing,
                                [(int)UIType.eUIType_XueShiBaoKu] = ECopySceneEnterType.Type_XueShiBaoKu,
                                [(int)UIType.eUIType_GuDiMiJing] = ECopySceneEnterType.Type_GuDiMiJing,
                                [(int)UIType.eUIType_TongTianMiShi] = ECopySceneEnterType.Type_TongTianMiShi,
                                [(int)UIType.eUIType_GodeGate] = ECopySceneEnterType.Type_JuHun,
                                [(int)UIType.eUIType_XuLingXianZhen] = ECopySceneEnterType.Type_XuLingXianZhen,
                            };
                            ECopySceneEnterType enterType = param[m_Data.ID];
                            UIManager.ShowUI(UIType.eUIType_Attend, (bSync, vParam) =>
                            {
                                // Activity 45 clears cached UIs before the entry panel is
                                // selected.
                                if (m_Data.ID == 45) // 引用雪势宝库会打开三个界面，该操作会把其他界面都关闭
                                {
                                    UIManager.ClearAllCacheUI();
                                }
                                CEventManager.Instance.FireEvent(EEventType.Event_SelectEnterPanel, enterType, m_Data);
                            });
                            break;
                        case (int)UIType.eUIType_WelfareCenter:
                            UIManager.ShowUI(UIType.eUIType_WelfareCenter);
                            UIManager.ClearAllCacheUI();
                            break;
                        //BOSS3
                        case (int)UIType.eUIType_WorldBossUI:
                            // World boss panel opens with a callback and the SubUIID argument.
                            UIManager.ShowUI(UIType.eUIType_WorldBossUI, WorldBossUILogic.OnItemBtnClick, m_Data.SubUIID);
                            break;
                        case (int)UIType.eUI_EnterPanelUI:
                            // A SubUIID of -1 opens the panel plainly; any other value fires the
                            // world-server selection event after it opens.
                            if (m_Data.SubUIID != -1)
                            {
                                UIManager.ShowUI(m_Data.UIID, (bSync, vParam) => CEventManager.Instance.FireEvent(EEventType.Event_OnOpenWorldServerUI, m_Data.SubUIID));
                            }
                            else
                            {
                                UIManager.ShowUI(m_Data.UIID);
                            }
                            break;
                        case (int)UIType.eUIType_JuLingSoulMonster:
                            CSJuLingEnterData.CurSelJuLingEnterId = m_Data.CopySceneID;
                            UIManager.ShowUI(UIType.eUIType_JuLingSoulMonster);
                            break;
                        default:
                            UIManager.ShowUI(m_Data.UIID);
                            break;
                    }
                }
                break;
            case (int)AutoSearchType.AutoSearchType_NPC:
                {
                    UIManager.CloseUI(UIType.eUIType_HuoDongPanel);
                    // Scene 100 uses change type 3, all others 2; on arrival OnSelectNPC targets
                    // the NPC passed as the last argument.
                    AutoSearchPoint searchPoint = new AutoSearchPoint(m_Data.TargetNpcSceneID, m_Data.TargetNpcPosX, m_Data.TargetNpcPosZ, -1);
                    searchPoint.ChangeSenceType = 2;
                    if (m_Data.TargetNpcSceneID == 100)
                    {
                        searchPoint.ChangeSenceType = 3;
                    }

                    GameManager.gameManager.AutoSearch.BuildPath(searchPoint, true, true, 2.0f, OnSelectNPC, m_Data.TargetNpcDataID);
                }

                break;
            case (int)AutoSearchType.AutoSearchType_SubMission:
                {
                    UIManager.CloseUI(UIType.eUIType_HuoDongPanel);

                    // Accepts the mission when it is not held, otherwise path-searches to it.
                    MissionUnit tempMute = GameManager.gameManager.MissionManager.GetRoundMission(m_Data.MissionID);
                    if (tempMute == null)
                    {
                        GameManager.gameManager.MissionManager.Mission_Accept(-1, null, m_Data.MissionID);
                    }
                    else
                    {
                        GameManager.gameManager.MissionManager.OnMissionPathSearch(tempMute);
                    }
                }
                break;

            case (int)AutoSearchType.AutoSearchType_Guild:
                // A GuildId below 0 shows a tip; the entertainment case further down requires
                // GuildId of at least 1.
                if (GameManager.gameManager.PlayerDataPool.GuildId < 0)
                {
                    MessageTipManager.ShowTips(2201);
                    return;
                }
                UIManager.ClearAllCacheUI();
                UIManager.CloseUI(UIType.eUIType_HuoDongPanel);
                MissionUnit miUnit = GameManager.gameManager.MissionManager.GetRoundMission(m_Data.MissionID);
                if (miUnit == null)
                {
                    GameManager.gameManager.MissionManager.Mission_Accept(-1, null, m_Data.MissionID);
                }
                else
                {
                    GameManager.gameManager.MissionManager.OnMissionPathSearch(miUnit);
                }

                break;
            case (int)AutoSearchType.AutoSearchType_ContinueMission:
                {
                    UIManager.CloseUI(UIType.eUIType_HuoDongPanel);
                    // A MissionID of -1 does nothing; a mission already held shows a tip instead
                    // of accepting again.
                    if (m_Data.MissionID != -1)
                    {
                        MissionUnit tempMute = GameManager.gameManager.MissionManager.GetRoundMission(m_Data.MissionID);
                        if (tempMute != null)
                        {
                            MessageTipManager.ShowTips(8710);
                            return;
                        }
                        GameManager.gameManager.MissionManager.Mission_Accept(-1, null, m_Data.MissionID);
                    }
                }
                break;
            case (int)AutoSearchType.AutoSearchType_Compete:
                // UIID 135 requests ranking data from the server instead of opening a panel.
                if (m_Data.UIID == 135)//巅峰对决
                {
                    CG_GetPvpRankData tempAsk = new CG_GetPvpRankData();
                    NetworkSystem.Instance.SendMessage(tempAsk);
                }

                else if (m_Data.ID == (int)FunctionUIType.eFT_ChongJiFeng)
                {
                    UIManager.ShowUI(UIType.eUIType_Diamond, (bSync, vparam) => CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, (int)EDiamondType.EDT_ChongWu));
                }
                else
                {
                    UIManager.ShowUI(m_Data.UIID);
                }
                break;

            case (int)AutoSearchType.AutoSearchType_Guild_Entertainment:
                if (GameManager.gameManager.PlayerDataPool.GuildId < 1)
                {
                    MessageTipManager.ShowTips(2201);
                    return;
                }
                if (this.m_Data.UIID == 270)
                {
                    CG_GetGuildBossData tempAsk = new CG_GetGuildBossData();
                    NetworkSystem.Instance.SendMessage(tempAsk);
                }
                else if (this.m_Data.UIID == (int)UIType.eUIType_GuildBattle)
                {
                    UIManager.ShowUI(UIType.eUIType_GuildBattle, (bSync, vParam) => CEventManager.Instance.FireEvent(EEventType.Event_ShowGuildBattleUI));
                }
                break;

            // These cases compare SearchType with FunctionUIType values; the ladder case sends a
            // player-side ladder data request.
            case (int)FunctionUIType.eFT_Ladder:
                CG_LadderData tempLadder = new CG_LadderData();
                tempLadder.LadderType = 1; //渠道是玩家端   设置类型为玩家端请求
                NetworkSystem.Instance.SendMessage(tempLadder);
                break;
            case (int)FunctionUIType.eWelfareHall:
                if (m_Data.UIID == (int)UIType.eAllServerWelfareHallUI)
                {
                    UIManager.ShowUI(UIType.eAllServerWelfareHallUI);
                }
                break;
        }
        #endregion
    }
    /// <summary>
    /// 活动界面在转成otherworld的时候打开 需要切回人族 选中npc
    /// </summary>
    /// <param name="bSucc"></param>
    /// <param name="param"></param>
    private void OnShowSettingUI(bool bSucc, object[] param)
    {
        // Runs once the settings UI has opened and fires the event that selects its combat
        // settings panel.
        CEventManager.Instance.FireEvent(EEventType.Event_GotoCombatSetPanel);
    }
    private void OnSelectNPC(object[] vParams)
    {
        // The first parameter is cast to int and used as a role base id; nothing is selected if no
        // such character is in the scene.
        int tempNpcRoleBaseId = (int)vParams[0];
        Obj_Character tempNpcChar = ObjManager.Instance.FindObjCharacterInSceneByRoleBaseId(tempNpcRoleBaseId);

        if (null != tempNpcChar)
        {
            ObjManager.Instance.MainPlayer.OnSelectTarget(tempNpcChar);
        }
    }
    /// <summary>
    /// 铸战活动按钮
    /// </summary>
    public void ZhuZhanBtnOnClick()
    {
        // Confirms before navigating unless the player saved an auto-confirm preference.
        if (!m_Data.IsSupportOtherWorld && Utils.IsInOtherWorld())
        {
            return;
        }

        //当前玩家对象
        Obj_MainPlayer m_MainPlayer = ObjManager.Instance.MainPlayer;
        if (m_MainPlayer != null)
        {
            bool m_AutoCommit = false;
            // The preference is JSON with guid and AutoCommit; an empty string means none is
            // saved.
            string m_RecordStr = PlayerPreferenceData.ShiLianBossCommit;
            if (!string.Empty.Equals(m_RecordStr))
            {
                JsonData record = JsonMapper.ToObject(m_RecordStr);
                long m_RecordGuid = Convert.ToInt64(record["guid"].ToString());
                // A preference saved for another character is ignored.
                if (m_RecordGuid == m_MainPlayer.GUID)
                {
                    m_AutoCommit = Convert.ToBoolean(record["AutoCommit"].ToString());
                }
            }

            if (!m_AutoCommit)
            {
                string strCkBox = StrDictionary.GetClientDictionaryString_WithNameSex(11415);
                // OnOptionOkClick receives the dialog's checkbox state when OK is pressed.
                MessageBoxLogic.OpenOptionOkCancelBox(StrDictionary.GetClientDictionaryString_WithNameSex(24013), null, OnOptionOkClick, null, strCkBox);
            }
            else
            {
                GoBtnOnClick();
            }
        }
    }

    /// <summary>
    /// Confirm callback: a true checkbox saves {guid, AutoCommit: true} for the current player,
    /// then navigation runs as if Go was pressed.
    /// </summary>
    private void OnOptionOkClick(object obj)
    {
        //当前玩家对象
        Obj_MainPlayer m_MainPlayer = ObjManager.Instance.MainPlayer;
        if (m_MainPlayer != null)
        {
            if (Convert.ToBoolean(obj))
            {
                JsonData record = new JsonData();
                record["guid"] = m_MainPlayer.GUID;
                record["AutoCommit"] = true;
                PlayerPreferenceData.ShiLianBossCommit = record.ToJson();
            }
            GoBtnOnClick();
        }
    }

    /// <summary>
    /// Returns the same row as ItemData.
    /// </summary>
    public FB_ActivityBase GetActivityBaseTab()
    {
        return m_Data;
    }

    /// <summary>
    /// Updates the cooldown overlay from the packed last-entry time and CoolDownTime; a
    /// CoolDownTimeMDID of -1 disables it.
    /// </summary>
    private void ClearCopySceneCD()
    {
        if (m_CopySceneData.CoolDownTimeMDID != -1)
        {
            DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);

            // A stored value of 0 means no recorded entry, so the overlay is hidden.
            int limitTimeMDID = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.CoolDownTimeMDID);

            int minute = 0;
            if (limitTimeMDID != 0)
            {
                int year = curTime.Year;
                // Packed as MMDDhhmmss with the year taken from server time, e.g. 1231235959 is
                // December 31, 23:59:59.
                int month = limitTimeMDID / 100000000;
                int day = limitTimeMDID % 100000000 / 1000000;
                int hour = limitTimeMDID % 1000000 / 10000;
                int min = limitTimeMDID % 10000 / 100;
                int second = limitTimeMDID % 100;
                DateTime limitTime = new DateTime(year, month, day, hour, min, second);


                // Duration makes the gap positive whichever time is later.
                TimeSpan ts = curTime.Subtract(limitTime).Duration();
                // A gap of an hour or more clears the remaining time.
                if (ts.Days > 0 || ts.Hours > 0)
                {
                    m_CDTime = 0;
                    return;
                }

                // Example: CoolDownTime 300 and 125 seconds elapsed leave 175 seconds, shown as
                // "02:55".
                if (ts.Minutes * 60 + ts.Seconds < m_CopySceneData.CoolDownTime)
                {
                    m_CDObj.SetActive(true);

                    int time = m_CopySceneData.CoolDownTime - (ts.Minutes * 60 + ts.Seconds);
                    m_CDTime = time;
                    // m_IsCD stops a second timer being created; CoolDown runs once at once so the
                    // label is filled before the timer callbacks start.
                    if (!m_IsCD)
                    {
                        CoolDown(null);
                        nTimeId = CreateAndAddTimer(0f, 1f, -1, false, CoolDown);
                        m_IsCD = true;
                    }
                }
                else
                {
                    m_CDTime = 0;
                    m_IsCD = false;
                }
            }
            else
            {
                m_CDObj.SetActive(false);
            }
        }
    }

    #region 设置未开启按钮的文本(满足的条件)
    /// <summary>
    /// Returns true when the player meets the join requirement; on failure the not-opened caption
    /// shows what is missing; unknown requirement types return false and leave the caption.
    /// </summary>
    private bool SetNoOpenBtnJoinLimitLabel()
    {
        UILabel btnLabel = m_NoOpenBtn.transform.GetChild(0).GetComponent<UILabel>();
        bool isSatisfy = false;
        switch ((EActivityJoinType)m_Data.JoinLimitType)
        {
            case EActivityJoinType.Type_Level:
                // Level requirement compares player level with JoinLimit.
                isSatisfy = GameManager.gameManager.PlayerDataPool.AttrData.Level >= m_Data.JoinLimit;
                if (!isSatisfy)
                {
                    btnLabel.text = Utils.GetLvlString(m_Data.JoinLimit, true) + StrDictionary.GetClientDictionaryString(1662021);
                }
                break;
            case EActivityJoinType.Type_Realm:
                // Realm requirement compares the realm advanced id with JoinLimit and names the
                // required realm.
                isSatisfy = GameManager.gameManager.PlayerDataPool.RealmData.AdvancedData.ID >= m_Data.JoinLimit;
                FB_AdvancedBase tempAdvacceBase = FB_AdvancedBaseProvider.Instance.GetDataById(m_Data.JoinLimit);
                if (!isSatisfy)
                {
                    btnLabel.text = tempAdvacceBase.Name + StrDictionary.GetClientDictionaryString(1662022);
                }
                break;
            case EActivityJoinType.Type_ChangeJob:
                // Only the last digit of ChangeJobId is compared, e.g. 23 counts as 3.
                isSatisfy = (GameManager.gameManager.PlayerDataPool.ChangeJobId % 10) >= m_Data.JoinLimit;
                if (!isSatisfy)
                {
                    btnLabel.text = m_Data.JoinLimit + StrDictionary.GetClientDictionaryString(1662024);
                }
                break;
            case EActivityJoinType.Type_CompleteMission:
                // Mission requirement shows the mission's LowLevel only when the mission-limit row
                // exists.
                isSatisfy = GameManager.gameManager.MissionManager.IsMissionHaveDone(m_Data.JoinLimit);
                if (!isSatisfy)
                {
                    FB_MissionLimit tempData = FB_MissionLimitProvider.Instance.GetDataById(m_Data.JoinLimit);
                    if (tempData != null)
                    {
                        btnLabel.text = StrDictionary.GetClientDictionaryString(1661999, tempData.LowLevel);
                    }
                }
                break;
            default:
                break;
        }
        return isSatisfy;
    }
    #endregion

    #region 数据
    /// <summary>
    /// Sprite names for ActivityRewardType 1 to 5, read by SetTypeIcon at index type - 1.
    /// </summary>
    private string[] m_ActivityTypeNames = new string[] {
                                                            "hd_Equip",     //装备
                                                            "hd_Gold",      //绑定钻石
                                                            "hd_exp",       //经验
                                                            "hd_Material",  //材料
                                                            "hd_slgx"       //升灵贡献
                                                        };

    /// <summary>
    /// Eight weekday names indexed directly by the day numbers from open-time entries.
    /// </summary>
    private string[] m_WeekDay = new string[] {

                                                        StrDictionary.GetClientDictionaryString(1662012),//周一
                                                        StrDictionary.GetClientDictionaryString(1662013),//周二
                                                        StrDictionary.GetClientDictionaryString(1662014),//周三
                                                        StrDictionary.GetClientDictionaryString(1662015),//周四
                                                        StrDictionary.GetClientDictionaryString(1662016),//周五
                                                        StrDictionary.GetClientDictionaryString(1662017),//周六
                                                        StrDictionary.GetClientDictionaryString(1662018),//周日
                                                        StrDictionary.GetClientDictionaryString(1662012),//周一
               };
    private Vector3 m_TypeIconGap = new Vector3(10, 0, 0);
    /// <summary>
    /// Id of the cooldown timer; -1 until ClearCopySceneCD creates one.
    /// </summary>
    int nTimeId = -1;

    /// <summary>
    /// True while a cooldown timer runs; CoolDown clears it when the time reaches 0.
    /// </summary>
    private bool m_IsCD = false;
    #endregion
}
