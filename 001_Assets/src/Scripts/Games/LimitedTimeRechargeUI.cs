/*
 * Builds the player-facing panels of a recharge activity: per-reward tags for recharge and consume
 * activities, a recharge gift panel with its gift tags, and a panel of purchasable currency
 * products. Each component finds its widgets by fixed index in its attribute list during Awake. It
 * then fills them from data-table providers and the player's mission data, which records recharged
 * gold, claim bits and packed counters. Clicking a claim button sends a request message to the
 * server, and clicking a recharge button opens another UI. Event registrations redraw the panels
 * when the server pushes updated recharge or currency data.
 */
using Shark;
using System;
using System.Collections;
using System.Collections.Generic;
using Games.LogicObj;
using Games.Global;
using UnityEngine;

/// <summary>
/// One reward tier of a recharge or consume activity, showing its gold requirement, its reward
/// items and a claim state.
/// </summary>
public class RechargeAndConsumeTag : ComponentBase
{
    GameObject m_Stage1;
    GameObject m_CanOpen1;
    GameObject m_NoOpen1;
    GameObject m_Opened1;
    public UILabel m_CanOpenLabel;
    public UILabel m_OpenTimeLabel;
    GameObject m_LabelInfo;
    public UILabel m_GoldLabel;
    public UIGrid m_ItemList;
    GameObject m_ItemObj;
    GameObject effectObj;
    string effectName = "WSUIeffect/WS_UI_anniutishi_01_small";
    FB_SYHRechargeAndConsumeReward vCurRewardTab;
    FB_RechargeAndConsumeBase vCurBaseTab;
    int Index;

    /// <summary>
    /// Display setting for the reward icons, looked up once in Awake and passed to every ChangeItem
    /// call.
    /// </summary>
    int m_BitNum;

    /// <summary>
    /// Widget slots are read by position, so the label and object order in the attribute list must
    /// match these indices. Button 1 claims and button 0 opens recharging.
    /// </summary>
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(6001);
      

        var vAttrList = GetAttrList();
        var vLabelList = vAttrList.m_lstLabel;
        m_CanOpenLabel = vLabelList[0];
        m_OpenTimeLabel = vLabelList[1];
        m_GoldLabel = vLabelList[2];

        var vParams = vAttrList.m_lstGameObj;
        m_ItemList = vParams[0].GetComponent<UIGrid>();
        effectObj = vParams[1];
        m_ItemObj = vParams[2];
        
        m_Stage1 = vParams[3];
        m_CanOpen1 = vParams[4];
        m_NoOpen1 = vParams[5];
        m_Opened1 = vParams[6];
        m_LabelInfo = vParams[7];
        vAttrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickOpen));
        vAttrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickRecharge));
        // OnEnable is called by hand so the enable-time setup also runs when the component is
        // built.
        OnEnable();
        EffectManager.Instance.CreateEffect(effectName, effectObj, 0, effectName);
    }


    /// <summary>
    /// nStage selects the single visible state: 1 claimable, 2 already claimed, 3 not yet reached.
    /// Any other value leaves all three state objects hidden. nIndex is the tier number;
    /// OnClickOpen sends it back to the server as the reward id.
    /// </summary>
    public void Init(FB_SYHRechargeAndConsumeReward vRewardTab, FB_RechargeAndConsumeBase vBaseId, int nStage, int nIndex)
    {
        vCurBaseTab = vBaseId;
        vCurRewardTab = vRewardTab;
        Index = nIndex;
        // All three state objects are cleared first so a reused tag never shows the state of an
        // earlier tier.
        m_CanOpen1.SetActive(false);
        m_NoOpen1.SetActive(false);
        m_Opened1.SetActive(false);
        m_GoldLabel.text = StrDictionary.GetClientDictionaryString(vRewardTab.GoldStrId, vRewardTab.GetGoldList(nIndex));
        // Only base ID 101 shows the counter labels. Every other ID hides them and sets only the
        // state and items.
        if (vBaseId.ID == 101)
        {
            m_CanOpenLabel.gameObject.SetActive(true);
            m_LabelInfo.gameObject.SetActive(true);
            m_OpenTimeLabel.gameObject.SetActive(true);
            if (nStage == 1)
            {
                m_CanOpen1.SetActive(true);
            }
            else if (nStage == 2)
            {
                m_Opened1.SetActive(true);
            }
            else if (nStage == 3)
            {
                m_NoOpen1.SetActive(true);
                if (vCurBaseTab.ID == 101 || vCurBaseTab.ID == 103)
                {
                    m_NoOpen1.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2003259);
                }
                else
                {
                    m_NoOpen1.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662025);
                }
            }
            // The mission data slot is offset by tier, so tier nIndex reads
            // MDID_ActivityRechargeTimesBegin + nIndex.
            int times = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)((int)EMissionDataId.MDID_ActivityRechargeTimesBegin + nIndex));
            // The value packs two counts: the last two decimal digits and the hundreds above them.
            // For example, times 1203 shows "3" here and "(12/99)" below.
            m_CanOpenLabel.text = (times % 100).ToString();
            string m_LabelStr = "(" + times / 100 + "/99)";
            m_OpenTimeLabel.text = m_LabelStr;
            if (times % 100 == 1)
            {
                m_CanOpen1.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1990003);
            }
            else
            {
                m_CanOpen1.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1990003);
            }
        }
        else
        {
            m_LabelInfo.gameObject.SetActive(false);
            m_CanOpenLabel.gameObject.SetActive(false);
            m_OpenTimeLabel.gameObject.SetActive(false);
            if (nStage == 1)
            {
                m_CanOpen1.SetActive(true);
            }
            else if (nStage == 2)
            {
                m_Opened1.SetActive(true);
            }
            else if (nStage == 3)
            {
                m_NoOpen1.SetActive(true);
                if (vCurBaseTab.ID == 101 || vCurBaseTab.ID == 103)
                {
                    m_NoOpen1.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2003259);
                }
                else
                {
                    m_NoOpen1.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662025);
                }
            }
        }
        // The reward row for this tier sits at AwardIndex + nIndex in the stage bonus table.
        FB_SYHBonusByStage tab = FB_SYHBonusByStageProvider.Instance.GetDataById(vRewardTab.AwardIndex + nIndex);
        int n = 0;
        for (int i = 0; i < tab.ItemIDListLength; i++)
        {
            // Negative item ids mark unused slots and are skipped. n counts only the items
            // actually shown.
            if (tab.GetItemIDList(i) >= 0)
            {
                n++;
                Games.Item.CItem vItem = new Games.Item.CItem();
                vItem.ItemId = tab.GetItemIDList(i);
                GameObject m_ItemRoot = null;
                // Grid children are reused by slot index, and a new copy of m_ItemObj is added
                // only when the grid has too few children.
                if( i < m_ItemList.transform.childCount)
                {
                    m_ItemRoot = m_ItemList.transform.GetChild(i).gameObject;
                }             
                else
                {
                    m_ItemRoot = NGUITools.AddChild(m_ItemList.gameObject, m_ItemObj);
                }              
                vItem.ItemCount = tab.GetItemNumList(i);
                UIItemCtrl vItemCtrl = CheckAndAddComp<UIItemCtrl>(m_ItemRoot);
                vItemCtrl.ChangeItem(vItem,m_BitNum);
                vItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                m_ItemRoot.SetActive(true);
            }
        }

        // Children from n onward are hidden, so slots left over from a tier with more items do not
        // remain visible.
        for (int i = n; i < m_ItemList.transform.childCount; i++)
        {
            m_ItemList.transform.GetChild(i).gameObject.SetActive(false);
        }
        m_ItemList.Reposition();
        // The effect is switched off here and back on by Delay one frame later, after the grid has
        // been repositioned.
        effectObj.SetActive(false);
        AddAndProcessCoroutine(Delay());
    }
    /// <summary>
    /// Yielding 0 in a coroutine waits one frame before the effect object is reactivated.
    /// </summary>
    IEnumerator Delay()
    {
        yield return 0;
        effectObj.SetActive(true);
    }

    /// <summary>
    /// Activities 101 and 103 open UI 309; every other activity opens UI 18.
    /// </summary>
    public void OnClickRecharge()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (vCurBaseTab.ID == 101 || vCurBaseTab.ID == 103)
        {
            UIManager.ShowUI(309);
        }
        else
        {
            UIManager.ShowUI(18);
        }
    }

    /// <summary>
    /// Claims the reward after checking that the activity has not ended by server time.
    /// </summary>
    public void OnClickOpen()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        ServerConfig tServerCfg = GameManager.gameManager.ServerCfg;
        // The server time is treated as milliseconds and multiplied by 10000 to give DateTime
        // ticks of 100 ns.
        DateTime vNow = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        // For an ID that none of the branches below matches, the end time stays equal to now, so
        // the expiry check passes and the request is sent.
        DateTime vEndTime = vNow;
        if (vCurBaseTab.ID == 101)
        {
            vEndTime = tServerCfg.OneRechargeEndTime;
        }
        else if (vCurBaseTab.ID == 102)
        {
            vEndTime = tServerCfg.OneConsumeEndTime;
        }
        else if (vCurBaseTab.ID == 103)
        {
            vEndTime = tServerCfg.TotalRechargeEndTime;
        }
        else if (vCurBaseTab.ID == 104)
        {
            vEndTime = tServerCfg.TotalConsumeEndTime;
        }
        else if (vCurBaseTab.ID == 10106)
        {
            vEndTime = tServerCfg.MergeTotalRechargeEndTime;
        }
        // After the end time, a tip is shown and no request is sent.
        if (vNow > vEndTime)
        {
            MessageTipManager.ShowTips(151008);
            return;
        }
        CG_RechargeAndConsumeActivity_Ask msg = new CG_RechargeAndConsumeActivity_Ask();
        msg.BaseId = vCurBaseTab.ID;
        msg.RewardId = Index;
        Shark.NetworkSystem.Instance.SendMessage(msg);
    }
}
/// <summary>
/// A gift panel listing every recharge gift row, with a countdown to the gift period's end and a 3D
/// player model.
/// </summary>
public class RechargeGiftPanel : ComponentBase
{
    public UIScrollView m_ScrollView;
    public UIGrid m_Grid;
    public UILabel m_Time;
    public GameObject m_Tag;
    /// <summary>
    /// Empty node that NGUITools.HideChildren and GetChild are given alongside the grid while rows
    /// are reused.
    /// </summary>
    GameObject itemRoot01 = null;
    /// <summary>
    /// Seconds component of the last drawn countdown, so the label is rebuilt only when it changes.
    /// </summary>
    int m_lastSecond = -1;
    /// <summary>
    /// Set once the countdown has run out. After that, Update does nothing.
    /// </summary>
    bool bEnd = false;

    UITexture m_FakeTex;
    Games.FakeObject.FakeObject m_FakeObj;
    public override void Awake()
    {
        var vAttrList = GetAttrList();
        var vScrollv = vAttrList.m_lstGameObj;
        m_ScrollView = vScrollv[0].GetComponent<UIScrollView>();
        m_Grid = vScrollv[1].GetComponent<UIGrid>();
        m_Time = vScrollv[2].GetComponent<UILabel>();
        m_Tag = vScrollv[3];
        m_FakeTex = vScrollv[4].GetComponent<UITexture>();
        m_FakeObj = new Games.FakeObject.FakeObject();
        // The texture shows what the scene's fake-object camera renders, which is where
        // UpdateModel places the player model.
        m_FakeTex.mainTexture = GameManager.gameManager.ActiveScene.FakeObjCam.targetTexture;
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        Init();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }
    /// <summary>
    /// The panel-open flag and both event handlers are set here and undone in OnDisable, so they
    /// apply only while the panel is enabled.
    /// </summary>
    public override void OnEnable()
    {
        GameManager.gameManager.PlayerDataPool.IsRechargeGiftPanel = true;
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateFirstRecharge, Init);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateRechargeModel, UpdateModel);
    }
    public override void OnDisable()
    {
        GameManager.gameManager.PlayerDataPool.IsRechargeGiftPanel = false;
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateFirstRecharge, Init);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateRechargeModel, UpdateModel);
    }
    /// <summary>
    /// Runs three passes over the gift table so rows are grouped by stage: claimable gifts first,
    /// then gifts not yet reached, then claimed ones. Because GetStage returns only 1, 2 or 3, each
    /// non-null row appears exactly once. Within a group, rows keep table order.
    /// </summary>
    public void Init()
    {
        // Previous rows are hidden first, so rows from an earlier build that are not handed out
        // again stay hidden.
        NGUITools.HideChildren(m_Grid, itemRoot01, 0);
        List<FB_RechargeGift> list = FB_RechargeGiftProvider.Instance.ListData;
        for (int i = 0; i < list.Count; i++)
        {
            FB_RechargeGift tab = list[i];
            if (tab != null && GetStage(tab) == 1)
            {
                GameObject go = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_Tag);
                RechargeGiftTag tag = CheckAndAddComp<RechargeGiftTag>(go);
                tag.Init(tab);
            }
        }
        list = FB_RechargeGiftProvider.Instance.ListData;
        for (int i = 0; i < list.Count; i++)
        {
            FB_RechargeGift tab = list[i];
            if (tab != null && GetStage(tab) == 2)
            {
                GameObject go = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_Tag);
                RechargeGiftTag tag = CheckAndAddComp<RechargeGiftTag>(go);
                tag.Init(tab);
            }
        }
        list = FB_RechargeGiftProvider.Instance.ListData;
        for (int i = 0; i < list.Count; i++)
        {
            FB_RechargeGift tab = list[i];
            if (tab != null && GetStage(tab) == 3)
            {
                GameObject go = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_Tag);
                RechargeGiftTag tag = CheckAndAddComp<RechargeGiftTag>(go);
                tag.Init(tab);
            }
        }
        m_Grid.Reposition();
    }

    /// <summary>
    /// Rebuilds the displayed player model with fixed arguments and starts its idle animation. It
    /// runs only when the recharge-model event fires.
    /// </summary>
    void UpdateModel()
    {
        m_FakeObj.initFakeObject(510300, GameManager.gameManager.ActiveScene.FakeObjTrans, Games.GlobeDefine.GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1,
            Games.GlobeDefine.EFakeObjActivityAvatarType.Type_UIShow, null);
        m_FakeObj.PlayLeisureAnim(true);
    }

    /// <summary>
    /// Counts down to seven days after RechargeGiftTime, treated like server time as milliseconds
    /// converted to ticks.
    /// </summary>
    public override void Update()
    {
        if (bEnd)
        {
            return;
        }
        DateTime vNow = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        // 7 * 24 * 3600 * 10000000 ticks equals seven days. The long literal keeps the product out
        // of int range.
        DateTime vEndTime = new DateTime(GameManager.gameManager.PlayerDataPool.RechargeGiftTime * 10000L + 7 * 24 * 3600 * 10000000L);
        if (vNow < vEndTime)
        {
            TimeSpan span = vEndTime - vNow;
            // The label is rebuilt only when the seconds component changes, not on every update.
            if (m_lastSecond != span.Seconds)
            {
                // Leading zero units are dropped. For example, 0 days, 2 h, 5 min, 9 s shows
                // hours, minutes and seconds only. A remaining time of under one second matches no
                // branch and leaves the text unchanged.
                if (span.Days != 0)
                {
                    m_Time.text = "[5FFFB9]" + span.Days + Utils.Day +
                                      span.Hours + Utils.Hour +
                                      span.Minutes + Utils.Minute +
                                      span.Seconds + Utils.Second;
                }
                else if (span.Hours != 0)
                {
                    m_Time.text = "[5FFFB9]" + span.Hours + Utils.Hour +
                                      span.Minutes + Utils.Minute +
                                      span.Seconds + Utils.Second;
                }
                else if (span.Minutes != 0)
                {
                    m_Time.text = "[5FFFB9]" + span.Minutes + Utils.Minute +
                                      span.Seconds + Utils.Second;
                }
                else if (span.Seconds != 0)
                {
                    m_Time.text = "[5FFFB9]" + span.Seconds + Utils.Second;
                }
                m_lastSecond = span.Seconds;
            }
        }

        else
        {
            // Once the end time is reached, bEnd is set and the red expiry text is shown for good.
            bEnd = true;
            m_Time.text = "[FF0A0AFF]" + StrDictionary.GetClientDictionaryString(2030385);
        }
    }

    /// <summary>
    /// Refreshes only the button states of the existing rows, keeping their order. Rows are not
    /// regrouped by stage, unlike Init.
    /// </summary>
    public void UpdateTag()
    {
        for (int i = 0; i < m_Grid.GetChildList().Count; i++)
        {
            RechargeGiftTag tag = CheckAndAddComp<RechargeGiftTag>(m_Grid.GetChildList()[i].gameObject);
            tag.InitStage();
        }
    }

    /// <summary>
    /// Returns 2 while the recharged gold is below the gift's threshold. Once it is met, returns 1
    /// if the gift's bit in the claim record is clear, and 3 if it is set. For example, with a
    /// threshold of 600, recharged 300 gives 2, and 600 with the bit clear gives 1.
    /// </summary>
    public int GetStage(FB_RechargeGift vTab)
    {
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDID_RechargeGoldNumber) < vTab.Glod)
        {
            return 2;
        }
        if (!BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDID_RechargeReceiveRecord), vTab.Id))
        {
            return 1;
        }
        return 3;
    }
}

/// <summary>
/// One recharge gift row, with its reward icons, gold progress and claim or recharge buttons.
/// </summary>
public class RechargeGiftTag : ComponentBase
{
    public GameObject m_ItemCtrl;
    public GameObject m_GlodNum;
    public UIGrid m_Grid;
    public UILabel m_GoldNum;
    public GameObject m_CanOpen;
    public GameObject m_NoOpen;
    public GameObject m_Opened;

    FB_RechargeGift vCurTab;
    string effectName = "WSUIeffect/WS_UI_anniutishi_02_pop";

    int m_BitNum;
    GameObject m_ItemRoot01;
    public override void Awake()
    {
        // Icon display setting for this row's items, used by every ChangeItem call in Init.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(5602);

        m_ItemRoot01 = UIManager.CreateEmptyNode(gameObject);

        var vItems = GetAttrList().m_lstGameObj;
        m_ItemCtrl = vItems[0];
        m_GlodNum = vItems[1];
        m_Grid = vItems[2].GetComponent<UIGrid>();
        m_GoldNum = vItems[3].GetComponent<UILabel>();

        m_CanOpen = vItems[4];
        m_NoOpen = vItems[5];
        m_Opened = vItems[6];
        // The claim button sends the claim request. The not-reached button leads to recharging.
        UIEventListener.Get(m_CanOpen).onClick = OnClickOpen;
        UIEventListener.Get(m_NoOpen).onClick = OnClickRecharge;
        //特效
        EffectManager.Instance.CreateEffect(effectName, m_CanOpen, 0, effectName);
        OnEnable();
    }
    /// <summary>
    /// Requires vCurTab to be set, so it must follow Init. Any stage other than 1 or 2 shows the
    /// claimed state.
    /// </summary>
    public void InitStage()
    {
        int stage = GetStage(vCurTab);
        if (stage == 1)
        {
            m_Opened.SetActive(false);
            m_CanOpen.SetActive(true);
            m_NoOpen.SetActive(false);
        }
        else if (stage == 2)
        {
            m_Opened.SetActive(false);
            m_CanOpen.SetActive(false);
            m_NoOpen.SetActive(true);
        }
        else
        {
            m_Opened.SetActive(true);
            m_CanOpen.SetActive(false);
            m_NoOpen.SetActive(false);
        }
    }
    public void Init(FB_RechargeGift vTab)
    {
        vCurTab = vTab;
        InitStage();
        Games.Item.CItem item = new Games.Item.CItem();
        NGUITools.HideChildren(m_Grid, m_ItemRoot01, 0);
        // The job-specific item is picked by the player's MenPai divided by 10, minus one. For
        // example, MenPai 20 reads index 1. It is shown only when the entry is a positive id.
        if (vTab.GetItemByJobList((GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10) - 1) > 0)
        {
            item.ItemId = vTab.GetItemByJobList((GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10) - 1);            
            GameObject itemObj = NGUITools.GetChild(m_Grid.gameObject, m_ItemRoot01, m_ItemCtrl);
            UIItemCtrl ctrl = CheckAndAddComp<UIItemCtrl>(itemObj);
            ctrl.gameObject.SetActive(true);
            ctrl.ChangeItem(item, m_BitNum);
            ctrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        }
        // Fixed rewards follow the job item in the grid, and negative ids are skipped as empty
        // slots.
        for (int i = 0; i < vTab.RewardItemIdListLength; i++)
        {
            Games.Item.CItem temp = new Games.Item.CItem();
            temp.ItemId = vTab.GetRewardItemIdList(i);
            temp.ItemCount = vTab.GetRewardItemNumList(i);
            if (temp.ItemId < 0)
            {
                continue;
            }
            GameObject itemObj = NGUITools.GetChild(m_Grid.gameObject, m_ItemRoot01, m_ItemCtrl);
            UIItemCtrl ctrl = CheckAndAddComp<UIItemCtrl>(itemObj);
            ctrl.gameObject.SetActive(true);
            ctrl.ChangeItem(temp, m_BitNum);
            ctrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        }
        m_Grid.Reposition();
        int current = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDID_RechargeGoldNumber);
        // Below the threshold, progress shows the actual amount, for example "350/600". At or
        // above it, the text is capped, so 900 recharged still reads "600/600".
        if (current < vTab.Glod)
        {
            m_GoldNum.text = "[9c383a]" + current + "/" + vTab.Glod;
        }
        else
        {
            m_GoldNum.text = "[249a4d]" + vTab.Glod + "/" + vTab.Glod;
        }
    }

    /// <summary>
    /// Same stage rule as RechargeGiftPanel.GetStage: 2 not reached, 1 claimable, 3 claimed.
    /// </summary>
    public int GetStage(FB_RechargeGift vTab)
    {
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDID_RechargeGoldNumber) < vTab.Glod)
        {
            return 2;
        }
        if (!BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDID_RechargeReceiveRecord), vTab.Id))
        {
            return 1;
        }
        return 3;
    }

    /// <summary>
    /// When UI 309 is not open, it is shown and UI 1 is added to the cache from the show callback.
    /// When it is already open, an event is fired instead.
    /// </summary>
    public void OnClickRecharge(GameObject vObj)
    {
        if (UIManager.GetUIByUIInfo(309) == null)
        {
            UIManager.ShowUI(309, (bool bSync, object[] vParam) =>
            {
                UIManager.AddCacheUIInfo(1);
            });
        }
        else
        {
            CEventManager.Instance.FireEvent<GameObject>(EEventType.Event_OpenRechargeUI, null);
        }
    }

    /// <summary>
    /// Sends the gift's table id. The server's reply is expected to trigger the update events that
    /// refresh the panel.
    /// </summary>
    public void OnClickOpen(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        CG_RechargeGift_Ask msg = new CG_RechargeGift_Ask();
        msg.RechargeGiftId = vCurTab.Id;
        Shark.NetworkSystem.Instance.SendMessage(msg);
    }
}

/// <summary>
/// Lists the currency products the player can buy, shows both currency balances and starts a
/// payment when a product is clicked.
/// </summary>
public class RechargePanel : ComponentBase
{
    public UILabel m_yuanBaoLabel;
    public UILabel m_bindYuanBaoLabel;

    public UIGrid m_grid;//  grid控件
    /// <summary>
    /// Product components in the order they are shown. Tweening and first-buy updates go through
    /// this list.
    /// </summary>
    private List<ProductItem> m_lstLineOne;//当前页元宝购买item
    /// <summary>
    /// The product currently marked as selected. Only one item is selected at a time.
    /// </summary>
    private ProductItem m_currentSelectItem;
    const int BUY_DAILY_PRODUCT_DELAY = 180;
    //产品类型
    private GameObject m_rmbPrefabGo;
    //icon渲染区	
    private GameObject m_effectRoot;
    //装饰热点
    private GameObject m_SpriteInfo;
    private UIScrollView m_ScrollView;
    private GameObject m_BottomDes;
    /// <summary>
    /// Effects created under this group name are removed together in OnDestroy.
    /// </summary>
    private static string EFFECT_GROUP_NAME = "RechargePanelEffect";

    static PlayerData PlayerData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool;
        }
    }

    /// <summary>
    /// The list is created before Init so Init and the event handlers always find it. Events stay
    /// registered until OnDestroy.
    /// </summary>
    public override void Awake()
    {
        m_lstLineOne = new List<ProductItem>();
        SetAttributes();
        Init();
        HandelOnEnable();
    }

    /// <summary>
    /// Registers the balance and first-recharge handlers and draws both balances at once.
    /// </summary>
    public void HandelOnEnable()
    {
        //注册事件
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateYuanBao, SetYuanBao);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateBindYuanBao, SetBindYuanBao);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateRechargeFirstBuyFlag, UpdateFirstBuyFlag);
        CEventManager.Instance.RegisterEvent(EEventType.Event_FirstRechargeData, Init);

        SetYuanBao();       //元宝
        SetBindYuanBao();
    }

    public override void OnDestroy()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateYuanBao, SetYuanBao);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateBindYuanBao, SetBindYuanBao);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateRechargeFirstBuyFlag, UpdateFirstBuyFlag);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_FirstRechargeData, Init);

        EffectManager.Instance.RemoveByGroupName(EFFECT_GROUP_NAME);
    }

    private void SetAttributes()
    {
        AttributeList AttrList = GetAttrList();
        #region
        //Label
        m_yuanBaoLabel = AttrList.m_lstLabel[0];
        m_bindYuanBaoLabel = AttrList.m_lstLabel[1];

        //Grid
        m_grid = AttrList.m_lstGameObj[0].GetComponent<UIGrid>();
        
        //Prefab
        m_rmbPrefabGo = AttrList.m_lstGameObj[1];
        //Root	
        m_effectRoot = AttrList.m_lstGameObj[2];
        m_SpriteInfo = AttrList.m_lstGameObj[3];
        m_ScrollView = AttrList.m_lstGameObj[4].GetComponent<UIScrollView>();
        #endregion
    }

    /// <summary>
    /// Rebuilds the product grid whenever first-recharge data arrives, reusing existing children
    /// before adding copies of the prefab.
    /// </summary>
    public void Init()
    {
        if (m_lstLineOne == null)
        {
            m_lstLineOne = new List<ProductItem>();
        }
        m_lstLineOne.Clear();

		List<FB_RMB> items = FB_RMBProvider.Instance.ListData;

        GameObject temp;
        ProductItem item;
        FB_RMB playerData;
        int nShowProductItemNum = 0;
        for (int i = 0; i < items.Count; i++)
        {
			// A product is listed only if it has no shop id, grants currency and has a platform
			// product id other than empty or "Nil".
			if (items[i].ShopId == 0 && items[i].YuanBao > 0 && !string.IsNullOrEmpty(items[i].PlatformProductId) && !items[i].PlatformProductId.Equals("Nil"))
            {
                // A limit of -1 means no requirement. Otherwise the player's level, and below that
                // the VIP level, must reach the limit.
                if (items[i].ShowLevelLimit == -1 || items[i].ShowLevelLimit <= GameManager.gameManager.PlayerDataPool.AttrData.Level)
                {
                    if (items[i].ShowVipLimit == -1 || items[i].ShowVipLimit <= GameManager.gameManager.PlayerDataPool.VipLvl)
                    {
                        if (nShowProductItemNum + 1 > m_grid.transform.childCount)
                        {
                            temp = NGUITools.AddChild(m_grid.gameObject, m_rmbPrefabGo);
                        }
                        else
                        {
                            temp = m_grid.transform.GetChild(nShowProductItemNum).gameObject;
                        }
                        // Children are renamed 1, 2, 3… in display order.
                        temp.name = (nShowProductItemNum + 1).ToString();
                        temp.SetActive(true);
                        // Alpha starts at 0 so each item stays invisible until StartTween fades it
                        // in.
                        temp.GetComponent<UIWidget>().alpha = 0;
                        playerData = items[i];
                        UIEventListener.Get(temp).onClick = ProductItemOnClickSound;
                        item = CheckAndAddComp<ProductItem>(temp);
                        item.m_rmbData = playerData;
                        item.OnInitData(playerData, nShowProductItemNum);
                        m_lstLineOne.Add(item);

                        nShowProductItemNum++;
                    }
                }
            }
        }
        
        // Children beyond the shown count are hidden instead of destroyed, so later rebuilds can
        // reuse them.
        for (int i= nShowProductItemNum; i<m_grid.transform.childCount; i++)
        {
            m_grid.transform.GetChild(i).gameObject.SetActive(false);
        }
        m_grid.Reposition();
        CreateSpriteList(nShowProductItemNum);

        //播放TWEEN动画
        StartTween();
    }

    /// <summary>
    /// Adds one decoration for every four products beyond the first eight, rounding up. For
    /// example, 13 products gives 5 extra, which makes 2 decorations at y = -410 and y = -663.
    /// </summary>
    void CreateSpriteList(int childCount)
    {
        int num = childCount - 8;
        if (num > 0)
        {
            int iconNum = num / 4;
            if (num % 4 > 0)
            {
                iconNum += 1;
            }
            if (iconNum <= 0)
            {
                return;
            }
            for (int i = 0; i < iconNum; i++)
            {
				GameObject tempReward = NGUITools.AddChild(m_ScrollView.gameObject, m_SpriteInfo);
				tempReward.SetActive(true);
				tempReward.transform.localPosition = new Vector3(5, -253 * (i + 1) - 157, 0);
            }
        }
    }

    /// <summary>
    /// Reads one mission data value for the given id from the mission manager.
    /// </summary>
    static int GetMissionMD(EMissionDataId eMissionDataId)
    {
        return GameManager.gameManager.MissionManager.Missions.GetMissionDataById(eMissionDataId);
    }

    /// <summary>
    /// 道具选择
    /// </summary>
    private void ProductItemOnClick(GameObject vGo)
    {
        // Clicking a product selects it and immediately starts its purchase. There is no separate
        // confirm step.
        ProductItem vProductItem = CheckAndAddComp<ProductItem>(vGo);
        if (vProductItem == null)
        {
            LogModule.ErrorLog("vProductItem Is Null.");
            return;
        }

        // The previous selection is cleared first so only one item shows as selected.
        if (m_currentSelectItem != null && m_currentSelectItem != vProductItem)
        {
            m_currentSelectItem.SetSelect(false);
        }
        this.m_currentSelectItem = vProductItem;
        this.m_currentSelectItem.SetSelect(true);
        BuyProduct(m_currentSelectItem);
    }

    private void ProductItemOnClickSound(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        ProductItemOnClick(go);
    }

    /// <summary>
    /// Does nothing when no product has been selected.
    /// </summary>
    private void BuyProductOnClick()
    {
        if (m_currentSelectItem == null)
        {
            return;
        }
        if (EnvUtils.IsUNITY_IOS())
        {
            string channelId = ChanConnector.GetChannelId();
        }
        BuyProduct(m_currentSelectItem);
    }

    private void BuyProduct(ProductItem vProductItem)
    {
        PlayerData player = GameManager.gameManager.PlayerDataPool;
        LoginData login = GameManager.gameManager.LoginInfo;
		FB_RMB product = vProductItem.m_rmbData;
        // A shop product uses pay type 1. Otherwise the type is Price * 10 / 100 in integer math,
        // so price 60 gives 6 and price 6 gives 0. Items listed by Init always have shop id 0.
        int nPayType = (product.ShopId > 0) ? 1 : product.Price * 10 / 100;
        Utils.Pay(product.Name,	product.ID,	1, product.Price, product.Name, player.Money.GetMoney_YuanBao(), Singleton<ObjManager>.Instance.MainPlayer.GUID.ToString(),
            player.MainPlayerBaseAttr.Level, player.MainPlayerBaseAttr.RoleName, login.AccData.m_nServerId.ToString(), login.AccData.m_strServerName, player.VipLvl.ToString(), product.PlatformProductId, product.ShopId, nPayType.ToString());
    }

    /// <summary>
    /// Resets the item to transparent and plays its alpha tween forward, so it fades in.
    /// </summary>
    private void SetTweenInfo(ProductItem vProductItem)
    {
        vProductItem.gameObject.GetComponent<UIWidget>().alpha = 0;

        int iNum = vProductItem.Index % 4;
        vProductItem.m_tweenAlpha.enabled = true;
        vProductItem.m_tweenAlpha.PlayForward();
    }

    private void StartTween()
    {
        for (int i = 0; i < m_lstLineOne.Count; i++)
        {
            SetTweenInfo(m_lstLineOne[i]);
        }
    }

    /// <summary>
    /// Both balance labels are redrawn from the player's money data whenever the matching update
    /// event fires.
    /// </summary>
    private void SetYuanBao()
    {
        int yuanBao = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();
        m_yuanBaoLabel.text = Utils.GetHpString(yuanBao);
    }

    private void SetBindYuanBao()
    {
        PlayerData m_playerData = GameManager.gameManager.PlayerDataPool;
        int yuanBao = m_playerData.Money.GetMoney_BindYuanBao();
        m_bindYuanBaoLabel.text = Utils.GetHpString(yuanBao);
    }

    /// <summary>
    /// 设定推荐栏
    /// </summary>
    private void UpdateFirstBuyFlag(int nProductId)
    {
        if (m_lstLineOne == null || m_lstLineOne.Count == 0)
        {
            return;
        }
        for (int i = 0; i < m_lstLineOne.Count; i++)
        {
            if (m_lstLineOne[i].m_rmbData.ID == nProductId)
            {
                m_lstLineOne[i].m_dailyPresentContainer.SetActive(false);
            }
        }
    }
}
