/*
 * Renders one chat message as an NGUI bubble: a header row (channel, VIP, name, server, time,
 * level, head icon and ornaments), a body label with inline animated emotions and clickable link
 * spans, and a background sized to fit the text. SetChatInfo is the entry point. It rebinds
 * widgets, lays out the header in SetChatBoardInfo, builds the body in SetText (Init, SetUrlData,
 * MakeEmotionEnabled, ReplaceUrlData), then resizes in AutoChangeSize and applies a big emotion.
 * m_UrlDataList holds link records whose StartPos offsets must be shifted after every insertion or
 * removal in the text. IsContainName is set by SetChatBoardInfo and read later by SetText and
 * ReplaceUrlData, so that order must hold. Awake records the original label x, background width
 * and sound icon offset, and Init restores them on each reuse.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Games;
using Games.LogicObj;
using Shark;
using UnityEngine;

public class MyChatLabel : ComponentBase
{
    /// <summary>
    /// Placeholder that takes the place of each inline emotion in the text. Init measures its
    /// printed size to get SPACE_WIDTH and the default emotion line height.
    /// </summary>
    private string SPACE_STRING = "　　";

    /// <summary>
    /// Stays -1 until SetChatInfo copies chatInfo.Guid into it; OnHeadIconBtnClick sends it in the
    /// player-info request.
    /// </summary>
    private long SendGuid = -1L;

    private UILabel mLabel;

    /// <summary>
    /// Height of one text line, used to detect wrapping and to step rows. InitInspector can
    /// override it from int attribute 0.
    /// </summary>
    private int LabelHeight = 26;

    /// <summary>
    /// Width of one full text line, overridable from int attribute 1. CalculateEmotionSpace and
    /// AutoChangeSize measure leftover space against it.
    /// </summary>
    private int LabelWidth = 300;

    private Transform mEmotionRoot;

    public UILabel MyLabel => mLabel;

    /// <summary>
    /// Line break inserted before an emotion so the emotion gets its own vertical room.
    /// </summary>
    private string RETURN_STRING = "\n";

    /// <summary>
    /// Prefix put in front of the text in chat-window mode. SetText later repaints it with a
    /// zero-alpha color tag so it stays invisible but keeps its width under the channel label.
    /// </summary>
    private string ChannelReplaceStr = "*****";

    private UILabel mChannal;

    private UISprite mChannelBg;

    // 聊天vip等级
    private UILabel mVIPLabel;

    // 聊天头像的大玩卡等级
    private UISprite m_DaWanKaIcon;

    // 聊天人物姓名说明
    private UILabel mName;

    // 聊天人物等级说明
    private UILabel mLevel;

    // 聊天头像
    private UISprite mHeadIcon;

    // 聊天头像挂件
    private UISprite mHeadPeiShi;

    // 聊天背景
    private UISprite mBackGround;

    // 聊天表情
    private GameObject EmotionPrefab;

    /// <summary>
    /// Side length of the square emotion sprites; Awake recomputes it from LabelHeight and the
    /// label's spacingY.
    /// </summary>
    private int EmotionWidth = 32;

    /// <summary>
    /// Added to each emotion's y so the sprite, pivoted at its bottom left, sits on the text
    /// baseline region.
    /// </summary>
    private int EmotionOffsetY = 9;

    // 语音
    private UISprite m_SoundSprite;

    private UILabel m_SendTime;

    // 服务器名
    private UILabel m_ServerName;
    // 是否为右边，发送者信息
    private bool isRight = false;

    // 表情换行后相距上一行的高度
    private float m_ChatTextHeight = 0f;

    // 超链接的链接数据
    private List<UrlData> m_UrlDataList;

    // 大表情spite
    private UISprite mBigEmotionSp;

    /// <summary>
    /// Horizontal padding added around a big emotion when SetBigEmotion sizes the background.
    /// </summary>
    private int BigEmotionOffsetX = 40;

    /// <summary>
    /// Vertical padding added around a big emotion when SetBigEmotion sizes the background.
    /// </summary>
    private int BigEmotionOffsetY = 30;

    // 世界喊话的背景图
    private UISprite mShoutSpecialBg;

    // 聊天时间
    private UILabel m_Time;

    // 频道名和vip等级 间距
    private int Channel_Vip_Offset = 4;

    // vip等级和姓名 间距
    private int Vip_Name_Offset = 4;

    /// <summary>
    /// Gap after the name before the server label in the header row.
    /// </summary>
    private int Name_Server_Offset = 6;

    /// <summary>
    /// Gap after the server label before the send time in the header row.
    /// </summary>
    private int Server_Time_Offset = 6;
    // MyChatLabel.prefab 的高度
    private int m_BaseHeight = 42;

    // 颠峰等级标志
    private string DianFengLvl = "DianFengLvl_00";

    // 等级标志
    private string NormalLvl = "DianFengLvl_01";

    // 化神等级标志
    private string HuaShenLvl = "DianFengLvl_03";

    // 空格的宽度
    private float SPACE_WIDTH = 0f;

    // 包含名字标记
    private bool IsContainName = false;

    // 聊天背景框的宽度
    private int BackGroundWidth = 0;

    // 聊天内容的偏移值
    private int LabelPosX = 0;

    /// <summary>
    /// Original x of the sound icon captured in Awake; SetText adds it to the measured prefix width
    /// to place the icon.
    /// </summary>
    private float SoundSpriteOffsetX = 0f;

    /// <summary>
    /// Null when the bubble is not inside a chat window. Many branches switch on this, including
    /// text prefixing, big emotions, drag-scroll and name handling.
    /// </summary>
    private ChatWindow m_ChatWindow = null;

    // 聊天数据采集
    private ChatInfo m_CacheChatInfo = null;

    /// <summary>
    /// Lazily found child named "Sprite" under the label, hidden by SetFriendApperance.
    /// </summary>
    private GameObject mSprite;

    /// <summary>
    /// The ChatInfo last passed to SetChatInfo; SetChatBoardInfo reads it for the layout direction,
    /// so it must be assigned first.
    /// </summary>
    public ChatInfo CacheChatInfo
    {
        get
        {
            return m_CacheChatInfo;
        }
    }

    private Games.LogicObj.Obj_MainPlayer vMainPlayer
    {
        get { return Singleton<ObjManager>.Instance.MainPlayer; }
    }

    private ChatManager ChatManager
    {
        get { return GameManager.gameManager.ChatManager; }
    }

    /// <summary>
    /// 初始化属性
    /// </summary>
    private void InitInspector()
    {
        // Widgets come from fixed slots in the attribute list. Slots 6, 13 and 15 are never read,
        // and every slot up to 17 is indexed without a count check, so the list needs at least 18
        // entries. Slot 18 is optional.
        AttributeList attrList = GetAttrList();
        List<GameObject> objList = attrList.m_lstGameObj;

        if (objList[0] != null)
        {
            mLabel = objList[0].GetComponent<UILabel>();
        }

        if (objList[1] != null)
        {
            mEmotionRoot = objList[1].transform;
        }

        if (objList[2] != null)
        {
            mChannal = objList[2].GetComponent<UILabel>();
        }

        if (objList[3] != null)
        {
            mVIPLabel = objList[3].GetComponent<UILabel>();
        }

        if (objList[4] != null)
        {
            mName = objList[4].GetComponent<UILabel>();
        }

        if (objList[5] != null)
        {
            mLevel = objList[5].GetComponent<UILabel>();
        }

        if (objList[7] != null)
        {
            mHeadIcon = objList[7].GetComponent<UISprite>();
        }

        if (objList[8] != null)
        {
            mHeadPeiShi = objList[8].GetComponent<UISprite>();
        }

        if (objList[9] != null)
        {
            mBackGround = objList[9].GetComponent<UISprite>();
        }

        if (objList[10] != null)
        {
            EmotionPrefab = objList[10];
        }

        if (objList[11] != null)
        {
            m_SoundSprite = objList[11].GetComponent<UISprite>();
        }

        if (objList[12] != null)
        {
            m_SendTime = objList[12].GetComponent<UILabel>();
        }

        if (objList[14] != null)
        {
            m_ServerName = objList[14].GetComponent<UILabel>();
        }

        if (objList[16] != null)
        {
            mChannelBg = objList[16].GetComponent<UISprite>();
        }
        if (objList[17] != null)
        {
            mShoutSpecialBg = objList[17].GetComponent<UISprite>();
        }

        // The big-emotion sprite is not a slot of its own; it is found as a child named
        // "BigEmotion" under the background.
        if (mBackGround != null)
        {
            Transform tmpTransform = mBackGround.transform.Find("BigEmotion");
            if (tmpTransform != null)
            {
                mBigEmotionSp = tmpTransform.GetComponent<UISprite>();
            }
        }

        // The int overrides are positional and nested. A list holding one value only replaces
        // LabelHeight; two values also replace LabelWidth; three also replace m_BaseHeight.
        if (attrList.m_lstIntValue.Count > 0)
        {
            LabelHeight = attrList.m_lstIntValue[0];
            if (attrList.m_lstIntValue.Count > 1)
            {
                LabelWidth = attrList.m_lstIntValue[1];
                if (attrList.m_lstIntValue.Count > 2)
                {
                    m_BaseHeight = attrList.m_lstIntValue[2];
                }
            }
        }

        if (attrList.m_lstUIButton.Count > 0)
        {
            UIButton headIconBtn = attrList.m_lstUIButton[0];
            if (headIconBtn != null)
            {
                // The handlers are cleared before adding because InitInspector runs in Awake and
                // again on every SetChatInfo; otherwise each call would stack another click
                // handler.
                headIconBtn.onClick.Clear();
                headIconBtn.onClick.Add(new global::EventDelegate(this.OnHeadIconBtnClick));
            }
        }

        if (objList.Count > 18 && objList[18] != null)
        {
            m_Time = objList[18].GetComponent<UILabel>();
        }

        if (attrList.m_lstSprite.Count > 0)
        {
            m_DaWanKaIcon = attrList.m_lstSprite[0];            
        }
    }

    /// <summary>
    /// The call order below matters. Board info sets IsContainName and the header widgets that
    /// SetText reads (for example the VIP label text). AutoChangeSize must follow SetText, and
    /// SetBigEmotion runs after it so that its background size wins.
    /// </summary>
    public void SetChatInfo(ChatInfo chatInfo, ChatWindow chatWindow)
    {
        try
        {
            // Widgets are rebound on every call, so the same component can be reused for another
            // message.
            InitInspector();
            isRight = chatInfo.IsMainPlayerSend;
            m_CacheChatInfo = chatInfo;

            // 设置聊天窗口
            this.SetChatWindow(chatWindow);

            // 初始化聊天板信息
            this.SetChatBoardInfo(chatInfo);

            // 换装
            this.SetPeiShiInfo(chatInfo);

            // 初始化聊天内容  
            this.SetText(chatInfo);

            // 自动调整size
            this.AutoChangeSize();

            // 设置大表情
            this.SetBigEmotion(chatInfo.EmotionId);

            // Stored after the layout steps; if one of them throws, the catch below leaves
            // SendGuid at its previous value.
            this.SendGuid = chatInfo.Guid;

            // 设置聊天时间
            SetTime(chatInfo);
        }
        catch (System.Exception e)
        {
            // Any exception is logged with the raw message content and swallowed, so a failure can
            // leave the bubble partly updated.
            LogModule.ErrorLog(chatInfo.Contents);
            LogModule.ErrorLog(e.ToString());
        }
    }

    /// <summary>
    /// Formats SendTime, read as DateTime ticks, as zero-padded HH:mm. For example 9 hours 5
    /// minutes gives "0" + "9" + ":" + "0" + "5" = "09:05". The builder comes from a pool and is
    /// returned right after ToString.
    /// </summary>
    private void SetTime(ChatInfo chatInfo)
    {
        if (m_Time != null)
        {
            DateTime dateTime = new DateTime(chatInfo.SendTime);

            StringBuilder sBuilder = MyStrBuilder.Get();
            if (dateTime.Hour < 10)
                sBuilder.Append("0");
            sBuilder.Append(dateTime.Hour);
            sBuilder.Append(":");
            if (dateTime.Minute < 10)
                sBuilder.Append("0");
            sBuilder.Append(dateTime.Minute);
            string chatTime = sBuilder.ToString();
            MyStrBuilder.Recycle(sBuilder);

            UIManager.SetLabel(m_Time, chatTime);
        }
    }

    /// <summary>
    /// 设置聊天窗口
    /// </summary>
    /// <param name="window"></param>
    private void SetChatWindow(ChatWindow window)
    {
        // Inside a chat window the bubble's own UIDragScrollView is turned off. SetChatBoardInfo
        // later sets the same flag again from m_ChatWindow == null.
        m_ChatWindow = window;

        if (window != null)
        {
            UIDragScrollView myView = this.transform.GetComponent<UIDragScrollView>();
            if (myView != null)
            {
                myView.enabled = false;
            }
        }
    }

    /// <summary>
    /// 一开始要做的初始化，
    /// 后期加入对象池应 将初始化移到 Init Function
    /// </summary>
    public override void Awake()
    {
        // Runs before SetChatInfo and needs mLabel to be bound; the values captured here are the
        // baseline that Init restores for every message.
        InitInspector();

        // 根据 Label的宽度，计算表情的大小和label的偏移值
        LabelPosX = (int)mLabel.transform.localPosition.x;

        // With the default LabelHeight 26 and a spacingY of 2, the width is (26 - 2) * 2 - 2 = 46,
        // so an emotion spans about two text lines.
        EmotionWidth = (LabelHeight - mLabel.spacingY) * 2 - 2;

        // 保存Background原始宽度
        if (mBackGround != null)
        {
            BackGroundWidth = mBackGround.width;
        }

        if (m_SoundSprite != null)
        {
            SoundSpriteOffsetX = m_SoundSprite.transform.localPosition.x;
        }

    }


    /// <summary>
    /// 设置和好友聊天的样式
    /// </summary>
    public void SetFriendApperance()
    {
        // Fixed 22pt white text. The helper sprite and the emotion root are hidden, and the label
        // collider is resized to the new text size.
        mLabel.fontSize = 22;
        mLabel.color = Color.white;
        if (mSprite == null)
            mSprite = mLabel.transform.Find("Sprite").gameObject;
        mSprite.SetActive(false);
        mEmotionRoot.gameObject.SetActive(false);
        mLabel.GetComponent<UIWidget>().ResizeCollider();
    }

    /// <summary>
    /// Resets the widgets before a new text is built. If the label or the emotion root is missing
    /// it logs and returns before any reset, leaving the previous state in place.
    /// </summary>
    private void Init()
    {
        if (mLabel == null)
        {
            LogModule.ErrorLog("MyChatLabel : memeber 'label' is Null!!");
            return;
        }
        if (mEmotionRoot == null)
        {
            LogModule.ErrorLog("MyChatLabel : memeber 'mEmotionRoot' is Null!!");
            return;
        }
        // 对Label的偏移赋初值
        Vector3 tempLabelPos = mLabel.transform.localPosition;
        // Restores the x from Awake, because AutoChangeSize shifts the label right for right-side
        // bubbles and would accumulate across reuses.
        tempLabelPos.x = LabelPosX;
        mLabel.transform.localPosition = tempLabelPos;

        // 对Background赋初值
        if (mBackGround != null)
        {
            // Restores the original width, because AutoChangeSize subtracts unused width from the
            // background on each pass.
            mBackGround.width = BackGroundWidth;
        }

        // 对语音图标赋值
        if (m_SoundSprite != null)
        {
            m_SoundSprite.gameObject.SetActive(false);
        }

        mLabel.text = "";

        // 如果 链接数据表 为空，实例化
        if (m_UrlDataList == null)
            m_UrlDataList = new List<UrlData>();

        // Pooled emotion children are only hidden, not destroyed; MakeEmotionEnabled reactivates
        // them by index in order.
        for (int i = 0; i < mEmotionRoot.childCount; i++)
        {
            mEmotionRoot.GetChild(i).gameObject.SetActive(false);
        }

        m_UrlDataList.Clear();

        // Loads this label's font settings into NGUIText's global state; every
        // CalculatePrintedSize call that follows depends on it.
        ChatTool.SetUpNGUIText(mLabel);

        // 计算空格的宽度
        Vector2 result = NGUIText.CalculatePrintedSize(SPACE_STRING);
        // The printed height of the placeholder becomes the default row offset for emotions until
        // CalculateEmotionSpace gives a larger one.
        m_ChatTextHeight = result.y;
        SPACE_WIDTH = result.x;

        // Assigning onClick, rather than adding to it, keeps a single handler even though Init
        // runs for every text update.
        UIEventListener.Get(mLabel.gameObject).onClick = OnClickLabel;
        NGUITools.AddWidgetCollider(mLabel.gameObject);
    }

    /// <summary>
    /// A tap on a link span opens that link. A tap anywhere else opens the chat window's UI, but
    /// only when this bubble belongs to a window.
    /// </summary>
    public void OnClickLabel(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundId.InformationMsg_Shou_S, 1.0f);

        Vector3 worldPosition = UICamera.lastWorldPosition;

        // NGUI returns the url of the link markup under the touch point, or empty when none is
        // there.
        string url = mLabel.GetUrlAtPosition(worldPosition);

        if (!string.IsNullOrEmpty(url))
        {            
            // 记录点击的链接位置，以便物品Tip定位
            Vector3 targetUrlPosition = Vector3.zero;

            // The link record drives tip placement. If no record matches, targetUrlPosition stays
            // zero, which is the label's own origin.
            UrlData clickUrlData = ChatTool.GetUrlDataByUrlstr(m_UrlDataList, url);
            if (clickUrlData != null)
            {
                ChatTool.GetUrlPositionInLabel(mLabel, ChatTool.GetFullUrlString(clickUrlData), out targetUrlPosition, true);
            }

            // Converts from label-local space to the first UIRoot's local space, which is where
            // PlayerDataPool.ChatUrlPosition is read for placing tips.
            targetUrlPosition = UIRoot.list[0].transform.InverseTransformPoint(mLabel.cachedTransform.TransformPoint(targetUrlPosition));

            GameManager.gameManager.PlayerDataPool.ChatUrlPosition = targetUrlPosition;

            if (clickUrlData != null && clickUrlData.UrlType == (int)Shark.EChatUrlType.Friend_Add)
            {
                if (m_CacheChatInfo != null)
                {// 修改协议发送的类型防止多次添加好友
                    if (m_CacheChatInfo.UrlData != null && m_CacheChatInfo.UrlData.Count > 0)
                    {
                        for (int i = 0; i < m_CacheChatInfo.UrlData.Count; i++)
                        {
                            if (m_CacheChatInfo.UrlData[i].UrlType == (int)Shark.EChatUrlType.Friend_Add)
                            {
                                m_CacheChatInfo.UrlData[i].UrlType = (int)Shark.EChatUrlType.Friend_DeleteIsAdd;
                                break;
                            }
                        }
                    }

                    // After the link type changes, the text is rebuilt and resized so the link
                    // markup reflects the new type, and the friend system messages are saved.
                    SetText(m_CacheChatInfo);
                    AutoChangeSize();

                    GameManager.gameManager.FriendManager.SaveSysMsg();
                }
            }

            // In the search-result view, whether the link opens with the second argument true
            // depends on IsRight, which also sets PlayerDataPool.FriendTip as a side effect.
            if (UIManager.GetUIByUIInfo(UIInfo.SearchResult) != null)   // 在查询结果界面中点击聊天框，则执行下面函数
            {
                if (this.IsRight())
                {
                    ChatTool.OnClickLink(url, false, m_CacheChatInfo.IsKuaFu);
                }
                else
                {
                    ChatTool.OnClickLink(url, true, m_CacheChatInfo.IsKuaFu);
                }
            }
            else
            {
                ChatTool.OnClickLink(url, true, m_CacheChatInfo != null ? m_CacheChatInfo.IsKuaFu : false, m_CacheChatInfo);
            }
        }
        else if (m_ChatWindow != null)
        {
            m_ChatWindow.OnShowChatUIBtnOnClick();
        }
    }

    /// <summary>
    /// Applies one fixed warm tint to the name and the send time; both labels must be bound.
    /// </summary>
    public void SetNameLevelColorOnFriend()
    {
        Color32 color_32 = new Color32(208, 187, 128, 255);
        mName.color = color_32;
        m_SendTime.color = color_32;
    }

    /// <summary>
    /// 初始化 聊天板的内容，如名字和等级
    /// </summary>
    /// <param name="chatInfo"></param>
    private void SetChatBoardInfo(ChatInfo chatInfo)
    {
        // 判断聊天是否包含名字   
        IsContainName = !string.IsNullOrEmpty(chatInfo.Name);
        // Outside a chat window, a message from a positive Guid or from a robot shows its name
        // only in the header widgets, so the body text gets no name prefix.
        if ((m_ChatWindow == null && chatInfo.Guid > 0) ||
            chatInfo.IsRobot && m_ChatWindow == null)
        {
            IsContainName = false;
        }

        Vector3 namePos = Vector3.zero;
        if (mChannal != null)
        {
            namePos = mChannal.transform.localPosition;
        }

        // Messages from the main player are laid out right to left. Each widget is placed at
        // namePos, then namePos.x moves by sign * (width + gap). For example a channel at x=0 with
        // width 40 and gap 4 puts the next widget at -44 for the player's own message and at +44
        // otherwise.
        int sign = CacheChatInfo.IsMainPlayerSend ? -1 : 1;
        int index = 0;

        // index picks the ChatNameColor entry. It stays 0 except for clan and team messages shown
        // in the friend prefabs, which are told apart by their clone name.
        if (chatInfo.Channal == EChannalType.EChannalType_Clan ||
            chatInfo.Channal == EChannalType.EChannalType_Team)
        {
            index = 0;
            switch (this.gameObject.name)
            {
                case "ChatFriendleft(Clone)":
                    index = 1;
                    break;
                case "ChatFriendright(Clone)":
                    index = 2;
                    break;
                case "ChatFriendSystem(Clone)":
                    index = 1;
                    break;
                default:
                    break;
            }
        }


        // 对消息频道进行赋值
        if (mChannal != null)
        {
            mChannal.text = ChatTool.GetChannelLabel(chatInfo.Channal);

            namePos.x += sign * (mChannal.width + Channel_Vip_Offset);

            if (mChannelBg)
            {
                mChannelBg.spriteName = ChatTool.GetChannalSprite(chatInfo.Channal);
                mChannelBg.MakePixelPerfect();
            }

            // The region channel hides the channel text, shows the shout background through alpha,
            // and mirrors the channel sprite for right-side bubbles outside a window. Every other
            // channel resets both.
            if (chatInfo.Channal == EChannalType.EChannalType_Region)
            {
                mChannal.enabled = false;
                if (m_ChatWindow == null && mChannelBg)
                {
                    mChannelBg.flip = isRight ? UIBasicSprite.Flip.Horizontally : UIBasicSprite.Flip.Nothing;
                }

                if (mShoutSpecialBg)
                {
                    mShoutSpecialBg.alpha = 1;
                }
            }
            else
            {
                mChannal.enabled = true;
                if (mChannelBg)
                {
                    mChannelBg.flip = UIBasicSprite.Flip.Nothing;
                }

                if (mShoutSpecialBg)
                {
                    mShoutSpecialBg.alpha = 0;
                }
            }
        }

        // vip
        if (mVIPLabel != null)
        {
            // The VIP label is shown only for Vip > 0. Vip 3, for example, renders "V3" and pushes
            // the name right by the label width plus Vip_Name_Offset.
            mVIPLabel.gameObject.SetActive(chatInfo.Vip > 0);

            if (chatInfo.Vip > 0)
            {
                StringBuilder sBuilder = MyStrBuilder.Get();
                sBuilder.Append("V");
                sBuilder.Append(chatInfo.Vip);
                string strVIP = sBuilder.ToString();
                MyStrBuilder.Recycle(sBuilder);

                UIManager.SetLabel(mVIPLabel, strVIP);

                if (mChannal != null)
                {
                    mVIPLabel.transform.localPosition = namePos;
                    namePos.x += sign * (mVIPLabel.width + Vip_Name_Offset);
                }
            }
        }


        GameManager.gameManager.PlayerDataPool.QQGameData.SetDaWanKaIcon(m_DaWanKaIcon, chatInfo.QQDataWanKaInfo);

        // 设置玩家姓名
        if (mName != null)
        {
            UIManager.SetLabel(mName, chatInfo.Name);
            UIManager.SetLabelColor(mName, ColorManager.ChatNameColor[index]);

            if (mChannal != null)
            {
                mName.transform.localPosition = namePos;
                namePos.x += sign * (mName.width + Name_Server_Offset);
            }
        }

        // 设置服务器名
        if (m_ServerName != null)
        {
            // The server label is shown only when IsKuaFu is set, as "[server]" in the same color
            // as the name.
            m_ServerName.gameObject.SetActive(chatInfo.IsKuaFu);

            if (chatInfo.IsKuaFu)
            {
                StringBuilder sBuilder = MyStrBuilder.Get();
                sBuilder.Append("[");
                sBuilder.Append(chatInfo.ServerName);
                sBuilder.Append("]");
                string serverName = sBuilder.ToString();
                MyStrBuilder.Recycle(sBuilder);

                UIManager.SetLabel(m_ServerName, serverName);
                UIManager.SetLabelColor(m_ServerName, ColorManager.ChatNameColor[index]);

                if (mChannal != null)
                {
                    m_ServerName.transform.localPosition = namePos;
                    namePos.x += sign * (m_ServerName.width + Server_Time_Offset);
                }
            }
        }

        if (m_SendTime != null)
        {
            // Uses the same HH:mm formatting as SetTime. The system prefab keeps the time at its
            // own prefab position instead of the header row.
            DateTime dateTime = new DateTime(chatInfo.SendTime);

            StringBuilder sBuilder = MyStrBuilder.Get();
            if (dateTime.Hour < 10)
                sBuilder.Append("0");
            sBuilder.Append(dateTime.Hour);
            sBuilder.Append(":");
            if (dateTime.Minute < 10)
                sBuilder.Append("0");
            sBuilder.Append(dateTime.Minute);
            string chatTime = sBuilder.ToString();
            MyStrBuilder.Recycle(sBuilder);

            UIManager.SetLabel(m_SendTime, chatTime);
            UIManager.SetLabelColor(m_SendTime, ColorManager.ChatNameColor[index]);

            if (!this.gameObject.name.Equals("ChatFriendSystem(Clone)"))
                m_SendTime.transform.localPosition = namePos;
        }
        GameManager.Instance.SetHeadIcon(mHeadIcon, chatInfo.MenPai, chatInfo.Sex);

        // 等级
        if (mLevel != null)
        {
            // Levels above 350 show Level - 350 with the DianFengLvl sprite; for example 400 shows
            // "50". If HuaShenLevel > 0 and Level >= 1000, HuaShenLevel is shown with the
            // HuaShenLvl sprite instead.
            bool bDianFeng = chatInfo.Level > 350; // 是否在觉醒状态中
            bool bHuaShen = chatInfo.HuaShenLevel > 0 && chatInfo.Level >= 1000; // 是否已经化神

            UISprite spriteLevel = mLevel.GetComponentInChildren<UISprite>();

            if (spriteLevel == null)
            {
                // Returns from the whole method, so a level label without a child sprite also
                // skips the drag-scroll update below.
                return;
            }

            if (bHuaShen)
            {
                UIManager.SetLabel(mLevel, chatInfo.HuaShenLevel.ToString());
                UIManager.SetSprite(spriteLevel, HuaShenLvl);
            }
            else
            {
                // 处于巅峰状态时，等级减政
                if (bDianFeng)
                {
                    UIManager.SetLabel(mLevel, (chatInfo.Level - 350).ToString());
                }
                else
                {
                    UIManager.SetLabel(mLevel, chatInfo.Level.ToString());
                }

                // 根据 觉醒 的状态，设置等级显示的图片
                UIManager.SetSprite(spriteLevel, bDianFeng ? DianFengLvl : NormalLvl);
            }
        }

        // Drag-scroll stays on only for bubbles that are not in a chat window; this matches the
        // switch in SetChatWindow.
        UIDragScrollView myView = this.gameObject.GetComponent<UIDragScrollView>();
        if (myView != null)
        {
            myView.enabled = m_ChatWindow == null;
        }
    }


    private void SetPeiShiInfo(ChatInfo vInfo)
    {
        // 设置头像挂件
        if (mHeadPeiShi != null)
        {
            // The head ornament is sized to its own sprite; the chat-frame ornament below is
            // chosen by the sender side.
            PeiShiDatacs.SetPeiShi_Head(mHeadPeiShi, vInfo.HeadPeiShiId);
            mHeadPeiShi.MakePixelPerfect();
        }

        // 设置聊天框挂件
        if (mBackGround != null)
        {
            if (vInfo.IsMainPlayerSend == true)
                PeiShiDatacs.SetPeiShi_Chat(mBackGround, vInfo.ChatPeiShiId, true);
            else
                PeiShiDatacs.SetPeiShi_Chat(mBackGround, vInfo.ChatPeiShiId, false);
        }
    }

    /// <summary>
    /// Header layout for guild-horn messages. It is fixed to the region channel, laid out left to
    /// right, and uses color index 0, with no server or time label. mChannelBg must be bound
    /// because its flip is set without a check.
    /// </summary>
    public void SetChatBoardInfoForGuildHorn(int vipLvl, string playerName, int playerLevel, int menpai, int sex)
    {
        Vector3 namePos = Vector3.zero;
        if (mChannal != null)
        {
            namePos = mChannal.transform.localPosition;
        }

        int sign = 1;
        int index = 0;

        // 对消息频道进行赋值
        if (mChannal != null)
        {
            mChannal.text = ChatTool.GetChannelLabel(EChannalType.EChannalType_Region);

            namePos.x += sign * (mChannal.width + Channel_Vip_Offset);

            if (mChannelBg)
            {
                mChannelBg.spriteName = ChatTool.GetChannalSprite(EChannalType.EChannalType_Region);
                mChannelBg.MakePixelPerfect();
            }

            mChannal.enabled = false;
            mChannelBg.flip = UIBasicSprite.Flip.Nothing;

            if (mShoutSpecialBg)
            {
                mShoutSpecialBg.alpha = 1;
            }
        }

        // vip
        if (mVIPLabel != null)
        {
            mVIPLabel.gameObject.SetActive(vipLvl > 0);

            if (vipLvl > 0)
            {
                StringBuilder sBuilder = MyStrBuilder.Get();
                sBuilder.Append("V");
                sBuilder.Append(vipLvl);
                string strVIP = sBuilder.ToString();
                MyStrBuilder.Recycle(sBuilder);

                UIManager.SetLabel(mVIPLabel, strVIP);

                if (mChannal != null)
                {
                    mVIPLabel.transform.localPosition = namePos;
                    namePos.x += sign * (mVIPLabel.width + Vip_Name_Offset);
                }
            }
        }

        // 设置玩家姓名
        if (mName != null)
        {
            UIManager.SetLabel(mName, playerName);
            UIManager.SetLabelColor(mName, ColorManager.ChatNameColor[index]);

            if (mChannal != null)
            {
                mName.transform.localPosition = namePos;
                namePos.x += sign * (mName.width + Name_Server_Offset);
            }
        }
        GameManager.Instance.SetHeadIcon(mHeadIcon, menpai, sex);
        // The head icon's collider is disabled, so this bubble cannot open the player-detail flow
        // in OnHeadIconBtnClick. The icon needs a BoxCollider.
        mHeadIcon.GetComponent<BoxCollider>().enabled = false;

        // 等级
        if (mLevel != null)
        {
            bool bDianFeng = playerLevel > 350; // 是否在觉醒状态中

            // 处于临时巅峰状态时，等级减政
            if (bDianFeng)
            {
                UIManager.SetLabel(mLevel, (playerLevel - 350).ToString());
            }
            else
            {
                UIManager.SetLabel(mLevel, playerLevel.ToString());
            }

            // 根据 觉醒 的状态，设置等级显示的图片                
            UISprite sprite = mLevel.GetComponentInChildren<UISprite>();
            if (sprite != null)
            {
                UIManager.SetSprite(sprite, bDianFeng ? DianFengLvl : NormalLvl);
            }
        }
    }

    /// <summary>
    /// Sets the string as it is, after Init clears the previous state; no emotion or link parsing
    /// is done before sizing.
    /// </summary>
    public void SetTextForGuildHorn(string str)
    {
        Init();

        string labelText = str;
        UIManager.SetLabel(mLabel, labelText);

        this.AutoChangeSize();
    }

    /// <summary>
    /// 初始化聊天内容
    /// </summary>
    /// <param name="chatInfo">聊天信息</param>
    public void SetText(ChatInfo chatInfo)
    {
        // Init also clears m_UrlDataList, so SetUrlData below starts from an empty list.
        Init();

        // 如果包含url信息，保存url数据
        SetUrlData(chatInfo.UrlData);

        // 记录聊天内容真实string
        string chatText = chatInfo.Contents;

        // 如果有大表情，onlabel不显示。
        if (chatInfo.EmotionId > 0 && m_ChatWindow == null)
        {
            // Outside a window, a message that has a big emotion shows only the big sprite, so the
            // body text is emptied.
            chatText = "";
        }

        // 判断包含名字。是则添加相应数据
        // 此处步骤不可更改！！！ 否则用于计算空格的前面字符串改变了
        if (IsContainName)
        {
            // The prefix is VIP text, then [server] if IsKuaFu is set, then [name]. For example
            // Vip 2 with no server gives "V2[Name]". Link offsets and the sound icon position are
            // measured against this prefix.
            StringBuilder sBuilder = MyStrBuilder.Get();

            // 如果包含vip
            if (mVIPLabel != null && chatInfo.Vip > 0)
            {
                mVIPLabel.gameObject.SetActive(true);
                sBuilder.Append(mVIPLabel.text);
            }

            if (chatInfo.IsKuaFu)
            {
                sBuilder.Append("[");
                sBuilder.Append(chatInfo.ServerName);
                sBuilder.Append("]");
            }

            // 添加名字
            sBuilder.Append("[");
            sBuilder.Append(chatInfo.Name);
            sBuilder.Append("]");

            string fulltext = sBuilder.ToString();

            // The sound icon is placed just past the printed prefix, offset by its original x from
            // Awake.
            float textWidth = NGUIText.CalculatePrintedSize(fulltext).x + SoundSpriteOffsetX;
            // 包含语音时，扣除三个空格
            if (chatInfo.IsSoundChat)
            {
                // NGUIText全局设置

                ChatTool.SetUpNGUIText(mLabel);

                if (m_SoundSprite != null)
                {
                    m_SoundSprite.transform.localPosition = new Vector3(textWidth, 0.0f, 0.0f);
                    m_SoundSprite.gameObject.SetActive(true);
                }

                // Three plain spaces reserve room in the text for the sound icon.
                sBuilder.Append("   ");
            }

            // 修改 url 数据的 startpos
            fulltext = sBuilder.ToString();
            // Server link offsets are relative to the message content, so they are shifted by the
            // prefix length before the content is appended.
            ChatTool.ResetUrlDataStartPosition(m_UrlDataList, 0, 0, fulltext.Length);

            // 加上 聊天内容
            sBuilder.Append(chatText);
            // 更新聊天内容
            fulltext = sBuilder.ToString();

            MyStrBuilder.Recycle(sBuilder);

            chatText = fulltext;
        }

        // 如果是聊天窗口，不添加起始空格，已经名字
        if (m_ChatWindow != null)
        {
            // The placeholder prefix reserves room for the channel label overlay; link offsets
            // shift by its length (five characters).
            chatText = ChannelReplaceStr + chatText;

            ChatTool.ResetUrlDataStartPosition(m_UrlDataList, 0, 0, ChannelReplaceStr.Length);
        }


        // 解析链接信息
        chatText = MakeEmotionEnabled(chatText);
        // 替换 聊天内容中的超链接  [\sid\c:name\f:mapId:x,y]
        chatText = ReplaceUrlData(chatInfo, chatText);

        // 根据发言人和内容头像判断聊天文本的颜色
        // index 为 0 ，聊天窗口中
        int wndIndex = m_ChatWindow == null ? 0 : 1;
        // index 为 1 ，不是主角
        int mainPlayerIndex = chatInfo.Guid > 0 ? 1 : 0;
        if (chatInfo.IsRobot)
        {
            mainPlayerIndex = 1;
        }

        chatText = ChatTool.SetTextColor(ChatTool.GetChannalColor(chatInfo.Channal, (mainPlayerIndex << 1) | wndIndex), chatText);

        // 聊天窗口中，删除约定的内容
        if (m_ChatWindow != null)
        {
            // The placeholder is found again after coloring and rewrapped in a zero-alpha color
            // tag. It keeps its width but is not drawn, so the channel label shows through.
            int indexStart = chatText.IndexOf(ChannelReplaceStr);
            int replaceLength = ChannelReplaceStr.Length;
            chatText = chatText.Remove(indexStart, replaceLength);

            chatText = chatText.Insert(indexStart, ChatTool.SetTextColor("[00000000]", ChannelReplaceStr));


            int index = chatText.IndexOf(RETURN_STRING);
            // When the first line break falls at index 10, the channel and VIP labels are placed
            // one row lower; otherwise they go on the first row.
            if (index == 10)
            {
                mChannal.transform.localPosition = new Vector3(5, -36);
            }
            else
            {
                mChannal.transform.localPosition = new Vector3(5, -10);
            }

            // The VIP text in the body is hidden the same way and the VIP label is placed over it.
            // This needs the mVIPLabel text set earlier by SetChatBoardInfo.
            if (chatInfo.Vip > 0)
            {
                indexStart = chatText.IndexOf(mVIPLabel.text);
                if (indexStart >= 0)
                {
                    replaceLength = mVIPLabel.text.Length;
                    chatText = chatText.Remove(indexStart, replaceLength);

                    chatText = chatText.Insert(indexStart, ChatTool.SetTextColor("[00000000]", mVIPLabel.text));

                    if (index == 10)
                    {
                        mVIPLabel.transform.localPosition = new Vector3(50, -26);
                    }
                    else
                    {
                        mVIPLabel.transform.localPosition = new Vector3(50, 0);
                    }
                }
            }

            // The server and name spans in the body use color entry 1 for clan messages and 0 for
            // others, through inline color tags.
            int indexInArray = chatInfo.Channal == Shark.EChannalType.EChannalType_Clan ? 1 : 0;

            // 设置服务器名
            if (chatInfo.IsKuaFu)
            {
                indexStart = chatText.IndexOf(chatInfo.ServerName);
                if (indexStart >= 0)
                {
                    replaceLength = chatInfo.ServerName.Length;
                    chatText = chatText.Remove(indexStart, replaceLength);

                    chatText = chatText.Insert(indexStart, ChatTool.SetTextColor(ColorManager.ChatNameColor[indexInArray], chatInfo.ServerName));
                }
            }

            // 设置姓名颜色
            if (!string.IsNullOrEmpty(chatInfo.Name))
            {
                StringBuilder sBuilder = MyStrBuilder.Get();
                sBuilder.Append("[");
                sBuilder.Append(chatInfo.Name);
                sBuilder.Append("]");
                string tmpName = sBuilder.ToString();
                MyStrBuilder.Recycle(sBuilder);

                indexStart = chatText.IndexOf(tmpName);
                if (indexStart >= 0)
                {
                    replaceLength = tmpName.Length;
                    chatText = chatText.Remove(indexStart, replaceLength);

                    chatText = chatText.Insert(indexStart, ChatTool.SetTextColor(ColorManager.ChatNameColor[indexInArray], tmpName));
                }
            }
        }

        UIManager.SetLabel(mLabel, chatText);

        // handle touch event
        NGUITools.AddWidgetCollider(mLabel.gameObject);
        // After the collider is fitted to the widget, its height is set to the label height plus
        // 20 so taps near the edges still register.
        BoxCollider collider = mLabel.GetComponent<BoxCollider>();
        if (collider != null)
        {
            collider.size = new Vector3(collider.size.x, mLabel.height + 20);
        }
    }

    /// <summary>
    /// 解析用户发送聊天内容： [71] 为表情字符串       <symbol>表情
    /// 设置对象的大小和位置
    /// 
    /// 带表情的聊天较为特殊  客户端制作的为： Label（空的或者仅为其他组成部分） + Emtion
    /// 服务器端只传过来指定的表情字符。
    /// 所以步骤是  先实例化表情。 然后遍历字符串，解析表情信息，处理换行情况和解析出文本中其他链接数据。
    /// 最后返回实际显示文本。
    /// 
    /// !!!：note 切忌在该函数中使用 SetText函数，会修改到ShowingContent!!!
    /// </summary>
    /// <param name="fulltext"> 服务器端传过来的文本 </param>
    /// <returns> 返回的文本可以显示</returns>
    private string MakeEmotionEnabled(string fulltext)
    {
        // Measurement settings are loaded from the label before any emotion space is calculated.
        mLabel.text = SPACE_STRING;
        ChatTool.SetUpNGUIText(mLabel);

        int startPos = 0, endPos = 0;
        string saveString = "";
        string shortText = fulltext;
        string emotionStr = fulltext;
        /// 表情下标
        int emotionIdx = 0;

        // Each pass handles the next emotion token in shortText. CalculateEmotionSpace may insert
        // line breaks and gives the sprite's x and row height. The token is then replaced by
        // SPACE_STRING, so the loop ends once no tokens remain.
        while (ChatTool.IsContainEmotion(shortText, emotionStr, out startPos, out endPos, out saveString))
        {
            Vector2 LabalEmoEmptySpace;
            int nNextLineNum;
            List<UrlData> listUrl;
            CalculateEmotionSpace(ref shortText, saveString, out LabalEmoEmptySpace, out nNextLineNum, out listUrl);
            // 设置每一行的表情行间距
            m_ChatTextHeight = LabalEmoEmptySpace.y > 0.1f ? LabalEmoEmptySpace.y : m_ChatTextHeight;

            // The token's start is searched again because CalculateEmotionSpace may have inserted
            // line breaks ahead of it; endPos is the first ']' after that start.
            startPos = shortText.IndexOf(saveString);
            endPos = startPos + shortText.Substring(shortText.IndexOf(saveString)).IndexOf("]");
            // 根据获取到的internalStr获取对应的Id
            string internalStr = saveString.Substring(2).Replace("]", "");

            /// 表情的ID
            int emotionInt = -1;
            // An id that does not parse becomes -1 and goes to the same lookup as any other id.
            if (int.TryParse(internalStr, out emotionInt) == false)
            {
                emotionInt = -1;
            }

            FB_ChatExpression emotionData = FB_ChatExpressionProvider.Instance.GetDataById(emotionInt);
            if (emotionData == null)
            {
                LogModule.ErrorLog("Emotion Id Is Not Find !");
                int oldTextLength = shortText.Length;
                // For an unknown id the token is removed with no placeholder, and link offsets
                // after startPos shift by the negative length change.
                shortText = shortText.Substring(0, startPos) + shortText.Substring(endPos + 1);
                ChatTool.ResetUrlDataStartPosition(m_UrlDataList, 0, startPos, shortText.Length - oldTextLength);
            }
            else
            {
                GameObject expressObj = null;

                // Children of the emotion root are reused in order, by emotionIdx; a new instance
                // is made from the prefab only when the pool runs out.
                if (mEmotionRoot.childCount > emotionIdx)
                {
                    expressObj = mEmotionRoot.GetChild(emotionIdx).gameObject;
                    expressObj.SetActive(true);
                }

                if (expressObj == null)
                {
                    expressObj = GameObject.Instantiate(EmotionPrefab) as GameObject;
                }

                expressObj.name = emotionInt.ToString();
                UISprite sprite = expressObj.GetComponent<UISprite>();
                if (sprite == null)
                {
                    LogModule.ErrorLog("UISprite is not Find !");
                }
                // The first frame is Icon + "01", and the animation cycles sprites named with the
                // Icon prefix at Frames per second.
                sprite.spriteName = emotionData.Icon + "01";
                sprite.pivot = UIWidget.Pivot.BottomLeft;
                sprite.MakePixelPerfect();
                // The aspect ratio is freed so the sprite can be forced to an EmotionWidth square
                // regardless of its atlas size.
                sprite.keepAspectRatio = UIWidget.AspectRatioSource.Free;
                sprite.width = EmotionWidth;
                sprite.height = EmotionWidth;

                UISpriteAnimation sa = expressObj.GetComponent<UISpriteAnimation>();
                if (sa == null)
                {
                    sa = expressObj.AddComponent<UISpriteAnimation>();
                }
                sa.framesPerSecond = emotionData.Frames;
                sa.namePrefix = emotionData.Icon;
                sa.ResetToBeginning();

                // 将表情相关的事件关闭
                UIDragScrollView dragView = expressObj.GetComponent<UIDragScrollView>();
                if (dragView != null)
                {
                    dragView.enabled = false;
                }

                UIButton btn = expressObj.GetComponent<UIButton>();
                if (btn != null)
                {
                    btn.enabled = false;
                }

                BoxCollider collider = expressObj.GetComponent<BoxCollider>();
                if (collider != null)
                {
                    collider.enabled = false;
                }

                // 定义好位置
                expressObj.transform.parent = mEmotionRoot.gameObject.transform;
                // x comes from CalculateEmotionSpace. y is the negative row height plus
                // EmotionOffsetY, measured from the top of the emotion root with a bottom-left
                // pivot.
                expressObj.transform.localPosition = new Vector3(LabalEmoEmptySpace.x, -m_ChatTextHeight + EmotionOffsetY, 0);
                expressObj.transform.localRotation = Quaternion.identity;
                expressObj.transform.localScale = Vector3.one;

                saveString = shortText.Substring(endPos + 1);

                // 调整Url链接数据的起始位置
                int oldLength = shortText.Length;

                // 调整链接数据开始位置
                shortText = shortText.Substring(0, startPos) + SPACE_STRING + shortText.Substring(endPos + 1);

                int newLength = shortText.Length;

                ChatTool.ResetUrlDataStartPosition(m_UrlDataList, 0, startPos, newLength - oldLength);

                emotionIdx++;
            }
        }
        return shortText;
    }

    /// <summary>
    /// 计算 单个或一组表情带来的左侧空格
    /// </summary>
    /// <param name="text"></param>
    /// <param name="LeftSideSpace"></param>
    private void CalculateEmotionSpace(ref string text, string symbol, out Vector2 LeftSideSpace, out int nNextLineNum, out List<UrlData> list)
    {
        // Walks the text with NGUI markup stripped, up to the emotion token, measuring the printed
        // height of the current line each step. A height above LabelHeight means NGUI wrapped, so
        // a line is counted and the line start moves back one character. The outputs are the
        // sprite's x within its line and its accumulated y.
        nNextLineNum = 0;

        LeftSideSpace = Vector2.zero;

        list = new List<UrlData>();

        string strStripText = NGUIText.StripSymbols(text);

        int nSymbolId = strStripText.IndexOf(symbol);

        // 计算字符个数
        int nStripTextIndex = 0;

        // 计算是否需要换行
        for (int nTextIndex = nStripTextIndex; nTextIndex <= nSymbolId; nTextIndex++)
        {
            // 计算 字符串 nStripTextIndex ---> nTextIndex 的行Y轴的长度
            float vTempHeight = NGUIText.CalculatePrintedSize(strStripText.Substring(nStripTextIndex, nTextIndex - nStripTextIndex)).y;

            // 判断字符串是否存在换行字符
            if (nTextIndex == nSymbolId)
            {
                // 在字符串尾部追加SpaceString，判断表情是否需要换行
                float vSymbolHeight = NGUIText.CalculatePrintedSize(strStripText.Substring(nStripTextIndex, nTextIndex - nStripTextIndex)
                    + SPACE_STRING).y;

                // Case one: the text before the token has already wrapped. The new line starts one
                // character back, and x is the width of that fragment (or LabelWidth minus it for
                // other pivots).
                if (vTempHeight > LabelHeight)
                {
                    nNextLineNum++;
                    // 优化skype定义记录换行后的下标
                    nStripTextIndex = nTextIndex - 1;
                    // 优化skype定义记录换行后的左侧偏移属性
                    if (mLabel.pivot == UIWidget.Pivot.TopLeft)
                    {
                        LeftSideSpace.x = NGUIText.CalculatePrintedSize(strStripText.Substring(nStripTextIndex, nTextIndex - nStripTextIndex)).x;
                    }
                    else
                    {
                        LeftSideSpace.x = LabelWidth - NGUIText.CalculatePrintedSize(strStripText.Substring(nStripTextIndex, nTextIndex - nStripTextIndex)).x;
                    }

                    LeftSideSpace.y += LabelHeight;
                }
                else if (vSymbolHeight > LabelHeight)
                {
                    nNextLineNum++;
                    // 优化skype定义记录换行后的左侧偏移属性
                    LeftSideSpace.x = 0;
                    // 优化skype定义记录换行后的下标
                    nStripTextIndex = nTextIndex;

                    LeftSideSpace.y += LabelHeight;
                }
                else
                {
                    if (mLabel.pivot == UIWidget.Pivot.TopLeft)
                    {
                        LeftSideSpace.x = NGUIText.CalculatePrintedSize(strStripText.Substring(nStripTextIndex, nTextIndex - nStripTextIndex)).x;
                    }
                    else
                    {
                        LeftSideSpace.x = LabelWidth - NGUIText.CalculatePrintedSize(strStripText.Substring(nStripTextIndex, nTextIndex - nStripTextIndex)).x;
                    }
                }

                // 表情调整范围  1*2
                LeftSideSpace.y += LabelHeight * 2;
                // If the current line already holds a placeholder from an earlier emotion, one row
                // is taken back and no breaks are inserted, so emotions on the same line share
                // their height.
                if (strStripText.Substring(nStripTextIndex, nTextIndex - nStripTextIndex).Contains(SPACE_STRING))
                {
                    LeftSideSpace.y -= LabelHeight;
                    return;
                }
                // A break goes in at the line start, plus a second one when a wrap happened; link
                // offsets shift by the break length each time.
                text = text.Insert(nStripTextIndex, RETURN_STRING);

                ChatTool.ResetUrlDataStartPosition(m_UrlDataList, 0, nStripTextIndex, RETURN_STRING.Length);

                if (nNextLineNum != 0)
                {
                    text = text.Insert(nStripTextIndex, RETURN_STRING);
                    ChatTool.ResetUrlDataStartPosition(m_UrlDataList, 0, nStripTextIndex, RETURN_STRING.Length);
                }
            }
            else
            {
                if (vTempHeight > LabelHeight)
                {
                    nNextLineNum++;
                    LeftSideSpace.y += LabelHeight;
                    // 优化skype定义记录换行后的下标
                    nStripTextIndex = nTextIndex - 1;
                    // When the character before the wrap point is a newline, the new line starts
                    // after it, so the newline is not counted into the next line.
                    if (strStripText[nStripTextIndex].Equals('\n')) nStripTextIndex++;
                    continue;
                }
            }
        }
    }

    /// <summary>
    /// 设置大表情
    /// </summary>
    public void SetBigEmotion(int nEmotionId)
    {
        // The big sprite is hidden before any early return, so a reused bubble never keeps the
        // previous message's big emotion.
        if (mBigEmotionSp == null)
        {
            return;
        }

        mBigEmotionSp.gameObject.SetActive(false);

        // Id 0 is not rejected here and goes to the table lookup; only negative ids and
        // chat-window bubbles skip it.
        if (nEmotionId < 0)
        {
            return;
        }

        // 聊天窗口不显示情景表情
        if (m_ChatWindow != null)
        {
            return;
        }

        FB_EmotionBase tmpEmotion = FB_EmotionBaseProvider.Instance.GetDataById(nEmotionId);
        if (tmpEmotion == null)
        {
            return;
        }

        mBigEmotionSp.gameObject.SetActive(true);
        mBigEmotionSp.spriteName = tmpEmotion.SpriteName;
        if (mBigEmotionSp.GetAtlasSprite() != null)
        {
            mBigEmotionSp.MakePixelPerfect();
        }

        // view 的 大小要出去一定的边界空白
        mBackGround.width = mBigEmotionSp.width + BigEmotionOffsetX;
        mBackGround.height = mBigEmotionSp.height + BigEmotionOffsetY;

        if (mShoutSpecialBg)
        {
            mShoutSpecialBg.height = mBackGround.height + 50;
        }
    }

    /// <summary>
    /// 保存服务器传送过来的超链接信息
    /// </summary>
    /// <param name="url"></param>
    private void SetUrlData(List<UrlData> url)
    {
        //添加UrlInfo数据，剔除默认数据
        if (url == null) return;

        // Appends the entry that CloneUrlData produces for each server link. A null list leaves
        // m_UrlDataList empty, as Init cleared it.
        for (int i = 0; i < url.Count; ++i)
        {
            m_UrlDataList.Add(ChatTool.CloneUrlData(url[i]));
        }
    }

    /// <summary>
    /// Rewrites each link span with its ShowStr, in list order, and shifts the offsets of the later
    /// links by any length change.
    /// </summary>
    private string ChangeUrldataShowName(string full)
    {
        for (int i = 0; i < m_UrlDataList.Count; ++i)
        {
            int nOldLeagth = full.Length;

            // 移除完整显示的数据
            full = full.Remove(m_UrlDataList[i].StartPos, m_UrlDataList[i].ShowStr.Length);

            // 添加完整显示的数据
            full = full.Insert(m_UrlDataList[i].StartPos, m_UrlDataList[i].ShowStr);

            // 修改相关的链接信息数据
            ChatTool.ResetUrlDataStartPosition(m_UrlDataList, i + 1, m_UrlDataList[i].StartPos, full.Length - nOldLeagth);
        }

        return full;
    }

    /// <summary>
    /// 替换 聊天内容中的超链接
    /// </summary>
    /// <param name="chatInfo"></param>
    /// <param name="full"></param>
    /// <returns></returns>
    private string ReplaceUrlData(ChatInfo chatInfo, string full)
    {

        for (int i = 0; i < m_UrlDataList.Count; ++i)
        {
            string space = "";
            // Two links that touch, where one ends exactly where the next starts, get a single
            // space after the first so their markup stays apart.
            if (m_UrlDataList.Count > (i + 1) && m_UrlDataList[i].StartPos + m_UrlDataList[i].ShowStr.Length == m_UrlDataList[i + 1].StartPos)
            {
                space = " ";
            }

            //移除多余颜色符号
            string tempstr = "";
            int tempPos = m_UrlDataList[i].StartPos;
            int count = 0;
            // Collects the span from StartPos until every ShowStr character has been matched.
            // Characters in between, such as inserted line breaks, are absorbed; for example
            // ShowStr "ab" over text "a\nb" yields "a\nb" with count 3. The scan stops at the end
            // of the text.
            for (int j = 0; j < m_UrlDataList[i].ShowStr.Length; j++)
            {
                if (tempPos + count >= full.Length)
                {
                    break;
                }
                tempstr += full[tempPos + count].ToString();
                if (!full[tempPos + count].Equals(m_UrlDataList[i].ShowStr[j]))
                {
                    j--;
                }
                count++;
            }

            //同步Url物品颜色
            int nOldLeagth = full.Length;
            // The span is cut at its real length, colored by link type, and reinserted as full
            // link markup plus the separator space.
            m_UrlDataList[i].ShowStr = tempstr;
            full = full.Remove(m_UrlDataList[i].StartPos, m_UrlDataList[i].ShowStr.Length);
            tempstr = ChatTool.SetURLColor(ChatTool.GetUrlString(m_UrlDataList[i]), tempstr);
            m_UrlDataList[i].ShowStr = tempstr;
            full = full.Insert(m_UrlDataList[i].StartPos, ChatTool.GetFullUrlString(m_UrlDataList[i]) + space);

            // 修改下一个链接显示名的位置信息
            ChatTool.ResetUrlDataStartPosition(m_UrlDataList, i + 1, m_UrlDataList[i].StartPos, full.Length - nOldLeagth);
        }

        // The first "[Name]" in the text becomes a Friend link. It carries the Guid, or a fixed
        // string for robots, and is colored with MainChatNameColor. The record is added with
        // StartPos 0.
        if (IsContainName)
        {
            // url名字超链放在前端处理
            StringBuilder sBuilder = MyStrBuilder.Get();
            sBuilder.Append("[");
            sBuilder.Append(chatInfo.Name);
            sBuilder.Append("]");
            string name = sBuilder.ToString();
            MyStrBuilder.Recycle(sBuilder);

            // 只有当该聊天的Guid>0时才添加url
            if (chatInfo.Guid > 0 || chatInfo.IsRobot)
            {
                string nameUrlStr = name;
                int startPos = full.IndexOf(name);
                if (startPos >= 0)
                {
                    full = full.Remove(startPos, name.Length);
                    UrlData urlData = ChatTool.CreateUrlData(name, 0, Shark.EChatUrlType.Friend, (chatInfo.IsRobot) ? "007" : chatInfo.Guid.ToString());

                    string fullUrlStr = ChatTool.GetFullUrlString(urlData);
                    nameUrlStr = ChatTool.SetTextColor(ColorManager.MainChatNameColor, fullUrlStr);

                    // A space follows the name link when the first server link starts right where
                    // the name ends.
                    string space = m_UrlDataList.Count > 0 && m_UrlDataList[0].StartPos == name.Length ? " " : "";

                    full = full.Insert(startPos, nameUrlStr + space);

                    m_UrlDataList.Add(urlData);
                }
            }
        }

        return full;
    }

    /// <summary>
    /// 自动改变内容自己和背景的size
    /// </summary>
    private void AutoChangeSize()
    {
        // Reads the label's printed width and height to shrink the background and to grow it row
        // by row.
        ChatTool.SetUpNGUIText(mLabel);
        if (mBackGround != null)
        {
            int nLabelTotalWidth = Mathf.CeilToInt(NGUIText.CalculatePrintedSize(mLabel.text).x);
            int nLabelTotalHeight = Mathf.CeilToInt(mLabel.height);

            // With emotions present, text of up to two lines counts as short; without them,
            // strictly under two lines. Short bubbles lose their unused width. For example with
            // LabelWidth 300 and text 180 wide, the background shrinks by 120, and right-side
            // bubbles move the label 120 right to stay flush.
            if (NGUITools.GetActiveChildCount(mEmotionRoot) > 0)
            {
                // 聊天内容背后带有表情，则LabelWidth + space 才是一行显示的最大值
                if (nLabelTotalHeight <= LabelHeight * 2)
                {
                    if (isRight)
                        mLabel.transform.localPosition += new Vector3(LabelWidth - nLabelTotalWidth, 0, 0);
                    mBackGround.width -= (LabelWidth - nLabelTotalWidth);
                }
            }
            else if (nLabelTotalHeight < LabelHeight * 2)
            {
                if (isRight)
                    mLabel.transform.localPosition += new Vector3(LabelWidth - nLabelTotalWidth, 0, 0);
                mBackGround.width -= (LabelWidth - nLabelTotalWidth);
            }

            // Extra height is whole rows beyond the first, by integer division. With LabelHeight
            // 26 a 78-high label adds 52 and a 26-high label adds 0; a label shorter than one row
            // gives -26.
            int addHeight = LabelHeight * (nLabelTotalHeight / LabelHeight - 1);
            mBackGround.height = m_BaseHeight + addHeight;

            if (mShoutSpecialBg)
            {
                mShoutSpecialBg.height = 115 + addHeight;
            }
        }
    }

    /// <summary>
    /// Cross-server senders only get a message tip. For everyone else the tip position and a copy
    /// of the chat info go to PlayerDataPool. Robots open PlayerDetail locally, and other players
    /// are requested from the server by SendGuid.
    /// </summary>
    public void OnHeadIconBtnClick()
    {
        if (this.m_CacheChatInfo.IsKuaFu)
        {
            MessageTipManager.ShowTips(2234);
            return;
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundId.InformationMsg_Shou_S, 1.0f);

        Vector3 tipPos = UIRoot.list[0].transform.InverseTransformPoint(mHeadIcon.cachedTransform.TransformPoint(Vector3.zero));
        GameManager.gameManager.PlayerDataPool.ChatUrlPosition = tipPos;

        ChatInfo cachedInfo = new ChatInfo();
        cachedInfo.Init(m_CacheChatInfo);

        GameManager.gameManager.PlayerDataPool.CacheChatInfo = cachedInfo;

        if (this.m_CacheChatInfo.IsRobot)
        {
            UIManager.ShowUI(UIInfo.PlayerDetail, OpenUIOnCall_PlayerDetail, new object[] { true, this.m_CacheChatInfo });
            return;
        }

        // 向服务器请求聊天Guid对应玩家的详细信息
        Shark.CG_ChatUserInfo_Ask askMessage = new Shark.CG_ChatUserInfo_Ask();
        askMessage.Guid = SendGuid;
        NetworkSystem.Instance.SendMessage(askMessage);
    }

    /// <summary>
    /// 打开界面后的回调
    /// </summary>
    private static void OpenUIOnCall_PlayerDetail(bool bSync, object[] vParam)
    {
        // Runs after PlayerDetail opens. vParam must hold a bool robot flag and the ChatInfo, as
        // passed by OnHeadIconBtnClick.
        GameObject isNull = UIManager.GetUIByUIInfo(UIInfo.PlayerDetail);
        if (isNull == null)
        {
            return;
        }
        PlayerDetailLogic mUI = ComponentFactory.Inst.GetComponent<PlayerDetailLogic>(isNull, null);

        mUI.IsRobot = (bool)vParam[0];
        mUI.SetRobotInfo(vParam[1] as ChatInfo);
        mUI.UpdatePosition(true);
    }

    /// <summary>
    /// Decides the side from the object name containing "right". It also writes the result to
    /// PlayerDataPool.FriendTip on every call.
    /// </summary>
    private bool IsRight()
    {
        if (gameObject.name.Contains("right"))
        {
            GameManager.gameManager.PlayerDataPool.FriendTip = true;
            return true;
        }
        GameManager.gameManager.PlayerDataPool.FriendTip = false;
        return false;
    }
}
