/*
 * Runs the guild browsing panel: Awake binds the widgets, requests all guilds from the server and
 * hides the apply and create buttons for players already in a guild. Server results and row clicks
 * come back as CEventManager events registered in OnEnable and removed in OnDisable. A
 * UIWrapContentHelper renders recycled rows through one of two callbacks, the full list sorted by
 * rank or the search results in m_SearchList, and search and back swap between them. A row click
 * stores mCurClickedGuildId and mLastClickedIdx, which the apply and contact-chief buttons then
 * use.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using Shark;
using System;
using System.Linq;

public class GuildListPanel : ComponentBase
{
    /// <summary>
    /// The ten row objects are bound from objs[7] to objs[16], so the later slots start at
    /// objs[17].
    /// </summary>
    private GameObject[] m_GuildUnits = new GameObject[10];
    /// <summary>
    /// A value of -1 means no guild is selected, and apply and contact-chief refuse to send while
    /// it stays -1.
    /// </summary>
    private Int64 mCurClickedGuildId = -1;
    /// <summary>
    /// Index of the selected row, -1 for none; rendering uses it to restore the highlight on
    /// recycled rows, and OnClickGuild ignores a click on the same index.
    /// </summary>
    private int mLastClickedIdx = -1;
    /// <summary>
    /// Minimum player level for the create button; with 1, only a level below 1 is refused.
    /// </summary>
    private int m_CreateLimitLevel = 1;
    private UIInput m_SearchGuildInput;
    private UILabel m_SearchGuildName;
    private UILabel m_GuildDesc;
    private GameObject m_SearchBtn;
    private GameObject m_BackBtn;
    private GameObject m_Grid;
    private GameObject m_GridList;
    private GameObject m_NoneGUildExplain;
    private GameObject m_NoneGUildExplain2;
    private GameObject m_GuildBtns;
    private GameObject m_TitleObj;

    private UICustomWrapContent m_FriendWrapContent;
    private Dictionary<Int64, GuildMemberUnit> GuildDict;
    private UIWrapContentHelper m_FriendWrapContentHelper;
    private List<GuildMemberUnit> m_SearchList = new List<GuildMemberUnit>();
    private GameObject mLastClickedGuild;
    /// <summary>
    /// Set once the full list has arrived; until then a search result must move the grid into view
    /// itself.
    /// </summary>
    private bool mHaveGetGuildListSucc;
    private UICommonTitle m_title;

    public override void Awake()
    {
        InitInspector();
        m_FriendWrapContentHelper = UIWrapContentHelper.Create(m_FriendWrapContent);
        m_FriendWrapContentHelper.OnRenderEvent = OnRenderWrapContentFriend;

        //发送请求所有公会消息
        CG_GetAllGuildData packet = new CG_GetAllGuildData();
        packet.blank = null;
        NetworkSystem.Instance.SendMessage(packet);

        //有工会的不再显示创建，批量申请两个按钮
        if (GameManager.gameManager.PlayerDataPool.GuildId != -1)
        {
            SetObjectFalse();
        }

        // Start and OnEnable are called directly here, so the grid is parked off view and the
        // event handlers are registered as part of Awake.
        Start();
        OnEnable();
    }

    private void InitInspector()
    {
        AttributeList attributeComponent = transform.GetComponent<AttributeList>();
        List<GameObject> objs = attributeComponent.m_lstGameObj;
        List<UILabel> labels = attributeComponent.m_lstLabel;
        List<UISprite> sprites = attributeComponent.m_lstSprite;
        List<UITexture> textures = attributeComponent.m_lstTexture;
        List<UIButton> uiBtn = attributeComponent.m_lstUIButton;
        m_SearchGuildName = labels[0];
        m_GuildDesc = labels[1];

        m_SearchBtn = objs[0];
        m_BackBtn = objs[1];
        m_Grid = objs[2];
        m_FriendWrapContent = m_Grid.GetComponent<UICustomWrapContent>();
        m_NoneGUildExplain = objs[3];
        m_GuildBtns = objs[4];
        m_TitleObj = objs[5];
        m_GridList = objs[6];
        m_NoneGUildExplain2 = objs[17];
        m_title = CheckAndAddComp<UICommonTitle>(objs[18], true);
        m_title.Init(98, true, false,
        MONEYTYPE.MONEYTYPE_PHYSICAL_POWER, MONEYTYPE.MONEYTYPE_GOLD, MONEYTYPE.MONEYTYPE_DIAMOND, MONEYTYPE.MONEYTYPE_UNKOWN);

        m_SearchGuildInput = objs[19].GetComponent<UIInput>();

        // Each row gets a GuildListMemberItem so its click handler exists before the wrap content
        // renders it.
        for (int i = 0; i < m_GuildUnits.Length; ++i)
        {
            m_GuildUnits[i] = objs[7 + i];
            CheckAndAddComp<GuildListMemberItem>(m_GuildUnits[i], true);
        }


        // Buttons 1 to 6 map to quick apply, apply, contact chief, create, search and back.
        uiBtn[1].onClick.Add(new EventDelegate(OnClickQuickApplyBtn));
        uiBtn[2].onClick.Add(new EventDelegate(OnClickApplyBtn));
        uiBtn[3].onClick.Add(new EventDelegate(OnClickCallChiefBtn));
        uiBtn[4].onClick.Add(new EventDelegate(OnClickCreateBtn));
        uiBtn[5].onClick.Add(new EventDelegate(OnClickSearchGuildBtn));
        uiBtn[6].onClick.Add(new EventDelegate(OnClickBackListBtn));
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_GetAllGuilds, ShowGuildsReslut);
        CEventManager.Instance.RegisterEvent<List<Int64>>(EEventType.Event_GetSearchGuild, ShowSearchGuildList);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ApplyGuild, OnClickApplyBtnResult);
        CEventManager.Instance.RegisterEvent<int, List<Int64>, string>(EEventType.Event_QuickApplyGuild, OnClickQuickApplyResult);
        CEventManager.Instance.RegisterEvent<Int64,int>(EEventType.Event_OnClickGuildListItem, OnClickGuild);
        CEventManager.Instance.RegisterEvent<GameObject>(EEventType.Event_GuildClickedGameObject, this.SetClickedMemberGameobject);
        CEventManager.Instance.RegisterEvent<GC_IsOnLine>(EEventType.Event_PlayerIsOnLine, this.RecvChiefInfo);
    }

    public override void OnDisable()
    {
        // Each registration made in OnEnable is removed here with the same type arguments and
        // handler.
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_GetAllGuilds, ShowGuildsReslut);
        CEventManager.Instance.UnRegisterEvent<List<Int64>>(EEventType.Event_GetSearchGuild, ShowSearchGuildList);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ApplyGuild, OnClickApplyBtnResult);
        CEventManager.Instance.UnRegisterEvent<int, List<Int64>, string>(EEventType.Event_QuickApplyGuild, OnClickQuickApplyResult);
        CEventManager.Instance.UnRegisterEvent<Int64, int>(EEventType.Event_OnClickGuildListItem, OnClickGuild);
        CEventManager.Instance.UnRegisterEvent<GameObject>(EEventType.Event_GuildClickedGameObject, this.SetClickedMemberGameobject);
        CEventManager.Instance.UnRegisterEvent<GC_IsOnLine>(EEventType.Event_PlayerIsOnLine, this.RecvChiefInfo);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }
    private void Start()
    {
        // Parks the grid far off view at y = 10000 until a list result moves it to y = 190.
        m_Grid.transform.localPosition = new Vector3(0f, 10000f, 0f);
    }

    // 顯示公會列表
    private void ShowGuildsReslut(int result)
    {
        // Only MT_DONE shows the list and only MT_NO_GUILD_ON_SERVER shows the no-guild text; any
        // other code changes nothing.
        if (result == (int)ET_MessageType.MT_DONE) //0
        {
            m_Grid.transform.localPosition = new Vector3(0f, 190, 0f);
            RefreshFriend();
            mHaveGetGuildListSucc = true;
            m_NoneGUildExplain2.SetActive(false);
        }
        else if (result == (int)ET_MessageType.MT_NO_GUILD_ON_SERVER)//65
        {
            //都是無工會，直接顯示沒有公會的文字描述
            m_NoneGUildExplain2.SetActive(true);
        }
    }
    //綁定和啓動listitem
    private void OnRenderWrapContentFriend(GameObject gameObj, int idx)
    {
        // A null list from GetGuilds leaves the row untouched.
        List<GuildMemberUnit> guildMemberUnitList = GameManager.gameManager.GuildManager.GetGuilds();
        if (guildMemberUnitList == null)
        {
            return;
        }
        // Sorting runs on every row render, so index idx means the idx-th lowest RankId; guilds
        // with ranks 3, 1, 2 render as 1, 2, 3.
        guildMemberUnitList = guildMemberUnitList.OrderBy(x => x.RankId).ToList();
        if (guildMemberUnitList.Count > 0)
        {
            GuildMemberUnit guildMemberUnit = guildMemberUnitList[idx];
            gameObj.name = guildMemberUnit.GuildGuidId.ToString();

            // Odd rows show DefaultBG, which gives alternating row backgrounds.
            gameObj.transform.Find("DefaultBG").gameObject.SetActive((idx % 2 != 0));

            // The GameObject name and Idx text written here are what GuildListMemberItem parses
            // when the row is clicked.
            gameObj.transform.Find("Idx").GetComponent<UILabel>().text = idx.ToString();
            if (mLastClickedIdx == idx)
            {
                gameObj.transform.Find("ClickBG").gameObject.SetActive(true);
            }
            else
            {
                gameObj.transform.Find("ClickBG").gameObject.SetActive(false);
            }
            GuildListMemberItem item = CheckAndAddComp<GuildListMemberItem>(gameObj, true);
            item.SetGuildListItem(guildMemberUnit);

            // Rendering row 0 runs its click handler, so the first guild is selected when the list
            // first appears; while index 0 is still mLastClickedIdx, OnClickGuild ignores the
            // repeat.
            if (idx == 0) //第0個數據默認選中
            {
                item.GuildListItemBtnOnClick();
            }
        }
    }

    // 公會搜索結果顯示
    private void OnRenderWrapContentFriend2(GameObject gameObj, int idx)
    {
        if (m_SearchList.Count > 0)
        {
            if (mLastClickedIdx == int.Parse(gameObj.transform.Find("Idx").GetComponent<UILabel>().text))
            {
                gameObj.transform.Find("ClickBG").gameObject.SetActive(true);
            }
            else
            {
                gameObj.transform.Find("ClickBG").gameObject.SetActive(false);
            }

            GuildMemberUnit guildMemberUnit = m_SearchList[idx];
            gameObj.name = m_SearchList[idx].GuildGuidId.ToString();
            GuildListMemberItem item = CheckAndAddComp<GuildListMemberItem>(gameObj, true);
            gameObj.transform.Find("Idx").GetComponent<UILabel>().text = idx.ToString();
            item.SetGuildListItem(guildMemberUnit);
        }
    }
    public void RefreshFriend()
    {
        // GuildDict is cached here for OnClickGuild and CanApplyGuild.
        GuildDict = GameManager.gameManager.GuildManager.GuildDict;
        m_FriendWrapContentHelper.ResetScroll();
        m_FriendWrapContentHelper.Refresh(GameManager.gameManager.GuildManager.GuildDict.Count);
    }
    //處理是否顯示申請按鈕
    private void OnClickGuild(Int64 guildid,int idx)//FOR ON CLICK
    {
        //在滚动的过程不响应
        if (mLastClickedIdx == idx)
        {
            return;
        }

        // An id missing from GuildDict is logged and leaves mCurClickedGuildId unchanged, but
        // mLastClickedIdx still moves to the new index.
        if (GuildDict.ContainsKey(guildid))
        {
            SetDescLabel(GuildDict[guildid]);

            mCurClickedGuildId = guildid;
        }
        else
        {
            LogModule.ErrorLog("字典中未找到該公會");
        }
        mLastClickedIdx = idx;
    }
    //當前點擊的公會
    private void SetClickedMemberGameobject(GameObject curClickedMember)
    {
        // Rows are recycled objects, so only the previous object's ClickBG is cleared, and
        // clicking the same object again keeps its highlight.
        if (curClickedMember != mLastClickedGuild && mLastClickedGuild != null)
        {
            mLastClickedGuild.transform.Find("ClickBG").gameObject.SetActive(false);
        }
        mLastClickedGuild = curClickedMember;
    }
    // 公会搜索结果列表返回
    private void ShowSearchGuildList(List<Int64> searchGuildList)
    {
        if (!mHaveGetGuildListSucc)
        {
            // If the full list never arrived, the grid is still parked at y = 10000, so it is
            // moved into view here.
            m_Grid.transform.localPosition = new Vector3(0f, 190f, 0f);
        }
        m_BackBtn.gameObject.SetActive(true);
        m_SearchBtn.gameObject.SetActive(false);
        if (searchGuildList.Count == 0)  //  如果是空說明沒有這個名字的公會
        {
            m_NoneGUildExplain.gameObject.SetActive(true);
            m_GridList.SetActive(false);
            m_TitleObj.SetActive(false);
        }
        else
        {
            m_NoneGUildExplain.gameObject.SetActive(false);
            m_GridList.SetActive(true);
            m_TitleObj.SetActive(true);
            m_SearchList.Clear();
            mLastClickedIdx = -1;
            // Ids are resolved through GuildDict; ones not in it are logged and skipped, so
            // m_SearchList can be shorter than searchGuildList.
            for (int i = 0; i < searchGuildList.Count; ++i)
            {
                if (GuildDict == null)
                {
                    GuildDict = GameManager.gameManager.GuildManager.GuildDict;
                }
                if (GuildDict.ContainsKey(searchGuildList[i]))
                {
                    m_SearchList.Add(GuildDict[searchGuildList[i]]);
                }
                else
                {
                    LogModule.ErrorLog("字典中又未找到該工會，是否需要同步一下後臺這裏");
                }
            }

            // A new helper is built with the search callback, and its row count is
            // m_SearchList.Count.
            m_FriendWrapContentHelper = UIWrapContentHelper.Create(m_FriendWrapContent);
            m_FriendWrapContentHelper.OnRenderEvent = OnRenderWrapContentFriend2;
            m_FriendWrapContentHelper.ResetScroll();
            m_FriendWrapContentHelper.Refresh(m_SearchList.Count);
            //如果在搜索之後直接返回，那麼到時候返回顯示全部的公會列表時滑動列表位置不會在頂端需要強制設置位置到頂端
            m_Grid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        }
    }

    //入口：點擊返回按鈕
    public void OnClickBackListBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        m_BackBtn.gameObject.SetActive(false);
        m_SearchBtn.gameObject.SetActive(true);
        m_SearchGuildInput.value = "";
        if (m_NoneGUildExplain.gameObject.activeSelf)
        {
            m_NoneGUildExplain.gameObject.SetActive(false);
            m_GridList.SetActive(true);
            m_TitleObj.SetActive(true);
        }
        // The current helper, which may be the one built for search, is switched back to the
        // full-list callback before RefreshFriend resets and redraws it.
        m_FriendWrapContentHelper.OnRenderEvent = OnRenderWrapContentFriend;
        RefreshFriend();
        m_Grid.transform.parent.GetComponent<UIScrollView>().ResetPosition();

    }

    private void SetDescLabel(GuildMemberUnit guild)
    {
        m_GuildDesc.text = guild.GuildDesc;
    }

    //入口 協議 入口：点击搜索按鈕
    public void OnClickSearchGuildBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        // The search text comes from m_SearchGuildName, not from m_SearchGuildInput; an empty text
        // shows a tip and sends nothing.
        if (m_SearchGuildName.text == null || m_SearchGuildName.text == "")
        {
            MessageTipManager.ShowTips(3213);
            return;
        }
        m_BackBtn.gameObject.SetActive(true);
        m_SearchBtn.gameObject.SetActive(false);

        CG_SearchGuild packet = new CG_SearchGuild();
        packet.SearchString = m_SearchGuildName.text;
        int intResult;
        // Text that parses as Int32 searches by id (type 1) and anything else searches by name
        // (type 2): 1024 is type 1, abc is type 2, and a number past Int32 range such as
        // 3000000000 is also type 2.
        bool TryParse = Int32.TryParse(m_SearchGuildName.text, out intResult);
        if (TryParse == true)
        {
            packet.SearchType = 1; //用GuildId AND GuildName  1 == GuildId 2 == GuildName
        }
        else
        {
            packet.SearchType = 2; //用GuildId AND GuildName  1 == GuildId 2 == GuildName
        }
        NetworkSystem.Instance.SendMessage(packet);
    }

    //入口：点击快速加入，并触发申请
    public void OnClickQuickApplyBtn()
    {
        CG_QuickApplyGuild packet = new CG_QuickApplyGuild();
        packet.blank = null;
        NetworkSystem.Instance.SendMessage(packet);
    }
    //入口：点击列表申请按鈕
    public void OnClickApplyBtn()
    {
        if (!CanApplyGuild())
        {
            return;
        }
        CG_ApplyPlayerGuild packet = new CG_ApplyPlayerGuild();
        packet.GuildId = mCurClickedGuildId;
        NetworkSystem.Instance.SendMessage(packet);
    }


    /// <summary>
    /// Rejects when nothing is selected, when the selected guild is full, or when it is missing
    /// from GuildDict; only otherwise does OnClickApplyBtn send the request.
    /// </summary>
    private bool CanApplyGuild()
    {
        if (mCurClickedGuildId == -1)
        {
            MessageTipManager.ShowTips(3236);
            return false;
        }
        if (GuildDict.ContainsKey(mCurClickedGuildId))
        {
            if (HaveFullMem(GuildDict[mCurClickedGuildId]))
            {
                MessageTipManager.ShowTips(3206);
                return false;
            }
        }
        else
        {
            LogModule.ErrorLog("字典中又未找到該公會");
            return false;
        }
        return true;
    }

    //當前公會是否已滿人
    private bool HaveFullMem(GuildMemberUnit guild)
    {
        // Full means the two counts are exactly equal, so 30 of 30 is full and 29 of 30 is not.
        if (guild.GuildMemberCount == guild.GuildMaxMemberCount)
        {
            return true;
        }
        return false;
    }

    public void OnClickCallChiefBtn()
    {
        if (mCurClickedGuildId == -1)
        {
            MessageTipManager.ShowTips(3255);
            return;
        }

        long chiefGuid = GameManager.gameManager.GuildManager.GetChiefGuid(mCurClickedGuildId);

        long mainPalyerGuid = Singleton<ObjManager>.Instance.MainPlayer.GUID;
        // Contacting yourself is refused: if the selected guild's chief is the main player, a tip
        // is shown and no online query is sent.
        if (chiefGuid == mainPalyerGuid)
        {
            MessageTipManager.ShowTips(3256);
            return;
        }

        //调用查询GUID是否在线接口
        CG_IsOnLine packet = new CG_IsOnLine();
        packet.Guid = chiefGuid;
        NetworkSystem.Instance.SendMessage(packet);
    }

    private void RecvChiefInfo(GC_IsOnLine info)
    {
        // A status of 0 means offline; any other status opens a chat with the GUID carried in the
        // reply, not with mCurClickedGuildId.
        if (info.status == 0)  //0离线
        {
            MessageTipManager.ShowTips(1672083);
            return;
        }

        OnClickChatBtn(info.Guid);
    }

    //点击跳转频道
    public void OnClickChatBtn(long chiefGuid)
    {
        GameManager.gameManager.FriendManager.SendMessage(chiefGuid);

        // FromGuildtoFriendUI is set only for players already in a guild, before the UI with id
        // 105 is closed.
        if (GameManager.gameManager.PlayerDataPool.GuildId != -1)
        {
            GameManager.gameManager.GuildManager.FromGuildtoFriendUI = true;
        }

        UIManager.CloseUI(105, true, false);
    }

    //点击帮会創建
    public void OnClickCreateBtn()
    {
        // Level gate against m_CreateLimitLevel: with its value of 1, a level 0 player gets a tip,
        // and others hear a sound and open UI 99.
        if (GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level < m_CreateLimitLevel)
        {
            MessageTipManager.ShowTips(3235);
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        UIManager.ShowUI(99, null);
    }

    private void OnClickQuickApplyResult(int resultType, List<Int64> applyGuildId, string guildName)
    {
        // Each result code is tested in its own if, so only the matching branch runs, and codes
        // other than 105, 64, 0 and 65 show nothing.
        if (resultType == (int)ET_MessageType.MT_FEW_PEOPLE_IN_GUILD)  //105
        {
            //成功加入
            MessageTipManager.ShowTips(3267);
            UIManager.CloseUI(98, false, false);
        }
        if (resultType == (int)ET_MessageType.MT_APPLY_GUILD_SUCCESS)//64
        {
            MessageTipManager.ShowTips(3264, guildName); //"已發送入會申請，請等待工會行長審核。";
            UIManager.CloseUI(98, false, false);
            ChatInfo chatInfo = ChatTool.AllocChat();
            StringBuilder mSB = MyStrBuilder.Get();
            // The friend system message content is 17, a comma and the guild name, for example
            // 17,Name.
            mSB.Append(17);
            mSB.Append(",");
            mSB.Append(guildName);
            string mContents = mSB.ToString();
            MyStrBuilder.Recycle(mSB);
            chatInfo.Contents = mContents;
            GameManager.gameManager.FriendManager.AddFriendSysMsg(chatInfo);
        }

        if (resultType == (int)ET_MessageType.MT_DONE)//0
        {
            MessageTipManager.ShowTips(3268);
        }
        if (resultType == (int)ET_MessageType.MT_NO_GUILD_ON_SERVER)//65
        {
            MessageTipManager.ShowTips(3211);  //暫時無有合適的公會,請去創建公會把
        }
    }

    //入口：点击申请的结果
    private void OnClickApplyBtnResult(int resultType)
    {
        // Only MT_APPLY_GUILD_SUCCESS is handled; after UI 98 is closed, current guild data is
        // requested only if the player's GuildId is no longer -1.
        if (resultType == (int)ET_MessageType.MT_APPLY_GUILD_SUCCESS)//64
        {
            UIManager.CloseUI(98, false, false);

            if (GameManager.gameManager.PlayerDataPool.GuildId != -1)
            {
                GameManager.gameManager.GuildManager.GetCurGuildDataMsg(GameManager.gameManager.PlayerDataPool.GuildId, 0); //獲取當前公會消息
            }
        }
    }

    //当玩家有工会的时候更改界面
    private void SetObjectFalse()
    {
        // The buttons are found by child name under m_GuildBtns, so renaming those children makes
        // Find return null and this throws.
        m_GuildBtns.transform.Find("ApplyAllGuildBtn").gameObject.SetActive(false);
        m_GuildBtns.transform.Find("ApplyGuildBtn").gameObject.SetActive(false);
        m_GuildBtns.transform.Find("CreateGuildBtn").gameObject.SetActive(false);
    }

}
