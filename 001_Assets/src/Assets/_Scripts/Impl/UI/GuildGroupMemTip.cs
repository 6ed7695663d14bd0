/*
 * Shows a popup for a guild group member clicked elsewhere. When the click event delivers an
 * SMDGuildMember, SetUpdateInfo fills in the profession icon, level, join date and online state,
 * decides which action buttons appear, and resizes the background to fit the visible buttons.
 * Which power action appears depends on the main player's guild permissions and on
 * GuildTeamPanel.ClickedGroupId. Each Update runs CheckToClose, which ray-casts clicks or touches
 * and closes the popup when none lands on it. The member last shown is kept in mCurMemberData,
 * which the chat and add-friend handlers read.
 */
using System;
using UnityEngine;
using Shark;

public class GuildGroupMemTip : ComponentBase
{
    public UILabel m_PlayerLoginTime;
    public UILabel m_PlayerLevel;
    public UILabel m_PlayerNowState;
    public UISprite m_ProfessionIcon;
    public GameObject m_BGIcon;
    int n_PlayerLevel;
    private SMDGuildMember mCurMemberData;
    public GameObject m_ChatBtn;
    public GameObject m_AddFriendBtn;
    public GameObject m_PowerBtn;
    public GameObject m_Gird;
    public Transform m_GirdTr;

    private string[] m_professionIcons = new string[4]
    {
        "Create-role_icon_occupation_10_on",
        "Create-role_icon_occupation_20_on",
        "Create-role_icon_occupation_30_on",
        "Create-role_icon_occupation_40_on"
    };

    /// <summary>
    /// Buttons are found by fixed child paths and the labels and icon by AttributeList index 0 to
    /// 3, so the prefab hierarchy and list order must match; the event registration here is paired
    /// with the unregistration in OnDestroy.
    /// </summary>
    public override void Awake()
    {
        m_BGIcon = transform.Find("BG").gameObject;
        m_ChatBtn = transform.Find("BG/Scroll View/Grid/ChatBtn").gameObject;
        m_AddFriendBtn = transform.Find("BG/Scroll View/Grid/AddBtn").gameObject;
        m_PowerBtn = transform.Find("BG/Scroll View/Grid/Power").gameObject;
        m_Gird = transform.Find("BG/Scroll View/Grid").gameObject;
        m_GirdTr = m_Gird.transform;
		AttributeList mAtt = transform.GetComponent<AttributeList>();
        m_PlayerLoginTime = mAtt.m_lstGameObj[0].GetComponent<UILabel>();
        m_PlayerLevel = mAtt.m_lstGameObj[1].GetComponent<UILabel>();
		m_PlayerNowState = mAtt.m_lstGameObj[2].GetComponent<UILabel>();
        m_ProfessionIcon = mAtt.m_lstGameObj[3].GetComponent<UISprite>();
        CEventManager.Instance.RegisterEvent<SMDGuildMember>(EEventType.Event_OnClickGroupMemItem, SetUpdateInfo);
        this.CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void Update()
    {
        CheckToClose();
    }
    public override void OnDestroy()
    {
        CEventManager.Instance.UnRegisterEvent<SMDGuildMember>(EEventType.Event_OnClickGroupMemItem, SetUpdateInfo);
    }

    /// <summary>
    /// Runs for each Event_OnClickGroupMemItem event and stores the member for the later button
    /// handlers. Button visibility must be settled before SetBGSize counts the active buttons.
    /// </summary>
    void SetUpdateInfo(SMDGuildMember guildMemberdata)
    {
        mCurMemberData = guildMemberdata;
        m_ProfessionIcon.spriteName = GetHeadIconName(guildMemberdata.MenPai);
        m_PlayerLevel.text = guildMemberdata.CharLevel.ToString();
        // The stored long is read as DateTime ticks, so JoinTime and LastLoginTime must be tick
        // counts for the shown dates to be right.
        DateTime tPlayerLoginTime = new DateTime(guildMemberdata.JoinTime);
        m_PlayerLoginTime.text = tPlayerLoginTime.ToString("yyyy-MM-dd");
        if (guildMemberdata.IsOnline)
            m_PlayerNowState.text = StrDictionary.GetClientDictionaryString("#{2000743}");
        else
        {
            DateTime tPlayerNowState = new DateTime(guildMemberdata.LastLoginTime);
            m_PlayerNowState.text = tPlayerNowState.ToString("yyyy-MM-dd");
        }
        // For the player's own entry all three action buttons are hidden; for anyone else
        // SetPositionPower decides them.
        if (guildMemberdata.CharGuid == ObjManager.Instance.MainPlayer.GUID)
            SetSelf(false);
        else
            SetPositionPower(guildMemberdata.GuildPosition);

        SetBGSize();
    }

    /// <summary>
    /// Counts the active children of the grid and picks matching heights for the outer and inner
    /// background sprites. For example, two visible buttons give 167 and 160. A count above 3
    /// matches no case and leaves the previous heights in place.
    /// </summary>
    void SetBGSize()
    {
        int boxnum = 0;
        for(int i = 0; i < m_GirdTr.childCount; i++)
        {
            if(m_GirdTr.GetChild(i).gameObject.activeSelf)
            {
                boxnum++;
            }
        }

        switch (boxnum)
        {
            case 0:
                m_BGIcon.transform.GetComponent<UISprite>().height = 86;
                m_BGIcon.transform.Find("BG2").gameObject.GetComponent<UISprite>().height = 79;
                break;
            case 1:
                m_BGIcon.transform.GetComponent<UISprite>().height = 127;
                m_BGIcon.transform.Find("BG2").gameObject.GetComponent<UISprite>().height = 120;
                break;
            case 2:
                m_BGIcon.transform.GetComponent<UISprite>().height = 167;
                m_BGIcon.transform.Find("BG2").gameObject.GetComponent<UISprite>().height = 160;
                break;
            case 3:
                m_BGIcon.transform.GetComponent<UISprite>().height = 207;
                m_BGIcon.transform.Find("BG2").gameObject.GetComponent<UISprite>().height = 197;
                break;
        }
    }

    // IconMenPai 对应职业头像名字
    string GetHeadIconName(int m_MenPai)
    {
        // Follows the chain occupation, role base attribute, character model to reach the head
        // picture. A missing row or an id of -1 at either of the first two steps returns null.
        FB_OccupationBase Occbase = FB_OccupationBaseProvider.Instance.GetDataById(m_MenPai);
        if (Occbase != null && Occbase.RoleBaseId != -1)
        {
            FB_RoleBaseAttr rolebaseAttr = FB_RoleBaseAttrProvider.Instance.GetDataById(Occbase.RoleBaseId);
            if (rolebaseAttr != null && rolebaseAttr.CharModelID != -1)
            {
                FB_CharModel model = FB_CharModelProvider.Instance.GetDataById(rolebaseAttr.CharModelID);
                return model.HeadPic;
            }
        }

        return null;
    }

    void SetSelf(bool isSelf)
    {
        m_ChatBtn.gameObject.SetActive(isSelf);
        m_AddFriendBtn.gameObject.SetActive(isSelf);
        m_PowerBtn.gameObject.SetActive(isSelf);
    }

    /// <summary>
    /// Chat and add-friend are shown for every other member. The power button is changed only
    /// inside the permission checks below, so when ClickedGroupId is below -1, or the player has
    /// none of permissions 6, 7 and 19, it keeps the state the previous member left.
    /// </summary>
    void SetPositionPower(int mMemberPosition)
    {
        m_ChatBtn.gameObject.SetActive(true);
        m_AddFriendBtn.gameObject.SetActive(true);
        // 设置功能按钮显隐控制
        long memId = ObjManager.Instance.MainPlayer.GUID;
        int memPosId = GameManager.gameManager.GuildManager.GetPositionInGuild(memId);
        FB_GuildPermission permLst = FB_GuildPermissionProvider.Instance.GetDataById(memPosId);

        // Example: with permission 6 and ClickedGroupId 3, a group leader gets the remove-leader
        // action and anyone else gets the appoint-leader action. With ClickedGroupId 0 or -1 this
        // branch hides the button.
        if (GuildTeamPanel.ClickedGroupId >= -1)
        {
            if (permLst.GetPermissionList(6) || permLst.GetPermissionList(7))
            {
                if(GuildTeamPanel.ClickedGroupId > 0)
                {
                    m_PowerBtn.gameObject.SetActive(true);

                    //职务
                    if (mMemberPosition == (int)EMGuildPosition.EMGP_GroupLeader)
                    {
                        m_PowerBtn.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString("#{2000769}");    // 去除组长
                        UIEventListener.Get(m_PowerBtn.gameObject).onClick = OnClickDeleteZuzhangBtn;
                    }
                    else
                    {
                        m_PowerBtn.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString("#{2000768}");    // 任命组长
                        UIEventListener.Get(m_PowerBtn.gameObject).onClick = OnClickAppointZuzhangBtn;
                    }
                }
                else
                {
                    m_PowerBtn.gameObject.SetActive(false);
                }

            }

            // Runs after the leader block, so for a newcomer the invite action replaces any leader
            // action set above. For other members the button is hidden only when the leader block
            // did not show it.
            if (permLst.GetPermissionList(19))
            {
                if (mMemberPosition == (int)EMGuildPosition.EMGP_NewComer)
                {
                    m_PowerBtn.gameObject.SetActive(true);
                    m_PowerBtn.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString("#{2000770}");        // 邀请入队
                    UIEventListener.Get(m_PowerBtn.gameObject).onClick = OnClickInviteBtn;
                }
                else if (!((permLst.GetPermissionList(6) || permLst.GetPermissionList(7)) && GuildTeamPanel.ClickedGroupId > 0))
                {
                    m_PowerBtn.gameObject.SetActive(false);
                }

            }
        }
    }

    /// <summary>
    /// A hit counts as inside when its collider is the first child (the background) or a direct
    /// child of the grid, that is, one of the buttons. Any such hit keeps the popup open.
    /// </summary>
    public void CheckToClose()
    {
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            // Only the frame in which the left button is pressed is tested.
            if (Input.GetMouseButtonDown(0))
            {
                bool ret = true;
                Vector3 pos = Input.mousePosition;
                Ray tRay = UICamera.mainCamera.ScreenPointToRay(pos);
				RaycastHit[] tRayCast;
                tRayCast = Physics.RaycastAll(tRay);
                foreach (RaycastHit tRaycast in tRayCast)
                {
					if (tRaycast.collider.gameObject == transform.GetChild(0).gameObject
						|| tRaycast.collider.transform.parent == m_GirdTr)
                    {
                        ret = false;
                        break;
                    }
                }

                // 点击区域不在按钮上，则关闭当前界面
                if (ret)
                {
                    CloseGuildTeamMemberPopUI();
                }
            }
        }
        else
        {
            // Unlike the mouse path, every frame with at least one touch is tested, whatever the
            // touch phase; the popup stays open if any touch ray hits it.
            if (Input.touchCount > 0)
            {
                bool ret = true;
                for (int i = 0; i < Input.touchCount; i++)
                {
                    // 获取触点
                    Touch oneTouch = Input.GetTouch(i);

                    Ray tRay = UICamera.mainCamera.ScreenPointToRay(oneTouch.position);
					RaycastHit[] tRayCast;
                    tRayCast = Physics.RaycastAll(tRay);
                    foreach (RaycastHit tRaycast in tRayCast)
                    {
						if (tRaycast.collider.gameObject == transform.GetChild(0).gameObject
							|| tRaycast.collider.transform.parent == m_GirdTr)
                        {
                            ret = false;
                            break;
                        }
                    }
                    if (!ret)
                        break;
                }

                // 点击区域不在按钮上，则关闭当前界面
                if (ret)
                {
                    CloseGuildTeamMemberPopUI();
                }
            }
        }
    }

    void CloseGuildTeamMemberPopUI()
    {
        CEventManager.Instance.FireEvent<GameObject>(EEventType.Event_GuildMemberItemClickedGameobject, null);
        UIManager.CloseUI(UIInfo.GuildGroupMemTip);
    }

    /// <summary>
    /// Shifts the popup by half the background width to the right or left, then raises it if its
    /// bottom would pass below the screen. Example: with manualHeight 720 the half is 360, so a
    /// 167-high sprite at y = -300 gives -300 + 360 = 60 &lt; 167, and y becomes 167 - 360 = -193.
    /// </summary>
    public void UpdatePosition(bool nIsRight)
    {
        Vector3 pos = transform.localPosition;
        float mUISize = transform.GetChild(0).GetComponent<UISprite>().width;
        float mRepairY = transform.GetChild(0).GetComponent<UISprite>().height;
        if (nIsRight)
        {
            pos.x += (mUISize / 2);
        }
        else
        {
            pos.x -= (mUISize / 2);
        }

        UIRoot root = UIRoot.list[0];
        if (root == null)
        {
            LogModule.ErrorLog("UIRoot is null !");
        }

        float mShowHeight = root.manualHeight / 2;
        if (pos.y + mShowHeight < mRepairY)  // 如果y值加上一半屏幕高度 小于底下拉，则移动。
        {
            pos.y = mRepairY - mShowHeight;
        }
        transform.localPosition = pos;
    }

    public void OnClickChatBtn(GameObject go)
    {
        GameManager.gameManager.FriendManager.SendMessage(mCurMemberData.CharGuid);
        UIManager.CloseUI(UIInfo.GuildGroupMemTip);
    }

    /// <summary>
    /// Both parameters go unused; the event carries the stored member's guid.
    /// </summary>
    public void OpenFriendUI_DoSendMessageTroubleOperation(bool bSync, object[] vParam)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_DoSendMessageTroubleOperation, mCurMemberData.CharGuid);
    }

    public void OnClickAddFriendBtn(GameObject go)
    {
        long sendID = mCurMemberData.CharGuid;
        // A blacklisted member only gets a tip and the popup stays open. Otherwise the add request
        // goes out with the stored member's details and the popup closes.
        if (GameManager.gameManager.FriendManager.IsBlackList(sendID))
        {
            MessageTipManager.ShowTips(MessageTipManager.BLACKLISTMODEL);
            return;
        }
        GameManager.gameManager.FriendManager.PreAddOrDelFriend(mCurMemberData.CharName, mCurMemberData.MenPai, mCurMemberData.CharLevel, mCurMemberData.CharGuid, true, mCurMemberData.Sex);
        UIManager.CloseUI(UIInfo.GuildGroupMemTip);
    }

    public void OnClickAppointZuzhangBtn(GameObject go)
    {
    }

    public void OnClickDeleteZuzhangBtn(GameObject go)
    {
    }
    public void OnClickInviteBtn(GameObject go)
    {
    }
}
