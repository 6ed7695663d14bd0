/*
 * Lets the player compose a guild horn broadcast. It shows how many horn items the backpack holds
 * against the one needed, previews the message in a chat bubble with the player's name, level and
 * VIP level, and sends the typed text to the server. initPanel refills the display and the default
 * message, built from the guild name, on each enable. Each edit of the input re-renders the
 * preview through the shield filter.
 */
using UnityEngine;
using GCGame.Table;
using Games.Item;
using Shark;

internal class GuildHornUI : ComponentBase
{
    private UICommonTitle m_title;
    private int m_BitNum;
    public UILabel CSNeedItemDesc;
    public UIItemCtrl CSItemCtrl;
    public UILabel CSNeedMoneyDesc;
    private int ownItemCount;

    private const int NeedItemCount = 1;
    private const int NeedItemId = 102500000;

    private GameObject ChatPrefab;
    private MyChatLabel chatLabel;
    private UILabel m_SuggestionLabel;
    private UIInput m_SuggestionInput;

    /// <summary>
    /// Widgets are resolved by AttributeList index 0 to 7, so the prefab list order must match;
    /// initPanel is reached only after every reference is set.
    /// </summary>
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(EShowItemType.GuildHorn);
        AttributeList mAtt = transform.GetComponent<AttributeList>();
        ChatPrefab = mAtt.m_lstGameObj[0];
        chatLabel = CheckAndAddComp<MyChatLabel>(ChatPrefab);
        CSNeedItemDesc = mAtt.m_lstGameObj[1].GetComponent<UILabel>();
        CSItemCtrl = CheckAndAddComp<UIItemCtrl>(mAtt.m_lstGameObj[2]);
        CSNeedMoneyDesc = mAtt.m_lstGameObj[3].GetComponent<UILabel>();
        UIEventListener.Get(mAtt.m_lstGameObj[4]).onClick = this.OnClickBtn;
        m_title = CheckAndAddComp<UICommonTitle>(mAtt.m_lstGameObj[5]);
        m_title.Init(UIInfo.GuildRight, true, false, MONEYTYPE.MONEY_BIND_TICKET);

        m_SuggestionInput = mAtt.m_lstGameObj[6].GetComponent<UIInput>();
        m_SuggestionLabel = mAtt.m_lstGameObj[7].GetComponent<UILabel>();

        // Clearing first drops any handlers already on the input, leaving OnInputChange as the
        // only one.
        m_SuggestionInput.onChange.Clear();
        m_SuggestionInput.onChange.Add(new EventDelegate(OnInputChange));   // Input有变化时立刻刷新

        OnEnable();
    }

    public override void OnEnable()
    {
        initPanel();
    }

    public void OnInputChange()
    {
        ResetChatLabel();
    }

    void initPanel()
    {
        // The count is read once here and reused by OnClickBtn, so it reflects the backpack as of
        // the last enable.
        ownItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102500000);
        CItem item = new CItem();
        item.ItemId = 102500000;
        item.ItemCount = ownItemCount;
        CSItemCtrl.SetNeedCount(1, true, false);
        CSItemCtrl.ChangeItem(item, m_BitNum);
        CSItemCtrl.SetBtnOnClickNoneBtn();
        chatLabel.SetChatBoardInfoForGuildHorn(GameManager.gameManager.PlayerDataPool.VipLvl, ObjManager.Instance.MainPlayer.BaseAttr.RoleName, GameManager.gameManager.PlayerDataPool.AttrData.Level, ObjManager.Instance.MainPlayer.MenPai, GameManager.gameManager.PlayerDataPool.AttrData.Sex);
        m_SuggestionLabel.text = StrDictionary.GetClientDictionaryString("#{2001092}", GameManager.gameManager.PlayerDataPool.GuildName);
        if (m_SuggestionInput != null)
        {
            // The formatted suggestion, with markup processed, becomes the starting message, so
            // the player can send without typing.
            m_SuggestionInput.value = m_SuggestionLabel.processedText;
            m_SuggestionInput.defaultText = "";
        }
    }

    void ResetChatLabel()
    {
        // The input is wrapped in a dictionary template and passed through the guild-channel
        // shield filter only for the preview; the request sends the raw input.
        string tCntStr = ChatTool.CheckShieldString(StrDictionary.GetClientDictionaryString("#{2001093}", m_SuggestionInput.value), null, EChannalType.EChannalType_Guild);
        chatLabel.SetTextForGuildHorn(tCntStr);
    }

    public void OnClickBtn(GameObject go)
    {
        // A VIP level below 4 opens the recharge tip with 4 as the required level and closes the
        // guild window instead of sending.
        if(GameManager.gameManager.PlayerDataPool.VipLvl < 4)
        {
            UIManager.ShowUI(UIInfo.TipRecharge, TipRecharge.OnOpenUI, new object[] {StrDictionary.GetClientDictionaryString("#{3348}"), 4});
            UIManager.CloseUI(UIInfo.GuildRight);
            return;
        }

        // Without a horn, the quick-get window opens only when the mission flag is set; if the
        // flag is not set, the request is still sent.
        if (ownItemCount < NeedItemCount)
        {
            if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.HornQuickGetFlag))
            {
                UIManager.ShowUI(UIInfo.HornQuickGetUI);
                return;
            }
        }

        CG_GuildHorn_Ask req = new CG_GuildHorn_Ask();
        req.Str = m_SuggestionInput.value;
        NetworkSystem.Instance.SendMessage(req);
    }

    //关闭窗口
    public void OnClickClose()
    {
        UIManager.CloseUI(UIInfo.GuildRight);
    }
}
