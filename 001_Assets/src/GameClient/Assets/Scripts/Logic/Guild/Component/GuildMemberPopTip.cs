/*
 * Shows a popup for one clicked guild member and carries out the actions on it: chat, add friend,
 * view profile, appoint to a guild position and expel. Awake finds the child widgets, wires the
 * click handlers and registers for the member-click event. SetUpdateInfo then stores the member in
 * mCurMemberData, which the action handlers read when they build their requests. Each frame
 * CheckToClose closes the popup when a click or touch lands outside it. Appointment runs from
 * OnClickAppointBtn, which builds the position list, to OnClickAppointPositionBtn, which records
 * the chosen position and the player to demote, and then to one of the two SendChangePosition
 * overloads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class GuildMemberPopTip : ComponentBase
{
    public UILabel m_PlayerLoginTime;
    public UILabel m_PlayerLevel;
    public UILabel m_PlayerNowState;
    public UISprite m_ProfessionIcon;
    public UISprite m_BGIcon;
    public UISprite m_AppointBG;
    private int n_PlayerLevel;
    private SMDGuildMember mCurMemberData;
    public GameObject m_ChatBtn;
    public GameObject m_AddFriendBtn;
    public GameObject m_AppointBtn;
    public GameObject m_DeleteBtn;
    public GameObject m_CheckBtn;
    public GameObject _PopParentGrid;
    public UISprite m_HeadPeiShi;
    /// <summary>
    /// Empty node created under this popup in Awake; it is passed with the appoint grid to
    /// NGUITools.HideChildren and GetChild whenever the position buttons are rebuilt.
    /// </summary>
    private GameObject itemRoot01 = null;
    public GameObject m_AppointScrollView;
    public GameObject m_AppointUnit;
    /// <summary>
    /// Position id of the last clicked appoint button (1, 2, 3 or 6), or -1 before any click;
    /// SendChangePosition sends it as GuildPosition.
    /// </summary>
    private int mClickedAppointBtnNum = -1;
    /// <summary>
    /// Sprite names for the level badge: DianFengLvl is used above level 350 and NormalLvl
    /// otherwise.
    /// </summary>
    private string DianFengLvl = "DianFengLvl_00";
    private string NormalLvl = "DianFengLvl_01";
    private string[] m_professionIcons = { "Create-role_icon_occupation_10_on", "Create-role_icon_occupation_20_on", "Create-role_icon_occupation_30_on", "Create-role_icon_occupation_40_on" };
    /// <summary>
    /// Player to demote in the appointment request: the main player's GUID when appointing to
    /// position 1, otherwise 0.
    /// </summary>
    private long mDownplayerGuid = 0;
    public GameObject mGongfeng;
    public UILabel mContent;
    public GameObject mGongfengClose;
    public GameObject mGongfengClose2;

    public GameObject m_SplitLine;
    public override void Awake()
    {
        m_ChatBtn = transform.Find("BG/Scroll View/Grid/ChatBtn").gameObject;
        m_AddFriendBtn = transform.Find("BG/Scroll View/Grid/AddFriendBtn").gameObject;
        m_AppointBtn = transform.Find("BG/Scroll View/Grid/AppointBtn").gameObject;
        m_DeleteBtn = transform.Find("BG/Scroll View/Grid/DeleteMemBtn").gameObject;
        m_CheckBtn = transform.Find("BG/Scroll View/Grid/CheckBtn").gameObject;
        _PopParentGrid = transform.Find("BG/Scroll View/Grid").gameObject;        
        m_AppointScrollView = transform.Find("BG/AppointScrollView/Grid").gameObject;
        m_AppointUnit = transform.Find("BG/AppointUnit").gameObject;
        mGongfeng = transform.Find("GongFeng").gameObject;
        // The AttributeList entries are read by fixed index 0 to 10, so their order on the prefab
        // must match these assignments.
        AttributeList attr = transform.GetComponent<AttributeList>();
        m_PlayerLoginTime = attr.m_lstGameObj[0].GetComponent<UILabel>();
        m_PlayerLevel = attr.m_lstGameObj[1].GetComponent<UILabel>();
        m_PlayerNowState = attr.m_lstGameObj[2].GetComponent<UILabel>();
        m_ProfessionIcon = attr.m_lstGameObj[3].GetComponent<UISprite>();
        m_BGIcon = attr.m_lstGameObj[4].GetComponent<UISprite>();
        m_AppointBG = attr.m_lstGameObj[5].GetComponent<UISprite>();
        m_HeadPeiShi = attr.m_lstGameObj[6].GetComponent<UISprite>();
        mContent = attr.m_lstGameObj[7].GetComponent<UILabel>();
        mGongfengClose = attr.m_lstGameObj[8];
        mGongfengClose2 = attr.m_lstGameObj[9];
        m_SplitLine = attr.m_lstGameObj[10];
        // Created only once, so the same pool node is kept for the life of the popup.
        if (itemRoot01 == null)
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);



        UIEventListener.Get(m_ChatBtn).onClick = new UIEventListener.VoidDelegate(OnClickChatBtn);
        UIEventListener.Get(m_AddFriendBtn).onClick = new UIEventListener.VoidDelegate(OnClickAddFriendBtn);
        UIEventListener.Get(m_AppointBtn).onClick = new UIEventListener.VoidDelegate(OnClickAppointBtn);
        UIEventListener.Get(m_DeleteBtn).onClick = new UIEventListener.VoidDelegate(OnClickDeleteBtn);
        UIEventListener.Get(m_CheckBtn).onClick = new UIEventListener.VoidDelegate(OnClickCheckBtn);
        UIEventListener.Get(mGongfengClose).onClick = OnClickCloseGongFeng;
        UIEventListener.Get(mGongfengClose2).onClick = OnClickCloseGongFeng;
        // Called directly so the member-click handler is registered once setup is done.
        OnEnable();
        // Requests a per-frame update timer of the FRAME type from the base class.
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }


    public override void Update()
    {
        CheckToClose();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<SMDGuildMember>(EEventType.Event_OnClickGuildMemItem, SetUpdateInfo);
      
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<SMDGuildMember>(EEventType.Event_OnClickGuildMemItem, SetUpdateInfo);
     
    }

    /// <summary>
    /// Goes through OnDisable so the SetUpdateInfo handler is unregistered when the popup is
    /// destroyed.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// Fills the popup from the clicked member and keeps that member for every later action.
    /// </summary>
    void SetUpdateInfo(SMDGuildMember guildMemberdata)
    {
        mCurMemberData = guildMemberdata;
        GameManager.Instance.SetHeadIcon(m_ProfessionIcon, guildMemberdata.MenPai, guildMemberdata.Sex);
        // Levels above 350 are shown as an offset with the DianFeng badge. For example, 362 shows
        // "12" with DianFengLvl, while 350 shows "350" with NormalLvl.
        bool isDianfeng = guildMemberdata.CharLevel > 350;
        UIManager.SetLabel(m_PlayerLevel, isDianfeng ? (guildMemberdata.CharLevel - 350).ToString() : guildMemberdata.CharLevel.ToString());
        Transform trans = m_PlayerLevel.transform.Find("Sprite");
        if (trans != null)
        {
            UIManager.SetSprite(trans.GetComponent<UISprite>(), isDianfeng ? DianFengLvl : NormalLvl);
        }
        // JoinTime is read as DateTime ticks, and only the date part is shown, in the label held
        // as m_PlayerLoginTime.
        DateTime dt = new DateTime(guildMemberdata.JoinTime);
        m_PlayerLoginTime.text = dt.ToString("yyyy-MM-dd");        
        if (guildMemberdata.IsOnline == true)
        {
            m_PlayerNowState.text = StrDictionary.GetClientDictionaryString("#{bhjh_20190407_03}"); //在线
        }
        else
        {
            m_PlayerNowState.text = StrDictionary.GetClientDictionaryString("#{bhjh_20190407_04}"); //离线
        }
        // Compares the member with the main player, so the buttons show differently when the
        // player clicks their own entry.
        SetSelf(guildMemberdata.CharGuid == ObjManager.Instance.MainPlayer.GUID);
        PeiShiDatacs.SetPeiShi_Head(m_HeadPeiShi, guildMemberdata.HeadPeiShiId);
    }

    /// <summary>
    /// Sets button visibility and panel height from the viewer's own guild permissions, not the
    /// target's. Self gets a 130-high panel with no action buttons.
    /// </summary>
    void SetSelf(bool isSelf)
    {
        long pid = ObjManager.Instance.MainPlayer.GUID;
        int gposition = GameManager.gameManager.GuildManager.GetPositionInGuild(pid);
        // Permission row for the main player's position; ids 6 and 18 are the appoint and expel
        // flags.
        FB_GuildPermission perData = FB_GuildPermissionProvider.Instance.GetDataById(gposition);

        m_SplitLine.gameObject.SetActive(!isSelf);
        m_ChatBtn.gameObject.SetActive(!isSelf);
        m_AddFriendBtn.gameObject.SetActive(!isSelf);        
        m_CheckBtn.gameObject.SetActive(!isSelf);
        m_AppointBtn.gameObject.SetActive(!isSelf &&  perData.GetPermissionList(6)); //6任命
        m_DeleteBtn.gameObject.SetActive(!isSelf && perData.GetPermissionList(18)); //18开除
        // The height depends only on the appoint permission: 456 with it and 330 without it,
        // whether or not the expel button is shown.
        if (isSelf == false)
        {
            if (perData.GetPermissionList(6))
            {
                m_BGIcon.height = 456;
            }
            else
            {
                m_BGIcon.height = 330;
            }
        }
        else
        {
            m_BGIcon.height = 130;
        }
    }

    void SetPositionPower()
    {

    }

    /// <summary>
    /// Keeps the popup open when any ray hit is on its first child or on a direct child of the
    /// button grid, the appoint grid or the GongFeng panel. A click or touch with no such hit
    /// closes it.
    /// </summary>
    public void CheckToClose()
    {
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            // Editor and standalone builds test only the frame the left mouse button goes down.
            if (Input.GetMouseButtonDown(0))
            {
                bool needclose = true;
                Vector3 vec = Input.mousePosition;
                RaycastHit[] hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(vec));
                foreach (var hit in hits)
                {
                    Transform hittran = hit.collider.transform;
                    if (hit.collider.gameObject == transform.GetChild(0).gameObject
                        || hittran.parent == _PopParentGrid.transform
                        || hittran.parent == m_AppointScrollView.transform
                        || hittran.parent == mGongfeng.transform)
                    {
                        needclose = false;
                        break;
                    }
                }
                if (needclose)
                {
                    CloseGuildMemberPopUI();
                }
            }
        }
        else
        {
            // On other platforms the check runs on every frame that any finger is down, not only
            // when a touch begins. One touch inside is enough to keep the popup open.
            if (Input.touchCount > 0)
            {
                bool needclose = true;
                for(int i = 0; i < Input.touchCount; i++)
                {
                    Touch ct = Input.GetTouch(i);
                    RaycastHit[] hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay((Vector3)ct.position));
                    foreach (var hit in hits)
                    {
                        Transform hittran = hit.collider.transform;
                        if (hit.collider.gameObject == transform.GetChild(0).gameObject
                            || hittran.parent == _PopParentGrid.transform
                            || hittran.parent == m_AppointScrollView.transform
                            || hittran.parent == mGongfeng.transform)
                        {
                            needclose = false;
                            break;
                        }
                    }
                    if (needclose == false)
                        break;
                }
                if (needclose)
                {
                    CloseGuildMemberPopUI();
                }
            }
        }
    }

    /// <summary>
    /// Fires the item-clicked event with a null GameObject before closing, so listeners can clear
    /// their selection.
    /// </summary>
    private void CloseGuildMemberPopUI()
    {
        CEventManager.Instance.FireEvent<GameObject>(EEventType.Event_GuildMemberItemClickedGameobject, null);
        UIManager.CloseUI(UIInfo.GuildMemberPop);
    }

    /// <summary>
    /// Asks the server for the member's profile, with GuildRequest set. Offline members get tip
    /// 2716 instead.
    /// </summary>
    public void OnClickCheckBtn(GameObject go)
    {
        if(mCurMemberData.IsOnline == true)
        {
            CG_CheckOtherPlayerInfo msg = new CG_CheckOtherPlayerInfo();
            msg.Guid = mCurMemberData.CharGuid;
            msg.GuildRequest = true;
            NetworkSystem.Instance.SendMessage(msg);
        }
        else
        {
            MessageTipManager.ShowTips(2716);
        }
    }

    /// <summary>
    /// Only online members can be messaged. On success it opens a chat with the member, closes the
    /// popup and plays the click sound; offline members get tip 2716 with no sound.
    /// </summary>
    public void OnClickChatBtn(GameObject go)
    {
        if (mCurMemberData.IsOnline == true)
        {
            GameManager.gameManager.FriendManager.SendMessage(mCurMemberData.CharGuid);
            UIManager.CloseUI(UIInfo.GuildMemberPop);
            GameManager.gameManager.SoundManager.PlaySoundEffect(UIDefine.UI_SFX_ID_BUTTON_CLICK);
        }
        else
        {
            MessageTipManager.ShowTips(2716);
        }
    }


    /// <summary>
    /// Callback with a (bool, object[]) signature. It ignores its arguments and fires the
    /// trouble-operation event with the current member's GUID.
    /// </summary>
    public void OpenFriendUI_DoSendMessageTroubleOperation(bool bSync, object[] vParam)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_DoSendMessageTroubleOperation, mCurMemberData.CharGuid);
    }
    public void OnClickAddFriendBtn(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(UIDefine.UI_SFX_ID_BUTTON_CLICK);

        var charid = mCurMemberData.CharGuid;
        // The blacklist check comes before the online check, so a blacklisted offline member gets
        // tip 2720 rather than 2716.
        if (GameManager.gameManager.FriendManager.IsBlackList(charid))
        {
            MessageTipManager.ShowTips(2720);
            return;
        }

        if (!mCurMemberData.IsOnline)
        {
            MessageTipManager.ShowTips(2716);
            return;
        }
        // Passes true to PreAddOrDelFriend with the member's name, class, level, GUID and sex,
        // then closes the popup.
        GameManager.gameManager.FriendManager.PreAddOrDelFriend(mCurMemberData.CharName, (int)mCurMemberData.MenPai, mCurMemberData.CharLevel, mCurMemberData.CharGuid, true, mCurMemberData.Sex);
        UIManager.CloseUI(UIInfo.GuildMemberPop);
    }

    public void OnClickAppointBtn(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(UIDefine.UI_SFX_ID_BUTTON_CLICK);

        long playerguid = ObjManager.Instance.MainPlayer.GUID;
        int gposition = GameManager.gameManager.GuildManager.GetPositionInGuild(playerguid);
        FB_GuildPermission perGongshen = FB_GuildPermissionProvider.Instance.GetDataById(gposition);
        // The button toggles the position list. A second click hides the list and its background
        // without rebuilding it.
        if (m_AppointScrollView.gameObject.activeSelf == true)
        {
            m_AppointScrollView.gameObject.SetActive(false);
            m_AppointBG.gameObject.SetActive(false);
        }
        else
        {
            m_AppointScrollView.gameObject.SetActive(true);
            m_AppointBG.gameObject.SetActive(true);
            // Hides the previously built buttons before new ones are fetched, so repeated opening
            // does not stack them.
            if (m_AppointScrollView.transform.childCount != 0)
            {
                NGUITools.HideChildren(m_AppointScrollView, itemRoot01);
            }
            // Permission 4 is checked first and offers all four positions (1, 2, 3, 6) with a
            // background 260 high. Permission 6 alone offers only 3 and 6, with height 140, and
            // only when the target's GuildPosition is above 2. Otherwise tip 3205 is shown and the
            // list is hidden again.
            if (perGongshen.GetPermissionList(4)) //4任免 1宗主，副宗主，堂主，成员
            {
                LoadPrefebAppointBtn(1);
                LoadPrefebAppointBtn(2);
                LoadPrefebAppointBtn(3);
                LoadPrefebAppointBtn(6);
                m_AppointBG.height = 260;
            }
            else if (perGongshen.GetPermissionList(6) && mCurMemberData.GuildPosition > 2)
            {
                LoadPrefebAppointBtn(3);
                LoadPrefebAppointBtn(6);
                m_AppointBG.height = 140;
            }
            else
            {
                MessageTipManager.ShowTips(3205); //3205 权限不足
                m_AppointScrollView.gameObject.SetActive(false);
                m_AppointBG.gameObject.SetActive(false);
                return;
            }
            // Repositions the grid after all buttons are added, so they lay out in creation order.
            m_AppointScrollView.transform.GetComponent<UIGrid>().Reposition();
        }
    }


    /// <summary>
    /// Fetches an appoint button and names it with the position id, which OnClickAppointPositionBtn
    /// parses back. An id outside 1, 2, 3 and 6 leaves the label text null.
    /// </summary>
    private void LoadPrefebAppointBtn(int j)
    {

        GameObject go = NGUITools.GetChild(m_AppointScrollView, itemRoot01, m_AppointUnit);
        go.name = j.ToString();
        string appointPositionString = null;
        switch (j)
        {
            case 1:
                appointPositionString = StrDictionary.GetClientDictionaryString("#{bhjh_20190407_05}"); //宗主
                break;
            case 2:
                appointPositionString = StrDictionary.GetClientDictionaryString("#{bhjh_20190407_06}"); //副宗主
                break;
            case 3:
                appointPositionString = StrDictionary.GetClientDictionaryString("#{bhjh_20190407_07}"); //堂主
                break;
            case 6:
                appointPositionString = StrDictionary.GetClientDictionaryString("#{bhjh_20190407_08}"); //成员
                break;
        }
        go.transform.Find("Label").GetComponent<UILabel>().text = appointPositionString;
        UIEventListener.Get(go).onClick = OnClickAppointPositionBtn;
    }

    void OnClickAppointPositionBtn(GameObject go)
    {
        // Parses the button name set by LoadPrefebAppointBtn. Ids 7 and above only close the
        // popup, and the click sound plays on every path.
        mClickedAppointBtnNum = int.Parse(go.name);

        if (mClickedAppointBtnNum < 7)
        {
            if (mClickedAppointBtnNum == 1)   //任命为宗主
            {
                // Appointing a new position-1 holder sends the main player as the player to
                // demote, and waits for the confirm box.
                mDownplayerGuid = ObjManager.Instance.MainPlayer.GUID;
                ShowZongZhuBox();
            }
            else if (mClickedAppointBtnNum == 2) //任命为副宗主
            {
                mDownplayerGuid = 0;
                // The list comes from MyListPool and is recycled below, so nothing may keep a
                // reference to it past this branch.
                List<SMDGuildMember> member = GameManager.gameManager.GuildManager.GetNamesByPosition(2);
                if (member.Count != 0)
                {
                    // Only member[0] is named as the current holder. If the holder is the target,
                    // tip 3235 is shown; if there is no holder, the request is sent at once with
                    // DownPlayerId 0.
                    if (member[0].CharGuid != mCurMemberData.CharGuid)
                    { ShowFuZongZhuBox(member[0].CharName); }
                    else
                    {
                        //3235 不能重复任命
                        MessageTipManager.ShowTips(3235);
                    }

                }
                else
                {
                    SendChangePosition();
                }
                MyListPool<SMDGuildMember>.Recycle(member);
            }
            else if (mClickedAppointBtnNum == 3) //任命为堂主 
            {
                mDownplayerGuid = 0;
                List<SMDGuildMember> member = GameManager.gameManager.GuildManager.GetNamesByPosition(3);
                // With exactly 4 position-3 holders the player must pick one to demote in the
                // GongFeng panel. Any other count sends the request directly.
                if (member.Count == 4)
                {
                    // ShowGongfengBox copies names and GUIDs into the panel at once, so the list
                    // can be recycled right after.
                    ShowGongfengBox(member);
                }
                else
                {
                    SendChangePosition();
                }
                MyListPool<SMDGuildMember>.Recycle(member);
            }
            else if (mClickedAppointBtnNum == 6) //任命为成员
            {
                mDownplayerGuid = 0;
                SendChangePosition();
            }
        }
        else
        {
            UIManager.CloseUI(UIInfo.GuildMemberPop);
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(UIDefine.UI_SFX_ID_BUTTON_CLICK);
    }

    /// <summary>
    /// Asks for confirmation with the target's name. OK calls the parameterless SendChangePosition,
    /// which uses the mDownplayerGuid set just before.
    /// </summary>
    void ShowZongZhuBox()
    {
        string title = StrDictionary.GetClientDictionaryString("#{3215}"); //提示窗
        var appointmsg = StrDictionary.GetClientDictionaryString("#{3216}", mCurMemberData.CharName);
        MessageBoxLogic.OpenOKCancelBox(appointmsg, title, SendChangePosition);
    }

    /// <summary>
    /// The message includes both the target's name and the name of the current position-2 holder
    /// who will be replaced.
    /// </summary>
    void ShowFuZongZhuBox(string name)
    {
        string title = StrDictionary.GetClientDictionaryString("#{3217}"); //提示窗
        var appointmsg = StrDictionary.GetClientDictionaryString("#{3218}", mCurMemberData.CharName, name);
        MessageBoxLogic.OpenOKCancelBox(appointmsg, title, SendChangePosition);
    }

    /// <summary>
    /// Reuses the panel's first list.Count children in order, renaming each to its holder's GUID.
    /// That name is used both to find the child's Label and, in SendChangePosition(GameObject), as
    /// the player to demote.
    /// </summary>
    void ShowGongfengBox(List<SMDGuildMember> list)
    {
        mGongfeng.gameObject.SetActive(true);
        string str = StrDictionary.GetClientDictionaryString("#{3219}");
        mContent.text = str;
        GameManager.gameManager.SoundManager.PlaySoundEffect(UIDefine.UI_SFX_ID_BUTTON_CLICK);
        Transform parent = mGongfeng.transform;
        for (int i = 0; i < list.Count; i++)
        {
            Transform child = parent.GetChild(i);
            if (child != null)
            {
                child.gameObject.name = list[i].CharGuid.ToString();
                parent.Find(list[i].CharGuid + "/Label").GetComponent<UILabel>().text = list[i].CharName;
                UIEventListener.Get(parent.Find(list[i].CharGuid.ToString()).gameObject).onClick = SendChangePosition;
            }
        }
    }
 

    /// <summary>
    /// Sends the appointment with the position in mClickedAppointBtnNum, the current member as the
    /// player raised and mDownplayerGuid as the player demoted.
    /// </summary>
    void SendChangePosition()
    {
        CG_ChangePositionGuild msg = new CG_ChangePositionGuild();
        msg.GuildId = GameManager.gameManager.PlayerDataPool.GuildId;
        msg.GuildPosition = mClickedAppointBtnNum;
        msg.UpPlayerId = mCurMemberData.CharGuid;
        msg.DownPlayerId = mDownplayerGuid; //当任命的位置为宗主的时候需要把自己降为成员。
        NetworkSystem.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Handler for a GongFeng entry: the player to demote is parsed from the clicked object's name,
    /// and the panel is hidden after sending.
    /// </summary>
    void SendChangePosition(GameObject go)
    {
        CG_ChangePositionGuild msg = new CG_ChangePositionGuild();
        msg.GuildId = GameManager.gameManager.PlayerDataPool.GuildId;
        msg.GuildPosition = mClickedAppointBtnNum;
        msg.UpPlayerId = mCurMemberData.CharGuid;
        msg.DownPlayerId = long.Parse(go.name);
        NetworkSystem.Instance.SendMessage(msg);
        mGongfeng.gameObject.SetActive(false);    
    }

    public void OnClickCloseGongFeng(GameObject go)
    {
        mGongfeng.gameObject.SetActive(false);
        GameManager.gameManager.SoundManager.PlaySoundEffect(UIDefine.UI_SFX_ID_BUTTON_CLICK);
    }

    /// <summary>
    /// Sends the expel request for the current member at once, with no confirm box, and leaves the
    /// popup open.
    /// </summary>
    public void OnClickDeleteBtn(GameObject go)
    {
        CG_DeletePlayerGuild msg = new CG_DeletePlayerGuild();
        msg.GuildId = GameManager.gameManager.PlayerDataPool.GuildId;
        msg.DeletedPlayerId = mCurMemberData.CharGuid;
        NetworkSystem.Instance.SendMessage(msg);
        GameManager.gameManager.SoundManager.PlaySoundEffect(UIDefine.UI_SFX_ID_BUTTON_CLICK);
    }
}
