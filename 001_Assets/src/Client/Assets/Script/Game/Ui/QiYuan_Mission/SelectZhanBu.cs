/*
 * Runs the divination selection panel over the player's XingYunData. Awake binds the widgets,
 * fills them through InitAttr and registers two events: Event_XingYunExtraData re-runs InitAttr,
 * and Event_UpdateQiYuanRedPoint refreshes the accept red point. The reselect button first checks
 * bound currency and may ask for confirmation, then sends an extract request. The accept button
 * may also confirm, then sends an accept request. The exit button only closes the panel. Every
 * path that sends a request also closes the UI.
 */
using UnityEngine;
using Module.Log;
using Shark;

public class SelectZhanBu : ComponentBase {


    /// <summary>
    /// Reads the pool on each access, so every method sees the current data object.
    /// </summary>
    XingYunData mXingYunData => GameManager.gameManager.PlayerDataPool.XingyunData;

    GameObject m_ReRedPoint = null;//重算红点
    GameObject m_AcceptRedPoint = null;//接取红点
    GameObject m_BlessItem = null;//预览道具
    GameObject m_Cost = null;//消耗物品

    UILabel m_PingFen = null; //评分
    UILabel m_Info = null; //信息
    UILabel m_EventInfo = null; //事件
    UILabel m_CostNum = null; //消耗数值
    UILabel m_ItemName = null; //赠送道具名称
    UILabel m_SliderTipsLabel = null; //按钮下方文字

    UISprite m_LevelSprite = null; //评级

    UISprite m_CostSprite = null; //消耗金钱类型

    UIButton m_ReSelectBtn = null;
    UIButton m_AcceptBtn = null;
    UIButton m_ExitBtn = null;

    /// <summary>
    /// NGUI colour tag put before the rating text in the reselect prompt.
    /// </summary>
    const string Gold = "[ECD77B]";

    public override void Awake()
    {
        // Widgets must be bound before InitAttr writes to them, and OnEnable is called directly
        // here to register the listeners.
        Inspector();
        InitAttr();
        OnEnable();
    }

    void Inspector()
    {
        AttributeList mItemList = this.GetAttrList();
        m_ReRedPoint = mItemList.m_lstGameObj[0];
        m_AcceptRedPoint = mItemList.m_lstGameObj[1];
        m_BlessItem = mItemList.m_lstGameObj[2];
        m_Cost = mItemList.m_lstGameObj[3];

        // The bless item and cost objects need children named "Label" and "Cost" respectively.
        m_ItemName = m_BlessItem.transform.Find("Label").GetComponent<UILabel>();
        m_CostSprite = m_Cost.transform.Find("Cost").GetComponent<UISprite>();

        m_PingFen = mItemList.m_lstLabel[0];
        m_Info = mItemList.m_lstLabel[1];
        m_EventInfo = mItemList.m_lstLabel[2];
        m_CostNum = mItemList.m_lstLabel[3];
        m_SliderTipsLabel = mItemList.m_lstLabel[4];

        m_LevelSprite = mItemList.m_lstSprite[0];

        m_ReSelectBtn = mItemList.m_lstUIButton[0];
        m_AcceptBtn = mItemList.m_lstUIButton[1];
        m_ExitBtn = mItemList.m_lstUIButton[2];


        m_ReSelectBtn.onClick.Add(new EventDelegate(OnReSelectBtn));
        m_AcceptBtn.onClick.Add(new EventDelegate(OnAcceptBtn));
        m_ExitBtn.onClick.Add(new EventDelegate(OnExitBtn));
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateQiYuanRedPoint, UpdateRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_XingYunExtraData, InitAttr);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateQiYuanRedPoint, UpdateRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_XingYunExtraData, InitAttr);
    }

    public override void OnDestroy()
    {
        // Destroying the panel unregisters both event listeners through OnDisable.
        OnDisable();
    }

    void InitAttr()
    {
        // Keyed by CurGuildId; if it has no config, nothing is refreshed, including the red point.
        var mData = FB_XingYunGuideEventProvider.Instance.GetDataById(mXingYunData.CurGuildId);
        if (mData == null)
            return;

        UIManager.SetLabel(m_PingFen, mXingYunData.ExtraEventData.ExtraFortuneValue.ToString());
        UIManager.SetLabel(m_Info, StrDictionary.GetClientDictionaryString(mData.EventDescId));
        UIManager.SetLabel(m_ItemName, mData.ExtraDropItemName);
        var tempStr = "";
        // Levels 1 to 5 each pick a title sprite; any other level sets the sprite name to the
        // empty initial value.
        switch (mData.EvaLevel)
        {
            case 1:
                tempStr = "scroll_title_yuanji";
                break;
            case 2:
                tempStr = "scroll_title_shangji";
                break;
            case 3:
                tempStr = "scroll_title_daji";
                break;
            case 4:
                tempStr = "scroll_title_zhongji";
                break;
            case 5:
                tempStr = "scroll_title_xiaoji";
                break;
        }
        m_LevelSprite.spriteName = tempStr;
        
        var mBlessData = FB_XingYunBlessingProvider.Instance.GetDataById(mXingYunData.XingYunBlessEventId);
        // A missing blessing config returns here, which skips the tip label, the cost display and
        // the red point refresh.
        if (mBlessData == null)
            return;
        // Blessing type 2 shows the reward item's name; every other type shows the buff
        // description.
        if (mBlessData.BlessType == 2)
        {
            var tempData = FB_CommonItemProvider.Instance.GetDataById(mBlessData.RewardID);
            if (tempData != null)
                m_EventInfo.text = tempData.Name;
        }
        else
        {
            UIManager.SetLabel(m_EventInfo, StrDictionary.GetClientDictionaryString(mBlessData.BufDescId));
        }

        UIManager.SetLabel(m_SliderTipsLabel, StrDictionary.GetClientDictionaryString(30020044) + mXingYunData.CurExp);
        
        var extractData = mXingYunData.GetExtractBaseData();
        if (extractData != null)
        {
            // The count starts at -1. If ExtraCostTimes is -1, the cost is a fixed 20 with the
            // gold_new_003 icon. If the next extraction (ExtraCount + 1) equals ExtraCostTimes,
            // the cost is CostMoneyCount with gold_new_001; for example, ExtraCount 2 with
            // ExtraCostTimes 3. Otherwise the icon is left as it was and the label shows 0.
            var tempCount = -1;
            if (extractData.ExtraCostTimes == -1)
            {
                m_CostSprite.spriteName = "gold_new_003";
                tempCount = 20;
            }
            else if (mXingYunData.ExtraCount + 1 == extractData.ExtraCostTimes)
            {
                m_CostSprite.spriteName = "gold_new_001";
                tempCount = extractData.CostMoneyCount;
            }

            if (tempCount < 0)
                tempCount = 0;
            UIManager.SetLabel(m_CostNum, tempCount.ToString());
        }
        UpdateRedPoint();
    }

    void UpdateRedPoint()
    {
        m_AcceptRedPoint.SetActive(mXingYunData.HasEvent());
    }

    void OnReSelectBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SOUNDEFFECT.PUBLIC_SFX_216);
        // Without enough bound currency, no extraction is attempted; a level-2 password request of
        // type XingYun is sent instead.
        if (mXingYunData.HasEnoughBangYuan())
        {
            // Uses the current extra event's id, not CurGuildId; if it has no config, the click
            // does nothing further.
            var mData = FB_XingYunGuideEventProvider.Instance.GetDataById(mXingYunData.ExtraEventData.ExtraEventId);
            if (mData != null)
            {
                // Levels 1 and 2 need confirmation. The rating text comes from id EvaLevel +
                // 30020023 (level 1 gives 30020024), is coloured, and goes into tip 30020021;
                // confirming leads to SendXingYunExtractMessage through ShowMessageBox.
                if (mData.EvaLevel <= 2)
                {
                    var temp = Gold + StrDictionary.GetClientDictionaryString(mData.EvaLevel + 30020023);
                    var tipStr= StrDictionary.GetClientDictionaryString(30020021, temp);
                    var leftStr= StrDictionary.GetClientDictionaryString(1672014);
                    MessageBoxLogic.OpenOptionOkCancelBox(tipStr, leftStr, ShowMessageBox);
                    return;
                }
                else
                {
                    SendXingYunExtractMessage();
                }
            }
        }
        else
        {
            var args = new CG_Level2PwdShow();
            args.type = (int)GameCmd.EntryLevel2Type.XingYun;
            NetworkSystem.Instance.SendMessage(args);
        }
    }

    void ShowMessageBox(object opt)
    {
        SendXingYunExtractMessage();
    }

    void SendXingYunExtractMessage()
    {
        // A second money check: on failure, tip 3103 is shown and no request is sent.
        if (!mXingYunData.HasEnoughMoney())
        {
            MessageTipManager.ShowTips(3103);
            return;
        }

        var args = new CG_XingYunExtra_Ask();
        // The event to replace is the first entry of ExtraListData, or 0 when the list is null or
        // empty.
        if (mXingYunData.ExtraListData == null || mXingYunData.ExtraListData.Count <= 0)
        {
            args.RepleaceGuideEventId = 0;
        }
        else
        {
            args.RepleaceGuideEventId = mXingYunData.ExtraListData[0].ExtraEventId;
        }
        NetworkSystem.Instance.SendMessage(args);
        // Both flags are set as soon as the request is sent, without waiting for a reply, and then
        // the panel closes.
        mXingYunData.IsPlaying = true;
        mXingYunData.HasZhanbu = true;
        UIManager.CloseUI((int)EUIType.UI_QiYuan_ZhanBu);
    }

    void OnAcceptBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SOUNDEFFECT.PUBLIC_SFX_216);

        var mData = FB_XingYunGuideEventProvider.Instance.GetDataById(mXingYunData.ExtraEventData.ExtraEventId);
        if (mData != null)
        {
            // Only level 5 asks for confirmation; other levels accept at once, and a missing
            // config does nothing.
            if (mData.EvaLevel == 5)
            {
                var tipsStr = StrDictionary.GetClientDictionaryString(30020022);
                var leftStr = StrDictionary.GetClientDictionaryString(1672014);
                MessageBoxLogic.OpenOptionOkCancelBox(tipsStr, leftStr, OnClick);
            }
            else
            {
                ClickOk();
            }
        }
    }

    void OnClick(object opt)
    {
        ClickOk();
    }

    void ClickOk()
    {
        var args = new CG_XingYunAcceptGuideEvent_Ask();
        // Accepts the current extra event by its id, then closes the panel.
        args.GuideEventId = mXingYunData.ExtraEventData.ExtraEventId;
        NetworkSystem.Instance.SendMessage(args);
        UIManager.CloseUI((int)EUIType.UI_QiYuan_ZhanBu);
    }

    void OnExitBtn()
    {
        // Exit uses a different sound from the other two buttons.
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SOUNDEFFECT.PUBLIC_SFX_215);
        UIManager.CloseUI((int)EUIType.UI_QiYuan_ZhanBu);
    }
}
