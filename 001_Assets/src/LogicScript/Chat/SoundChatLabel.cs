/*
 * Fills one voice-chat row from a ChatInfo, sizes its bubble to the text and the recording length,
 * and animates the speaker icon while that recording plays. SetChatInfo re-binds the widgets and
 * restores the widths and positions cached in Awake. It then chains the channel, VIP, name, server
 * and time labels outward from the channel label, applies the head and bubble decorations, and
 * resizes the bubble last. The sound button plays, stops or queues the recording through
 * ChatManager. The tween starts when Event_PlayChatSound carries this row's sound guid, and Update
 * ends it after the recording length. The last started tween pair sits in static fields shared by
 * every row, so a new playback can reset it.
 */
using System;
using Shark;

using UnityEngine;

internal class SoundChatLabel : ComponentBase
{
    private UILabel m_Label;
    private UILabel m_Channal;
    private UISprite mChannelBg;
    private UILabel m_VIPLabel;
    private UISprite m_DaWanKaIcon;
    private UILabel m_UserName;
    private UILabel m_Level;
    private UISprite m_HeadIcon;
    private UISprite m_HeadPeiShi;
    private UISprite m_BackGround;
    private UISprite m_SoundSprite;
    private UILabel m_SoundLength;
    private UILabel m_SendTime;
    private TweenColor m_TweenColor;
    private TweenScale m_TweenScale;
    private UILabel m_FriendVip;
    private UILabel m_ServerName;
    private UISprite mShoutSpecialBg;
    /// <summary>
    /// Lower bound used in AutoChangeSize for both the measured text width and the sound button
    /// width.
    /// </summary>
    private float MinWidth = 70f;
    /// <summary>
    /// Height of one text line; AutoChangeSize uses it to count lines and to pad the bubble height.
    /// </summary>
    private int LabelHeight = 26;
    /// <summary>
    /// Replaced in Awake by the sound sprite's prefab width, which then becomes the widest the
    /// sound button can grow.
    /// </summary>
    private float SoundMaxWidth = 190f;
    /// <summary>
    /// Stays -1 until SetChatInfo; sent in the user info request when the head icon is clicked.
    /// </summary>
    private long SendGuid = -1;
    /// <summary>
    /// True for the player's own messages; the label is then shifted right after the bubble
    /// shrinks.
    /// </summary>
    private bool isRight = false;
    /// <summary>
    /// These four hold prefab values captured once in Awake, so each SetChatInfo on a reused row
    /// starts again from the same baseline.
    /// </summary>
    private float LabelPosX = 0;
    private int SoundSpriteHeight = 0;
    private int BackGroundWidth = 0;
    private int LabelWidth = 0;
    /// <summary>
    /// Matched against the Event_PlayChatSound guid and passed to ChatManager to play, stop or
    /// queue this row's recording.
    /// </summary>
    private ulong SoundDataGuid = 0;
    private string SoundData = null;
    /// <summary>
    /// Compared with elapsed Time.time, so it is in seconds; it drives the button width, the shown
    /// length and how long the tween runs.
    /// </summary>
    private float SoundDataLength = 1.0f;
    /// <summary>
    /// Set when playback starts; Update checks Time.time - PlayStartTime against SoundDataLength to
    /// end the tween.
    /// </summary>
    private bool IsPlaySound = false;
    private float PlayStartTime = 0;

    private float NameOffsetX = 4;
    private float TimeOffsetX = 10;
    private float VipPosX = -24;
    private float KuaFuPosX = -80;
    private float NormalPosX = -30;
    /// <summary>
    /// Gaps added after the channel, VIP, name and server labels while SetChatBoardInfo advances
    /// its running offset.
    /// </summary>
    private int Channel_Vip_Offset = 4;
    private int Vip_Name_Offset = 4;
    private int Name_Server_Offset = 6;
    private int Server_Time_Offset = 6;
    /// <summary>
    /// Badge sprite names for the level label: the first for levels above 350, the second
    /// otherwise.
    /// </summary>
    private string DianFengLvl = "DianFengLvl_00";
    private string NormalLvl = "DianFengLvl_01";

    private ChatManager ChatManager
    {
        get { return GameManager.gameManager.ChatManager; }
    }

    /// <summary>
    /// Binds widgets from AttributeList slots by fixed index. Slots 17 and 18 are read only when
    /// the list has at least 19 entries, so prefabs without the channel backgrounds still bind.
    /// SetChatInfo calls this again, so the bindings are refreshed for every message.
    /// </summary>
    private void InitInspector()
    {
        AttributeList list = transform.GetComponent<AttributeList>();

        var lstComponent = list.m_lstGameObj;
        if (lstComponent[0] != null)
            m_Label = lstComponent[0].GetComponent<UILabel>();
        if (lstComponent[1] != null)
            m_Channal = lstComponent[1].GetComponent<UILabel>();
        if (lstComponent[2] != null)
            m_VIPLabel = lstComponent[2].GetComponent<UILabel>();
        if (lstComponent[3] != null)
            m_UserName = lstComponent[3].GetComponent<UILabel>();
        if (lstComponent[4] != null)
            m_Level = lstComponent[4].GetComponent<UILabel>();
        if (lstComponent[6] != null)
            m_HeadIcon = lstComponent[6].GetComponent<UISprite>();
        if (lstComponent[7] != null)
            m_HeadPeiShi = lstComponent[7].GetComponent<UISprite>();
        if (lstComponent[8] != null)
            m_BackGround = lstComponent[8].GetComponent<UISprite>();
        if (lstComponent[9] != null)
            m_SoundSprite = lstComponent[9].GetComponent<UISprite>();
        if (lstComponent[10] != null)
            m_SoundLength = lstComponent[10].GetComponent<UILabel>();
        if (lstComponent[11] != null)
            m_SendTime = lstComponent[11].GetComponent<UILabel>();
        if (lstComponent[12] != null)
            m_TweenColor = lstComponent[12].GetComponent<TweenColor>();
        if (lstComponent[13] != null)
            m_TweenScale = lstComponent[13].GetComponent<TweenScale>();
        if (lstComponent[14] != null)
            m_FriendVip = lstComponent[14].GetComponent<UILabel>();
        if (lstComponent[15] != null)
            m_ServerName = lstComponent[15].GetComponent<UILabel>();
        if (lstComponent.Count >= 19)
        {
            if (lstComponent[17] != null)
                mChannelBg = lstComponent[17].GetComponent<UISprite>();
            if (lstComponent[18] != null)
                mShoutSpecialBg = lstComponent[18].GetComponent<UISprite>();
        }

        if (list.m_lstUIButton[0] != null)
            EventDelegate.Add(list.m_lstUIButton[0].onClick, OnHeadIconBtnClick);
        if (list.m_lstUIButton[1] != null)
            EventDelegate.Add(list.m_lstUIButton[1].onClick, OnSoundBtnClick);

        // Exactly three int values mark the friend-chat prefab: value 0 is the shared y, and
        // values 1 and 2 are the x positions used for the fixed name and VIP positions.
        if (list.m_lstIntValue.Count == 3)
        {
            m_IsFriendChat = true;
            m_ResetNamePos = new Vector3(list.m_lstIntValue[1], list.m_lstIntValue[0], 0);
            m_ResetVipPos = new Vector3(list.m_lstIntValue[2], list.m_lstIntValue[0], 0);
        }
        else
        {
            m_IsFriendChat = false;
        }

        if (list.m_lstSprite.Count > 0)
        {
            m_DaWanKaIcon = list.m_lstSprite[0];
        }
    }
    
    /// <summary>
    /// InitInspector must run first, because the cached values below come from the widgets it
    /// binds. Init and AutoChangeSize later restore those values and shrink from them.
    /// </summary>
    public override void Awake()
    {
        InitInspector();

        LabelPosX = m_Label.transform.localPosition.x;
        SoundSpriteHeight = m_SoundSprite.height;
        BackGroundWidth = m_BackGround.width;
        LabelWidth = m_Label.width;
        SoundMaxWidth = m_SoundSprite.width;

        // Registers the play-sound listener; the frame timer is what drives Update.
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Unregisters the listener, so the event manager stops calling back into a destroyed row.
        OnDisable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<ulong>(EEventType.Event_PlayChatSound, OnPlaySound);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<ulong>(EEventType.Event_PlayChatSound, OnPlaySound);
    }

    /// <summary>
    /// Does nothing unless a tween is active. Example: with length 3.2 and a start at 10.0, the
    /// tween is reset on the first frame after time 13.2.
    /// </summary>
    public override void Update()
    {
        if (IsPlaySound == false)
            return;

        if ((Time.time - PlayStartTime) > SoundDataLength)
        {
            IsPlaySound = false;
            ResetTween(m_TweenColor, m_TweenScale);
        }
    }

    /// <summary>
    /// The order matters. Init restores the label position and background width before
    /// SetChatBoardInfo sets the text. AutoChangeSize must run last, because it measures that text
    /// and shrinks the restored width.
    /// </summary>
    public void SetChatInfo(ChatInfo chatInfo)
    {
        InitInspector();

        SendGuid = chatInfo.Guid;
        isRight = chatInfo.IsMainPlayerSend;
        Init();
        SetChatBoardInfo(chatInfo);
        SetPeiShiInfo(chatInfo);

        AutoChangeSize(chatInfo.Channal);
    }

    /// <summary>
    /// Undoes the previous message's shift and shrink so a reused row does not accumulate them. It
    /// also clears the sound state, which SetChatBoardInfo reloads afterwards.
    /// </summary>
    private void Init()
    {
        if (m_Label == null)
        {
            LogModule.ErrorLog("MyChatLabel : memeber 'label' is Null!!");
            return;
        }

        Vector3 pos = m_Label.transform.localPosition;
        pos.x = LabelPosX;
        m_Label.transform.localPosition = pos;

        if (m_BackGround != null)
            m_BackGround.width = BackGroundWidth;

        SoundDataGuid = 0;
        SoundData = null;
        IsPlaySound = false;
    }

    /// <summary>
    /// Starts from the channel label's position and moves a running x offset past each visible
    /// label. With factor -1 for the player's own messages, the chain grows leftward. Example: a
    /// channel width of 40 gives offset.x += -(40 + 4) = -44 before the VIP label is placed.
    /// </summary>
    private void SetChatBoardInfo(ChatInfo chatInfo)
    {
        Vector3 offset = Vector3.zero;
        if (m_Channal)
            offset = m_Channal.transform.localPosition;

        int factor = chatInfo.IsMainPlayerSend ? -1 : 1;
        // Index into ChatNameColor: 1 for the team channel and 0 for any other channel, whoever
        // sent the message.
        int isMe = chatInfo.Channal == EChannalType.CET_Team ? 1 : 0;

        if (m_Channal != null)
        {
            m_Channal.text = ChatTool.GetChannelLabel(chatInfo.Channal);
            offset.x += factor * (m_Channal.width + Channel_Vip_Offset);

            if (mChannelBg)
            {
                mChannelBg.spriteName = ChatTool.GetChannalSprite(chatInfo.Channal);
                mChannelBg.MakePixelPerfect();
            }
            // The shout channel hides the channel text and shows its special background, mirroring
            // the channel sprite for the player's own messages. Other channels hide that
            // background with zero alpha.
            if (chatInfo.Channal == EChannalType.CET_Shout)
            {
                m_Channal.enabled = false;
                if (mChannelBg)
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
                m_Channal.enabled = true;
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

        GameManager.gameManager.PlayerDataPool.QQGameData.SetDaWanKaIcon(m_DaWanKaIcon, chatInfo.QQDataWanKaInfo);

        if (m_VIPLabel != null)
        {
            // The VIP label shows only for Vip > 0, as "V" followed by the number, for example
            // "V7".
            m_VIPLabel.gameObject.SetActive((chatInfo.Vip > 0));

            if (chatInfo.Vip > 0)
            {
                var sb = MyStrBuilder.Get();
                sb.Append("V");
                sb.Append(chatInfo.Vip);
                string str = sb.ToString();
                MyStrBuilder.Recycle(sb);
                UIManager.SetLabel(m_VIPLabel, str);
                m_VIPLabel.transform.localPosition = offset;
                offset.x += factor * (m_VIPLabel.width + Vip_Name_Offset);

                // The friend-chat prefab replaces the computed position with its fixed one, while
                // the offset has still advanced past the label.
                if (m_IsFriendChat)
                {
                    m_VIPLabel.transform.localPosition = m_ResetVipPos;
                }
            }
        }

        if (m_UserName != null)
        {
            UIManager.SetLabel(m_UserName, chatInfo.Name);
            UIManager.SetLabelColor(m_UserName, ColorManager.ChatNameColor[isMe]);
            m_UserName.transform.localPosition = offset;
            offset.x += factor * (m_UserName.width + Name_Server_Offset);

            if (m_IsFriendChat)
            {
                m_UserName.color = m_ResetNameAndTimeColor;
            }
        }

        if (m_ServerName != null)
        {
            // The server label appears only when IsKuaFu is set, and shows the name in square
            // brackets.
            m_ServerName.gameObject.SetActive(chatInfo.IsKuaFu);
            if (chatInfo.IsKuaFu)
            {
                var sb = MyStrBuilder.Get();
                sb.Append("[");
                sb.Append(chatInfo.ServerName);
                sb.Append("]");
                string str = sb.ToString();
                MyStrBuilder.Recycle(sb);
                UIManager.SetLabel(m_ServerName, str);
                UIManager.SetLabelColor(m_ServerName, ColorManager.ChatNameColor[isMe]);
                m_ServerName.transform.localPosition = offset;
                offset.x += factor * (m_ServerName.width + Server_Time_Offset);
            }
        }

        if (m_SendTime != null)
        {
            // SendTime is read as DateTime ticks and shown as zero-padded HH:mm, so 9:05 becomes
            // "09:05". No offset follows, because this is the last label in the chain.
            DateTime dt = new DateTime(chatInfo.SendTime);
            var sb = MyStrBuilder.Get();
            if (dt.Hour < 10)
                sb.Append(0);
            sb.Append(dt.Hour);
            sb.Append(":");
            if (dt.Minute < 10)
                sb.Append(0);
            sb.Append(dt.Minute);
            string ssDateTime = sb.ToString();
            MyStrBuilder.Recycle(sb);
            UIManager.SetLabel(m_SendTime, ssDateTime);
            UIManager.SetLabelColor(m_SendTime, ColorManager.ChatNameColor[isMe]);
            m_SendTime.transform.localPosition = offset;

            if (m_IsFriendChat)
            {
                m_SendTime.color = m_ResetNameAndTimeColor;
            }
        }

        if (m_HeadIcon != null)
        {
            GameManager.Instance.SetHeadIcon(m_HeadIcon, chatInfo.MenPai, chatInfo.Sex);
        }

        if (m_Level != null)
        {
            // Levels above 350 show the excess with the first badge, so 362 shows "12". Other
            // levels show unchanged with the second badge.
            bool isDF = chatInfo.Level > 350;
            UIManager.SetLabel(m_Level, isDF ? (chatInfo.Level - 350).ToString() : chatInfo.Level.ToString());
            UISprite sprite = m_Level.GetComponentInChildren<UISprite>();
            if (sprite != null)
            {
                UIManager.SetSprite(sprite, isDF ? DianFengLvl : NormalLvl);
            }
        }

        SoundDataGuid = chatInfo.SoundDataGuid;
        SoundData = chatInfo.SoundData;
        SoundDataLength = chatInfo.SoundDataLength;

        if (m_SoundLength != null)
            UIManager.SetLabel(m_SoundLength, Mathf.Max(1, Convert.ToInt32(SoundDataLength)) + Utils.Second);

        if (string.IsNullOrEmpty(chatInfo.Contents) == false)
        {
            m_Label.gameObject.SetActive(true);

            bool isMyWorldChannal = chatInfo.Guid > 0;
            // Bit 1 is set when Guid > 0 and bit 0 is always 0 here, giving colour index 2 or 0.
            int channalIndex = (isMyWorldChannal ? 1 : 0) << 1 | 0;
            string str = ChatTool.GetChannalColor(chatInfo.Channal, channalIndex);
            str += chatInfo.Contents;
            UIManager.SetLabel(m_Label, str);
        }
        else
        {
            m_Label.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Applies the head decoration and the bubble skin; the bool passed to the skin is whether the
    /// message is the player's own.
    /// </summary>
    private void SetPeiShiInfo(ChatInfo vInfo)
    {
        if (m_HeadPeiShi != null)
        {
            PeiShiDatacs.SetPeiShi_Head(m_HeadPeiShi, vInfo.HeadPeiShiId);
            m_HeadPeiShi.MakePixelPerfect();
        }

        if (m_BackGround != null)
        {
            if (vInfo.IsMainPlayerSend)
            {
                PeiShiDatacs.SetPeiShi_Chat(m_BackGround, vInfo.ChatPeiShiId, true);
            }
            else
            {
                PeiShiDatacs.SetPeiShi_Chat(m_BackGround, vInfo.ChatPeiShiId, false);
            }
        }
    }

    /// <summary>
    /// The bubble shrinks by the smaller of the spare text width and the spare sound-button width,
    /// so whichever part needs more room decides the final width. The sound button width scales
    /// between MinWidth and SoundMaxWidth with the recording length, against the channel's
    /// MaxSpeechDuration, or 10 when the table has no row.
    /// </summary>
    private void AutoChangeSize(EChannalType type)
    {
        if (m_BackGround != null)
        {
            ChatTool.SetUpNGUIText(m_Label);
            Vector2 vSize = NGUIText.CalculatePrintedSize(m_Label.text);

            //文字的改变增量
            float labelChange = Mathf.Max(MinWidth, vSize.x);
            //录音键的改变增量
            float maxSoundDataLength = 10f;
            float soundChange;

            //获取最大时长
            FB_ChatLimit tableData = FB_ChatLimitProvider.Instance.GetDataById((int)type);
            if (tableData != null)
            {
                maxSoundDataLength = tableData.MaxSpeechDuration;
            }

            int soundLength = (int)SoundDataLength;
            // Example: with a maximum of 60 and a length of 15.9, truncation gives 15 and a rate
            // of 0.25, so soundChange = 0.75*70 + 0.25*SoundMaxWidth.
            float rate = Mathf.Min(1, (soundLength / maxSoundDataLength));
            soundChange = (1 - rate) * MinWidth + rate * SoundMaxWidth;

            //聊天框的改变增量,方法：
            //1. 计算一行的文字量（大于等于文字的改变增量 小于等于 最大改变量SoundMaxWidth） 
            //2. 根据录音的时长，获取录音键的改变增量
            //3. 计算聊天框改变量（先减文字和录音改变量中的大者）
            float backGroundWidth = Mathf.Min(LabelWidth - labelChange, SoundMaxWidth - soundChange);

            // Only text of at most two lines shrinks the bubble. On the right side, the label
            // moves by the same amount the bubble loses.
            if (vSize.y <= LabelHeight * 2)
            {
                if (isRight)
                    m_Label.transform.localPosition += new Vector3(backGroundWidth, 0, 0);

                if (string.IsNullOrEmpty(m_Label.text))
                    m_Label.enabled = false;

                m_BackGround.width -= (int)backGroundWidth;
            }
            m_SoundSprite.width = (int)soundChange;

            if (m_Label.enabled == false)
            {
                m_BackGround.height = 60;
                if (mShoutSpecialBg)
                {
                    mShoutSpecialBg.height = 115;
                }
            }
            else
            {
                // Extra height for each line beyond the first. Example: a label height of 78 with
                // a line height of 26 adds 52, giving a background of 142.
                int backGroundHeight = LabelHeight * (m_Label.height / LabelHeight - 1);
                m_BackGround.height = 90 + backGroundHeight;
                if (mShoutSpecialBg)
                {
                    mShoutSpecialBg.height = 115 + 23 + backGroundHeight;
                }
            }

            m_Label.enabled = true;
        }
    }

    /// <summary>
    /// When stopRcmAudioBySoundGuid returns true, the click ends there. Otherwise the last animated
    /// tween is reset, and the recording is played from inline data or queued by guid. The tween
    /// starts later, in OnPlaySound.
    /// </summary>
    public void OnSoundBtnClick()
    {
        if (Utils.IsInOtherWorld()) return;

        if (ChatManager.stopRcmAudioBySoundGuid(SoundDataGuid))
            return;
            
        ResetTween(sTweenColor, sTweenScale);
        if (SoundData != null)
        {
            ChatManager.playPcmAudioWithData(SoundData, SoundDataGuid);
        }
        else
        {
            ChatManager.AddSoundQueue(SoundDataGuid);
        }
    }

    //播放声音
    public void FriendOnSOundBtnClick()
    {
        // Same flow as OnSoundBtnClick but without the IsInOtherWorld check. With inline data it
        // starts the tween directly instead of waiting for the event.
        if (ChatManager.stopRcmAudioBySoundGuid(SoundDataGuid))
            return;

        ResetTween(sTweenColor, sTweenScale);
        if (SoundData != null)
        {
            ChatManager.playPcmAudioWithData(SoundData, SoundDataGuid);
            FriendOnPlaySound();
        }
        else
        {
            ChatManager.AddSoundQueue(SoundDataGuid);
        }
    }

    private void FriendOnPlaySound()
    {
        IsPlaySound = true;
        PlayStartTime = Time.time;
        m_TweenColor.ResetToBeginning();
        m_TweenColor.PlayForward();
        m_TweenScale.ResetToBeginning();
        m_TweenScale.PlayForward();
        sTweenColor = m_TweenColor;
        sTweenScale = m_TweenScale;
    }

    /// <summary>
    /// Ignores events for other rows. It records the start time, restarts both tweens from the
    /// beginning, and publishes them in the static fields, so the next playback in any row can
    /// reset them.
    /// </summary>
    private void OnPlaySound(ulong guid)
    {
        if (SoundDataGuid != guid)
            return;

        IsPlaySound = true;
        PlayStartTime = Time.time;
        m_TweenColor.ResetToBeginning();
        m_TweenColor.PlayForward();
        m_TweenScale.ResetToBeginning();
        m_TweenScale.PlayForward();
        sTweenColor = m_TweenColor;
        sTweenScale = m_TweenScale;
    }

    /// <summary>
    /// Shared by every row: the tween pair started last, which ResetTween checks before resetting.
    /// </summary>
    static TweenColor sTweenColor = null;
    static TweenScale sTweenScale = null;

    /// <summary>
    /// Returns the given tweens to their from values and disables them. Each is touched only after
    /// its static counterpart has been set, so nothing happens before the first playback.
    /// </summary>
    private void ResetTween(TweenColor tColor, TweenScale tScale)
    {
        if (sTweenColor != null)
        {
            tColor.value = tColor.from;
            tColor.enabled = false;
        }

        if (sTweenScale != null)
        {
            tScale.value = tScale.from;
            tScale.enabled = false;
        }
    }

    /// <summary>
    /// Converts the head icon's position into the first UIRoot's local space and stores it for the
    /// popup, then requests the sender's info by SendGuid.
    /// </summary>
    public void OnHeadIconBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        //转换头像坐标
        Vector3 position = UIRoot.list[0].transform.InverseTransformPoint(m_HeadIcon.cachedTransform.TransformPoint(Vector3.zero));
        GameManager.gameManager.PlayerDataPool.ChatUrlPosition = position;
        CG_ChatUserInfo_Ask info = new CG_ChatUserInfo_Ask();
        info.Guid = SendGuid;
        NetworkSystem.Instance.SendMessage(info);
    }

    private Vector3 m_ResetNamePos = Vector3.zero;
    private Vector3 m_ResetVipPos = Vector3.zero;
    private bool m_IsFriendChat;
    /// <summary>
    /// Name and time colour applied on the friend-chat prefab in place of the channel colours.
    /// </summary>
    private Color32 m_ResetNameAndTimeColor = new Color32(0xD0, 0xBB, 0x80, 0xff);
}
