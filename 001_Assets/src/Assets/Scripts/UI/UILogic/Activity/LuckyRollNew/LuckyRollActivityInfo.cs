/*
 * Shows one lucky-roll daily mission row. OnInitData takes the config row, shows the reward item,
 * then refreshes the progress text and buttons. Event_ActivityAllPeopleUpdate triggers the same
 * refresh while the row is registered. The reward button asks the server to pay out, and the go-to
 * button opens the UI the mission points to. The row relies on LuckyRollNewData for live progress
 * and stage.
 */
using Games.Item;
using Shark;
using System.Collections.Generic;
using UnityEngine;

[UIElement(651, "Prefab_Lua/Activity/LuckyRollNew/Prefab/Prefab_RandomNegotiable", -1, false)]
internal class LuckyRollActivityInfo : ComponentBase
{
    private UIItemCtrl m_ItemCtrl;

    private GameObject m_GetBtn;

    private GameObject m_GoToBtn;

    private GameObject m_AlreadySpr;

    private UILabel m_Label;

    private UILabel m_CountLabel;

    private int m_BitNum;

    private FB_LuckyRollDailyMissions m_Config;

    /// <summary>
    /// Looked up from PlayerDataPool on each access, so every refresh reads current values.
    /// </summary>
    private LuckyRollNewData LuckyRollNewData => GameManager.gameManager.PlayerDataPool.LuckyRollNewData;

    /// <summary>
    /// Widgets come from fixed AttributeList indexes: game objects 0 and 1, labels 0 and 1, and
    /// buttons 0 and 1. OnEnable is called at the end to register for updates.
    /// </summary>
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(7601);
        AttributeList attrList = GetAttrList();
        List<GameObject> lstGameObj = attrList.m_lstGameObj;
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(lstGameObj[0], true, null);
        m_AlreadySpr = lstGameObj[1];
        List<UILabel> lstLabel = attrList.m_lstLabel;
        m_Label = lstLabel[0];
        m_CountLabel = lstLabel[1];
        List<UIButton> lstUIButton = attrList.m_lstUIButton;
        m_GetBtn = lstUIButton[0].gameObject;
        m_GoToBtn = lstUIButton[1].gameObject;
        lstUIButton[0].onClick.Add(new EventDelegate(OnGetAwardBtnClick));
        lstUIButton[1].onClick.Add(new EventDelegate(OnGoToBtnClick));
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_ActivityAllPeopleUpdate, UpdateDataByMessage);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ActivityAllPeopleUpdate, UpdateDataByMessage);
    }

    /// <summary>
    /// Unregisters through OnDisable, so the event manager keeps no handler for a destroyed row.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
    }

    public void OnInitData(FB_LuckyRollDailyMissions vTab)
    {
        // A null row is ignored and the previous config stays in place.
        if (vTab == null)
        {
            return;
        }
        m_Config = vTab;
        m_CountLabel.text = "x" + vTab.RewardCount;
        CItem cItem = new CItem();
        cItem.ItemId = vTab.RewardItem;
        cItem.ItemCount = vTab.RewardCount;
        m_ItemCtrl.ChangeItem(cItem, m_BitNum);
        m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        UpdateMissionCount();
        UpdateButtonState();
    }

    private void UpdateMissionCount()
    {
        if (m_Config == null)
        {
            return;
        }
        // Colours use NGUI's [RRGGBB] … [-] tags. The second colour replaces the first when
        // progress is below TypeParam.
        string color = "[5FFFB9]";
        int logicType = m_Config.LogicType;
        // LogicType 23 shows daily activity vitality, 24 shows daily consumption, and any other
        // type shows the StrId text with no value.
        if (logicType != 23)
        {
            if (logicType == 24)
            {
                int dailyConsume = LuckyRollNewData.GetDailyConsume();
                if (dailyConsume < m_Config.TypeParam)
                {
                    color = "[FF5D6B]";
                }
                m_Label.text = StrDictionary.GetClientDictionaryString(m_Config.StrId, color + dailyConsume.ToString() + "[-]");
            }
            else
            {
                m_Label.text = StrDictionary.GetClientDictionaryString(m_Config.StrId);
            }
            return;
        }
        int dailyActivityVitatly = LuckyRollNewData.GetDailyActivityVitatly();
        if (dailyActivityVitatly < m_Config.TypeParam)
        {
            color = "[FF5D6B]";
        }
        m_Label.text = StrDictionary.GetClientDictionaryString(m_Config.StrId, color + dailyActivityVitatly.ToString() + "[-]");
    }

    private void UpdateButtonState()
    {
        if (m_Config != null)
        {
            // Stage 0 shows the go-to button, 1 the claim button and 2 the done marker. Any other
            // stage hides all three.
            int dailyMissionStage = LuckyRollNewData.GetDailyMissionStage(m_Config.ID);
            m_GetBtn.SetActive(dailyMissionStage == 1);
            m_GoToBtn.SetActive(dailyMissionStage == 0);
            m_AlreadySpr.SetActive(dailyMissionStage == 2);
        }
    }

    private void UpdateDataByMessage()
    {
        UpdateMissionCount();
        UpdateButtonState();
    }

    private void OnGetAwardBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (m_Config != null)
        {
            CG_TimeLimitActivity_Ask cG_TimeLimitActivity_Ask = new CG_TimeLimitActivity_Ask();
            cG_TimeLimitActivity_Ask.TimeLimitActivityId = 26;
            cG_TimeLimitActivity_Ask.ReqType = 4;
            // Requests activity 26 with ReqType 4, sending the mission ID in BuyNum.
            cG_TimeLimitActivity_Ask.BuyNum = m_Config.ID;
            NetworkSystem.Instance.SendMessage(cG_TimeLimitActivity_Ask);
        }
    }

    private void OnGoToBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (m_Config == null)
        {
            return;
        }
        // An ungated mission (FunctionId -1) or one whose FunctionOpen bit is set may navigate;
        // otherwise tip 3339 is shown.
        if (m_Config.FunctionId == -1 || (m_Config.FunctionId != -1 && BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, m_Config.FunctionId)))
        {
            // Nothing happens when the mission has no target UI, or when it is mission 1 and
            // Utils.IsInOtherWorld(true) is true.
            if (m_Config.UIInfoId == -1 || (m_Config.ID == 1 && Utils.IsInOtherWorld(true)))
            {
                return;
            }
            UIManager.ShowUI(m_Config.UIInfoId, delegate (bool bSync, object[] vParam)
            {
                // m_Config is read when the callback runs; a Param of -1 means no cache info is
                // queued.
                if (m_Config.Param != -1)
                {
                    UIManager.AddCacheUIInfo(m_Config.Param);
                }
            });
            // Closes UI 651 after requesting the target UI.
            UIManager.CloseUI(651);
        }
        else
        {
            MessageTipManager.ShowTips(3339);
        }
    }
}
