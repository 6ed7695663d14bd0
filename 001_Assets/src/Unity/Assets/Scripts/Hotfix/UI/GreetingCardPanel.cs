/*
 * Sends greeting cards during a time-limited activity. The player picks an online friend or online
 * guild member as recipient, a random preset message fills the input, and the panel lists the
 * reward items and sends the card to the server after a chain of checks. Update drives a countdown
 * to the activity's end, and the panel shows progress toward cumulative send rewards at 3 and 5
 * cards, with claim buttons that send reward requests. Rebuilding the name list fills m_guidList
 * and mGuildAllMems; clicking a tag sets m_selectType, an index and m_ReceiverId, which the send
 * button checks. Refreshes triggered elsewhere arrive through the two events registered in
 * OnEnable.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Shark;
using Shark.Config;

    class GreetingCardPanel : ComponentBase
    {
        /// <summary>
        /// Records which source the recipient came from, and so which lookup OnClickSendBtn uses to
        /// check them; Invaild means no recipient has been chosen.
        /// </summary>
        enum SelectType
        {
            Invaild = -1,
            Friend = 0,
            GuildMemeber = 1,
        }


        /// <summary>
        /// -1 means no recipient. Sending refuses any negative id and sets it back to -1 after each
        /// send.
        /// </summary>
        private long m_ReceiverId = -1;

        private UILabel m_CountDownLabel;
        /// <summary>
        /// Holds the seconds part of the last span shown. The label is rebuilt only when that value
        /// changes, roughly once a second rather than every frame, even though the text shows at
        /// most minutes.
        /// </summary>
        private int m_lastSecond = -1;

        private UIGrid m_Grid;
        private UILabel m_ReceiverName;
        private GameObject m_NameScroll;
        private GameObject m_Target;

        private UILabel m_ContentLabel;
        private UIInput m_ContentInput;

        private UIScrollView m_RewardScrollView;
        private UIGrid m_RewardGrid;
        private GameObject m_RewardPref;
        private UILabel m_CardCountLabel;

        private UILabel m_GetRewardLabel1;
        private UILabel m_GetRewardLabel2;
        private UILabel m_GetRewardLabel3;
        private GameObject m_getRewardEffect2;
        private GameObject m_getRewardEffect3;
        private GameObject m_sendBtnEffect;
        private GameObject m_btnRedPoint;
        private GameObject m_HasGot2;
        private GameObject m_HasGot3;

        /// <summary>
        /// m_friendIndex holds a FriendDict key parsed from the tag's name, not a position.
        /// m_guildMemberIndex is a position in mGuildAllMems.
        /// </summary>
        private long m_friendIndex = -1;
        private int m_guildMemberIndex = -1;

        private SelectType m_selectType = SelectType.Invaild;

        private List<SMDGuildMember> mGuildAllMems = new List<SMDGuildMember>();
        /// <summary>
        /// Guids already listed in the current rebuild, so an online guild member who is also an
        /// online friend appears only once.
        /// </summary>
        private List<long> m_guidList = new List<long>();

        /// <summary>
        /// Set once the end time has passed, after which Update stops calling UpdateEndTime.
        /// </summary>
        bool m_bEnd = false;

        private GameObject itemRoot01;
        private GameObject itemRoot02;

        /// <summary>
        /// Order matters: the holding nodes and widgets must exist before OnEnable builds the send
        /// panel, and reward progress is filled once here as well as on its event.
        /// </summary>
        public override void Awake()
        {
            if (itemRoot01 == null)
            {
                itemRoot01 = UIManager.CreateEmptyNode(gameObject);
            }
            if (itemRoot02 == null)
            {
                itemRoot02 = UIManager.CreateEmptyNode(gameObject);
            }
            InitInspector();
            OnEnable();
            UpdateSendCardCount();
            CreateUpdateTimer(UpdateTimerType.OneThousand);
        }

        void InitInspector()
        {
            AttributeList attrList = GetAttrList();
            List<GameObject> goList = attrList.m_lstGameObj;

            m_Grid = goList[0].GetComponent<UIGrid>();
            m_NameScroll = goList[1];
            m_Target = goList[2];

            // Widgets are bound by position in the attribute list, so reordering its entries
            // changes which widget each field drives. Buttons 0 and 1 both open the name list.
            m_ContentLabel = goList[4].GetComponent<UILabel>();
            m_ContentInput = goList[5].GetComponent<UIInput>();

            m_RewardScrollView = goList[6].GetComponent<UIScrollView>();
            m_RewardGrid = goList[7].GetComponent<UIGrid>();
            m_RewardPref = goList[8];
            m_CardCountLabel = goList[9].GetComponent<UILabel>();
            m_btnRedPoint = goList[10];
            m_getRewardEffect2 = goList[11];
            m_getRewardEffect3 = goList[12];
            m_sendBtnEffect = goList[13];
            m_HasGot2 = goList[14];
            m_HasGot3 = goList[15];

            m_CountDownLabel = attrList.m_lstLabel[0];
            m_ReceiverName = attrList.m_lstLabel[1];
            m_GetRewardLabel1 = attrList.m_lstLabel[2];
            m_GetRewardLabel2 = attrList.m_lstLabel[3];
            m_GetRewardLabel3 = attrList.m_lstLabel[4];

            attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickNameBtn));
            attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickNameBtn));
            attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickClose));
            attrList.m_lstUIButton[3].onClick.Add(new EventDelegate(OnClickSendBtn));
            attrList.m_lstUIButton[4].onClick.Add(new EventDelegate(OnClickGetReward2));
            attrList.m_lstUIButton[5].onClick.Add(new EventDelegate(OnClickGetReward3));
            attrList.m_lstUIButton[6].onClick.Add(new EventDelegate(OnClickTips));
        }

        public override void Update()
        {
            // After the end text is shown, m_bEnd stays true and this check stops all further
            // countdown work.
            if (!m_bEnd)
                UpdateEndTime();
        }

        public override void OnEnable()
        {
            CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateGreetingCardPanel, UpdateGreetingCardPanel);
            CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateGreetingCardGetReward, UpdateSendCardCount);
            // Each enable clears the recipient, draws a new message, rebuilds the reward row and
            // requests guild members.
            InitSendCardPanel();
        }

        public override void OnDisable()
        {
            CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateGreetingCardPanel, UpdateGreetingCardPanel);
            CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateGreetingCardGetReward, UpdateSendCardCount);
        }

        public override void OnDestroy()
        {
            // Unregisters the events even if the panel is destroyed without being disabled first.
            OnDisable();
        }

        private bool IsActivityEnd()
        {
            DateTime endTime = GameManager.gameManager.ServerCfg.GreetingCardEndTime;
            // Server time is treated as milliseconds and multiplied by 10000 to get ticks. The
            // activity counts as ended when the end time is at or before now.
            DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);

            return endTime <= curTime;
        }

        private void UpdateEndTime()
        {
            DateTime endTime = GameManager.gameManager.ServerCfg.GreetingCardEndTime;
            DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            if (endTime > curTime)
            {
                m_bEnd = false;
                TimeSpan span = endTime - curTime;
                if (m_lastSecond != span.Seconds)
                {
                    StringBuilder strBuild = MyStrBuilder.Get();
                    // The text shows the two largest units: days and hours, hours and minutes, or
                    // minutes alone. For example, 1 day 2 hours 30 minutes shows 1 and 2 with the
                    // day and hour units, while 0 days 0 hours 45 minutes shows only 45 with the
                    // minute unit. Under a minute it shows 0 minutes.
                    if (span.Days != 0)
                    {
                        strBuild.Append(span.Days);
                        strBuild.Append(Utils.Day);
                        strBuild.Append(span.Hours);
                        strBuild.Append(Utils.Hour);
                    }
                    else if (span.Hours != 0)
                    {
                        strBuild.Append(span.Hours);
                        strBuild.Append(Utils.Hour);
                        strBuild.Append(span.Minutes);
                        strBuild.Append(Utils.Minute);
                    }
                    else
                    {
                        strBuild.Append(span.Minutes);
                        strBuild.Append(Utils.Minute);
                    }
                    // The string is taken before the builder is recycled, because the builder goes
                    // back to the pool.
                    string ret = strBuild.ToString();
                    MyStrBuilder.Recycle(strBuild);
                    m_CountDownLabel.text = ret;
                    m_lastSecond = span.Seconds;
                }
            }
            else
            {
                // The end text is written only once, on the first tick after the end time.
                if (!m_bEnd)
                {
                    m_bEnd = true;
                    m_CountDownLabel.text = StrDictionary.GetClientDictionaryString(30007025);
                }
            }
        }

        void RefreshNameview()
        {
            m_guidList.Clear();
            // Only the friend ids in FriendGroup[0] that have a FriendDict entry and are online
            // get a tag. Each tag is named with the friend's key, so OnClickFriendTag can parse it
            // back.
            List<long> frindList = GameManager.gameManager.FriendManager.FriendGroup[0];
            NGUITools.HideChildren(m_Grid,itemRoot01);
            for (int i = 0, lengthj = frindList.Count; i < lengthj; i++)
            {
                if (GameManager.gameManager.FriendManager.FriendDict.ContainsKey(frindList[i]))
                {
                    FriendUnit friendUnit = GameManager.gameManager.FriendManager.FriendDict[frindList[i]];
                    if (friendUnit != null && friendUnit.IsOnline)
                    {
                        InitNameView(frindList[i].ToString(), friendUnit.Name);
                        m_guidList.Add(friendUnit.Guid);
                    }
                }
            }
            mGuildAllMems.Clear();
            if (GameManager.gameManager.GuildManager.m_GuildContainerForMem != null)
            {
                mGuildAllMems.AddRange(GameManager.gameManager.GuildManager.m_GuildContainerForMem.GuildMembers);
                for (int i = 0; i < mGuildAllMems.Count; i++)
                {
                    // Guild members are listed only if online, not the main player and not already
                    // listed as a friend. Their tag name is the position in the copied list
                    // mGuildAllMems, which stays valid until the next rebuild clears it.
                    if (mGuildAllMems[i].IsOnline && mGuildAllMems[i].CharGuid != Singleton<ObjManager>.Instance.MainPlayer.GUID && !m_guidList.Contains(mGuildAllMems[i].CharGuid))
                    {
                        InitGuildNameView(mGuildAllMems[i], i);
                        m_guidList.Add(mGuildAllMems[i].CharGuid);
                    }
                }
            }
            // Hidden tags are moved out first and shown ones re-added, so the grid must be
            // repositioned after every rebuild.
            m_Grid.Reposition();
        }

        void InitNameView(string objname, string playerName)
        {
            GameObject item = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_Target);
            item.name = objname;
            item.SetActive(true);
            item.GetComponent<UILabel>().text = playerName;
            // The click handler is assigned with =, not added, so a reused tag carries only its
            // current handler. Friend and guild tags share the same template.
            UIEventListener.Get(item).onClick = OnClickFriendTag;
        }

        void InitGuildNameView(SMDGuildMember item, int index)
        {
            GameObject memberTagObj = NGUITools.GetChild(m_Grid.gameObject,itemRoot01,m_Target);
            memberTagObj.name = index.ToString();
            memberTagObj.SetActive(true);
            memberTagObj.GetComponent<UILabel>().text = item.CharName;
            UIEventListener.Get(memberTagObj).onClick = OnClickGuildMemberTag;
        }

        void InitSendCardPanel()
        {
            m_selectType = SelectType.Invaild;
            m_friendIndex = -1;
            m_guildMemberIndex = -1;
            m_ReceiverId = -1;
            m_ReceiverName.text = StrDictionary.GetClientDictionaryString(30007005);
            m_NameScroll.SetActive(false);

            var randomVal = RandomHelper.Instance.Range(0, 3);
            // The preset message is chosen by adding the random offset to the first dictionary id.
            m_ContentLabel.text = StrDictionary.GetClientDictionaryString(30007001 + randomVal);
            if (m_ContentInput != null)
            {
                // The input starts with the label's processed text, so that is the message sent
                // unless the player edits it.
                m_ContentInput.value = m_ContentLabel.processedText;
            }

            InitRewardShow();
            UpdateCardCount();

            // RefreshNameview reads guild members from GuildManager's container, so guild names
            // appear only once that container is filled when the name button is pressed.
            GameManager.gameManager.GuildManager.OpenMark = true;
            CG_GetAllGuildMembersData cg = new CG_GetAllGuildMembersData();
            cg.GuildId = GameManager.gameManager.PlayerDataPool.GuildId;
            NetworkSystem.Instance.SendMessage(cg);
        }

        /// <summary>
        /// Runs on the panel-update event with the same recipient reset as InitSendCardPanel, but
        /// keeps the message text and reward row, then refreshes both counters.
        /// </summary>
        void UpdateGreetingCardPanel()
        {
            m_selectType = SelectType.Invaild;
            m_friendIndex = -1;
            m_guildMemberIndex = -1;
            m_ReceiverId = -1;
            m_ReceiverName.text = StrDictionary.GetClientDictionaryString(30007005);
            m_NameScroll.SetActive(false);

            UpdateCardCount();
            UpdateSendCardCount();
        }

        void UpdateCardCount()
        {
            // MDID_SendCardRewardCount is the number of cards the player can still send;
            // OnClickSendBtn refuses when it is 0 or less. The count is white at 0 and green
            // otherwise, and the red point and send-button effect show only when it is above 0.
            string color = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDID_SendCardRewardCount) == 0 ? "[FFFFFF]" : "[5FFFB9]";
            UIManager.SetLabel(m_CardCountLabel, ChatTool.SetTextColor(color, GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDID_SendCardRewardCount).ToString()));
            m_btnRedPoint.SetActive(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDID_SendCardRewardCount) > 0);
            m_sendBtnEffect.SetActive(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDID_SendCardRewardCount) > 0);
        }

        void UpdateSendCardCount()
        {
            int curCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDID_SendCardTotalCount);
            // Progress is capped at each tier's target. With 4 cards sent, the first label gets 3
            // of 3 and the second 4 of 5.
            m_GetRewardLabel2.text = StrDictionary.GetClientDictionaryString(30007046, curCount > 3 ? 3 : curCount, 3);
            m_GetRewardLabel3.text = StrDictionary.GetClientDictionaryString(30007046, curCount > 5 ? 5 : curCount, 5);
            // The claim effect shows only when the target is reached and that tier's claimed flag
            // is not set; the has-got marks follow the claimed flags alone.
            m_getRewardEffect2.SetActive(curCount >= 3 && !GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MFID_SendCardCountReward_3));
            m_getRewardEffect3.SetActive(curCount >= 5 && !GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MFID_SendCardCountReward_5));
            m_HasGot2.SetActive(GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MFID_SendCardCountReward_3));
            m_HasGot3.SetActive(GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MFID_SendCardCountReward_5));
        }

        void InitRewardShow()
        {
            NGUITools.HideChildren(m_RewardGrid, itemRoot02);

            // The reward row comes from config id 1. If that entry is missing, the method returns
            // before repositioning, leaving the grid with every item hidden.
            FB_GreetingCardReward rewardData = FB_GreetingCardRewardProvider.Instance.GetDataById(1);
            if (rewardData == null)
            {
                return;
            }

            for (int i = 0; i < rewardData.ItemListLength; i++)
            {
                int startCountItem = 0;
                // Equipment items take their star count from the equipment attributes; any other
                // item shows 0 stars.
                FB_EquipAttr equipAttr = FB_EquipAttrProvider.Instance.GetDataById(rewardData.GetItemList(i));
                if (equipAttr != null)
                {
                    startCountItem = equipAttr.StarCount;
                }
                var item = new Games.Item.CItem();
                item.ItemId = rewardData.GetItemList(i);
                item.StartCount = startCountItem;
                item.ItemCount = rewardData.GetItemCountList(i);
                // An item is displayed only if the common item table knows its id; otherwise it is
                // skipped.
                if (FB_CommonItemProvider.Instance.GetDataById(rewardData.GetItemList(i)) != null)
                {
                    GameObject itemObj = NGUITools.GetChild(m_RewardGrid.gameObject, itemRoot02, m_RewardPref);
                    UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(itemObj);
                    itemCtrl.ChangeItem(item, Utils.GetBitNumOfItemShowTypeList(7601));
                    itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                }
            }
            FB_ClientConfig yearConfig = FB_ClientConfigProvider.Instance.GetDataById(12000);
            FB_ClientConfig monthConfig = FB_ClientConfigProvider.Instance.GetDataById(12001);
            FB_ClientConfig dayConfig = FB_ClientConfigProvider.Instance.GetDataById(12002);
            DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            // The special item is added only when the current server date matches the year, month
            // and day set in the client config.
            if (curTime.Year == yearConfig.Param && curTime.Month == monthConfig.Param && curTime.Day == dayConfig.Param)
            {
                int startCountItem = 0;
                FB_EquipAttr equipAttr = FB_EquipAttrProvider.Instance.GetDataById(rewardData.SpecialItem);
                if (equipAttr != null)
                {
                    startCountItem = equipAttr.StarCount;
                }
                var item = new Games.Item.CItem();
                item.ItemId = rewardData.SpecialItem;
                item.StartCount = startCountItem;
                item.ItemCount = rewardData.SpecialCount;
                if (FB_CommonItemProvider.Instance.GetDataById(rewardData.SpecialItem) != null)
                {
                    GameObject itemObj = NGUITools.GetChild(m_RewardGrid.gameObject, itemRoot02, m_RewardPref);
                    UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(itemObj);
                    itemCtrl.ChangeItem(item, Utils.GetBitNumOfItemShowTypeList(7601));
                    itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                }
            }
            // Repositioning and resetting the scroll view after items are added lays out the grid
            // and returns the view to its start.
            m_RewardGrid.Reposition();
            m_RewardScrollView.ResetPosition();
        }

        public void OnClickFriendTag(GameObject go)
        {
            // The tag name is parsed back into the friend key. A null entry leaves the current
            // selection unchanged.
            FriendUnit friendUnit = GameManager.gameManager.FriendManager.FriendDict[long.Parse(go.name)];
            if (friendUnit == null)
            {
                return;
            }
            m_friendIndex = long.Parse(go.name);
            m_ReceiverId = friendUnit.Guid;
            m_ReceiverName.text = friendUnit.Name;
            m_selectType = SelectType.Friend;
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            m_NameScroll.SetActive(false);
        }

        public void OnClickGuildMemberTag(GameObject go)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            // The index is stored before the range check, but the recipient only changes when it
            // lies within the current mGuildAllMems.
            m_guildMemberIndex = int.Parse(go.name);
            if (mGuildAllMems.Count > m_guildMemberIndex)
            {
                m_ReceiverId = mGuildAllMems[m_guildMemberIndex].CharGuid;
                m_ReceiverName.text = mGuildAllMems[m_guildMemberIndex].CharName;
                m_selectType = SelectType.GuildMemeber;
                m_NameScroll.SetActive(false);
            }
        }

        public void OnClickNameBtn()
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            // The list is rebuilt on every press, including the one that closes it, then its
            // visibility is toggled.
            RefreshNameview();
            m_NameScroll.SetActive(!m_NameScroll.activeSelf);
        }

        public void OnClickSendBtn()
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            // Checks run in this order: activity end, whether a recipient is chosen, whether that
            // recipient is still present and online, then the remaining card count. Only when all
            // pass is the request sent.
            if (IsActivityEnd())
            {
                MessageTipManager.ShowTips(30007004);
                return;
            }

            if (m_ReceiverId < 0)
            {
                MessageTipManager.ShowTips(30007005);
                return;
            }
            int cardCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDID_SendCardRewardCount);
            if (m_selectType == SelectType.Friend)
            {
                FriendUnit friendUnit = GameManager.gameManager.FriendManager.FriendDict[m_friendIndex];
                if (friendUnit == null)
                {
                    MessageTipManager.ShowTips(30007007);
                    return;
                }
                if (!friendUnit.IsOnline)
                {
                    MessageTipManager.ShowTips(30007008);
                    return;
                }
            }
            else if (mGuildAllMems.Count > m_guildMemberIndex)
            {
                if (!mGuildAllMems[m_guildMemberIndex].IsOnline)
                {
                    MessageTipManager.ShowTips(30007009);
                    return;
                }
            }
            else
            {
                MessageTipManager.ShowTips(30007010);
                return;
            }
            if (cardCount <= 0)
            {
                MessageTipManager.ShowTips(30007012);
                return;
            }
            CG_SendGreetingCard cg = new CG_SendGreetingCard();
            cg.ReceiverGuid = m_ReceiverId;
            // The text is passed through the shield check before sending, so masked words are
            // replaced before the server sees them.
            cg.Content = ChatTool.CheckShieldString(m_ContentInput.value, null, EChannalType.CHANNAL_GREETING_CARD, false); // 需要进行文本转换造成含不可见字符的屏蔽
            NetworkSystem.Instance.SendMessage(cg);

            // A second press needs a fresh selection. The name label keeps the old name until
            // UpdateGreetingCardPanel resets it.
            m_ReceiverId = -1;
        }

        void OnClickClose()
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            m_NameScroll.SetActive(false);
        }

        /// <summary>
        /// Each claim handler first checks that tier's claimed flag, then the total sent count
        /// against the tier threshold, and only then sends its tier number. Tiers 1, 2 and 3 need
        /// 1, 3 and 5 cards sent.
        /// </summary>
        void OnClickGetReward1()
        {
            int curCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDID_SendCardTotalCount);
            if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MFID_SendCardCountReward_1))
            {
                // 已经领取
                MessageTipManager.ShowTips(30007045);
                GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
                return;
            }
            if (curCount < 1)
            {
                MessageTipManager.ShowTips(30007044);
                GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
                return;
            }
            SendMsg(1);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22000);
        }

        void OnClickGetReward2()
        {
            int curCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDID_SendCardTotalCount);
            if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MFID_SendCardCountReward_3))
            {
                // 已经领取
                MessageTipManager.ShowTips(30007045);
                GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
                return;
            }
            if (curCount < 3)
            {
                MessageTipManager.ShowTips(30007044);
                GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
                return;
            }
            SendMsg(2);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22000);
        }

        void OnClickGetReward3()
        {
            int curCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDID_SendCardTotalCount);
            if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MFID_SendCardCountReward_5))
            {
                // 已经领取
                MessageTipManager.ShowTips(30007045);
                GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
                return;
            }
            if (curCount < 5)
            {
                MessageTipManager.ShowTips(30007044);
                GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
                return;
            }
            SendMsg(3);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22000);
        }

        void SendMsg(int type)
        {
            // This only sends the request. The panel's reward marks refresh when
            // Event_UpdateGreetingCardGetReward fires and runs UpdateSendCardCount.
            CG_GetGreetingCardReward cg = new CG_GetGreetingCardReward();
            cg.type = type;
            NetworkSystem.Instance.SendMessage(cg);
        }

        void OnClickTips()
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
            string title = StrDictionary.GetClientDictionaryString(30007018);
            // Literal backslash-n sequences in the dictionary text are turned into real line
            // breaks before the help box opens.
            HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(30007019).Replace("\\n", "\n"), title);
        }
    }
