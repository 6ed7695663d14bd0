/*
 * Drives the fireworks gift-box panel: the countdown to the end of the firework window, the
 * firework item, the reward preview and the count until a guaranteed reward. Awake wires the
 * widgets, fills the gift once through InitGift, registers for Event_SetBuyFireWorks and creates
 * an update timer. Update re-renders the countdown. InitGift and IsOpenActivityFireWorks read the
 * window and award settings from ServerConfig. Incoming Event_SetBuyFireWorks events become
 * purchase requests through LingQuOnClick, which is unregistered in OnDestroy.
 */
using System;
using Games.Item;
using Shark;
using UnityEngine;
using UnityEngine.UI;

[UIElement(342, "Prefab_Lua/Activity/Fescarnical/Prefab/Prefab_FireWorksGiftBox", -1, true, new Type[]
{
    typeof(DragPanel)
})]
public class FireWorksLogic : ComponentBase
{
    // Registration happens once, from Awake; OnDestroy removes the same handler.
    public void HandlerOnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SetBuyFireWorks, new Action<int>(this.LingQuOnClick));
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SetBuyFireWorks, new Action<int>(this.LingQuOnClick));
    }

    public override void Update()
    {
        this.CountDown();
    }

    private void InitInspector()
    {
        // Widgets come from fixed AttributeList indexes: game objects 0 to 2, labels 0 and 1, and
        // button 0.
        AttributeList attrList = base.transform.GetComponent<AttributeList>();
        var lstGameObj = attrList.m_lstGameObj;
        this.m_RewardGrid = lstGameObj[0].GetComponent<UIGrid>();
        this.m_RewardObj = lstGameObj[1];
        this.m_FireWorks = base.CheckAndAddComp<UIItemCtrl>(lstGameObj[2], true, null);
        var lstSprite = attrList.m_lstSprite;
        var lstLabel = attrList.m_lstLabel;
        this.m_TimeLable = lstLabel[0];
        this.m_LeftCountLabel = lstLabel[1];
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.BuyBtnOnClick)));
    }

    // Runs every Update. nTime1 caches the seconds component, so the label is rebuilt only when
    // that second changes; its initial -1 forces the first write.
    public void CountDown()
    {
        DateTime activityFireWorksEnd = GameManager.gameManager.ServerCfg.ActivityFireWorksEnd;
        long curServerTime = ServerTimeHelper.CurServerTime;
        DateTime dateTime = new DateTime(curServerTime * 10000L);
        if (dateTime < activityFireWorksEnd)
        {
            TimeSpan timeSpan = activityFireWorksEnd - dateTime;
            if (this.nTime1 != timeSpan.Seconds)
            {
                this.nTime1 = timeSpan.Seconds;
                System.Text.StringBuilder stringBuilder = MyStrBuilder.Get();
                // Shows at most two units. For example, 1 day 3 h 20 min becomes 1 Day 3 Hour, 2 h
                // 5 min becomes 2 Hour 5 Minute, and 45 min becomes 45 Minute. Seconds are never
                // printed.
                if (timeSpan.Days != 0)
                {
                    stringBuilder.Append(timeSpan.Days);
                    stringBuilder.Append(Utils.Day);
                    stringBuilder.Append(timeSpan.Hours);
                    stringBuilder.Append(Utils.Hour);
                }
                else if (timeSpan.Hours != 0)
                {
                    stringBuilder.Append(timeSpan.Hours);
                    stringBuilder.Append(Utils.Hour);
                    stringBuilder.Append(timeSpan.Minutes);
                    stringBuilder.Append(Utils.Minute);
                }
                else
                {
                    stringBuilder.Append(timeSpan.Minutes);
                    stringBuilder.Append(Utils.Minute);
                }
                string timeText = stringBuilder.ToString();
                // The builder comes from the MyStrBuilder pool and is returned once its text has
                // been copied out.
                MyStrBuilder.Recycle(stringBuilder);
                this.m_TimeLable.text = timeText;
                return;
            }
        }
        else
        {
            // At or after ActivityFireWorksEnd, the label shows dictionary string 1671001 on every
            // call.
            this.m_TimeLable.text = StrDictionary.GetClientDictionaryString(1671001, Array.Empty<object>());
        }
    }

    public bool IsOpenActivityFireWorks()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        long curServerTime = ServerTimeHelper.CurServerTime;
        DateTime now = new DateTime(curServerTime * 10000L);
        // Same half-open window as FescarnicalItem.OpenFireWork: start inclusive, end exclusive.
        return now >= serverCfg.ActivityFireWorksStart && now < serverCfg.ActivityFireWorksEnd;
    }

    public override void Awake()
    {
        this.InitInspector();
        this.InitGift();
        this.HandlerOnEnable();
        base.CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    // Nothing is shown unless FB_SYHXianYuShengHuiBase entry 2 exists and the firework window is
    // open at Awake time.
    public void InitGift()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        if (FB_SYHXianYuShengHuiBaseProvider.Instance.GetDataById(2) == null)
        {
            return;
        }
        if (!this.IsOpenActivityFireWorks())
        {
            return;
        }
        int activityFireWorksWorldLvl = serverCfg.ActivityFireWorksWorldLvl;
        int activityFireWorksAwardIndex = serverCfg.ActivityFireWorksAwardIndex;
        var awardList = this.GetAwardList();
        FB_SYHXianYuShengHuiAward fb_SYHXianYuShengHuiAward = null;
        int awardIndex = 0;
        // Among rows with ParmSec equal to the configured award index and XianYuId 2, this keeps
        // the last one whose LevelLimit does not exceed the world level, and it stops at the first
        // matching row above it. This relies on table order by ascending LevelLimit. For limits
        // 100, 200 and 300 at world level 250, the 200 row is chosen. If the first matching row is
        // already above the level, nothing is chosen and the method returns.
        while (awardIndex < awardList.Count)
        {
            if (awardList[awardIndex].ParmSec == activityFireWorksAwardIndex && awardList[awardIndex].XianYuId == 2)
            {
                if (activityFireWorksWorldLvl < awardList[awardIndex].LevelLimit)
                {
                    break;
                }
                fb_SYHXianYuShengHuiAward = awardList[awardIndex];
            }
            awardIndex++;
        }
        if (fb_SYHXianYuShengHuiAward == null)
        {
            return;
        }
        FB_SYHBonusByStage stageBonus = FB_SYHBonusByStageProvider.Instance.GetDataById(fb_SYHXianYuShengHuiAward.AwardIdex);
        if (stageBonus == null)
        {
            return;
        }
        // The first item of the stage bonus becomes the displayed firework item; a negative id
        // stops here, before any reward preview is built.
        this.FireWorkItemId = stageBonus.GetItemIDList(0);
        if (this.FireWorkItemId < 0)
        {
            return;
        }
        CItem citem = new CItem();
        citem.ItemShowGetPath = false;
        citem.ItemId = this.FireWorkItemId;
        this.m_FireWorks.ChangeItem(citem);
        this.m_FireWorks.SetBtnOnClickNoneBtnAndNoneGetPath();
        // Only positive ids get a preview cell, cloned from the m_RewardObj template under the
        // grid.
        for (int i = 0; i < fb_SYHXianYuShengHuiAward.ShowItemListLength; i++)
        {
            if (fb_SYHXianYuShengHuiAward.GetShowItemList(i) > 0)
            {
                GameObject rewardGo = NGUITools.AddChild(this.m_RewardGrid.gameObject, this.m_RewardObj, false);
                UIItemCtrl uiitemCtrl = base.CheckAndAddComp<UIItemCtrl>(rewardGo, true, null);
                CItem citem2 = new CItem();
                citem2.ItemShowGetPath = false;
                citem2.ItemId = fb_SYHXianYuShengHuiAward.GetShowItemList(i);
                FB_EquipAttr equipAttr = FB_EquipAttrProvider.Instance.GetDataById(fb_SYHXianYuShengHuiAward.GetShowItemList(i));
                // The star count is copied only when FB_EquipAttr has a row for the item and the
                // new CItem's StartCount is not -1.
                if (equipAttr != null && citem2.StartCount != -1)
                {
                    citem2.StartCount = equipAttr.StarCount;
                }
                uiitemCtrl.ChangeItem(citem2);
                uiitemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
        }
        this.m_RewardGrid.Reposition();
        int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_GIFTBAG_QUEST_FIRE);
        // Counts the draws left to the next multiple of 125, giving 1 to 125. For 0 the result is
        // 125, for 130 it is 250 − 130 = 120, and exactly 250 gives 125 again.
        int leftCount = (missionDataById / 125 + 1) * 125 - missionDataById;
        this.m_LeftCountLabel.text = string.Format("{0}次後必得盛會秘寶", leftCount);
    }

    public void SetBtnState()
    {
    }

    // Handler for Event_SetBuyFireWorks; the event's int is sent as BuyNum in a request for
    // activity 2.
    public void LingQuOnClick(int Num)
    {
        CG_TimeLimitActivity_Ask cg_TimeLimitActivity_Ask = new CG_TimeLimitActivity_Ask();
        cg_TimeLimitActivity_Ask.TimeLimitActivityId = 2;
        cg_TimeLimitActivity_Ask.BuyNum = Num;
        NetworkSystem.Instance.SendMessage(cg_TimeLimitActivity_Ask);
    }

    public void BuyBtnOnClick()
    {
        // Opens UI 342, the same id this class is registered under.
        UIManager.ShowUI(342, null, Array.Empty<object>());
    }

    // Copies the provider's rows into a new list in table order, which InitGift's level scan
    // depends on.
    private System.Collections.Generic.List<FB_SYHXianYuShengHuiAward> GetAwardList()
    {
        System.Collections.Generic.List<FB_SYHXianYuShengHuiAward> awardList = new System.Collections.Generic.List<FB_SYHXianYuShengHuiAward>();
        System.Collections.Generic.List<FB_SYHXianYuShengHuiAward> listData = FB_SYHXianYuShengHuiAwardProvider.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            FB_SYHXianYuShengHuiAward award = listData[i];
            awardList.Add(award);
        }
        return awardList;
    }

    private UIGrid m_RewardGrid;

    private GameObject m_RewardObj;

    private UIItemCtrl m_FireWorks;

    private UILabel m_TimeLable;

    private UILabel m_LeftCountLabel;

    private int FireWorkItemId;

    // Starts at -1 so the first CountDown always writes the label.
    private int nTime1 = -1;
}
