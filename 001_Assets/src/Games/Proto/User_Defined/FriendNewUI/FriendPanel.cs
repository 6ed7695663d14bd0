using System.Collections.Generic;
using GameCore;
using GameCore.UI_AUTOGEN_ENGINE;
using Games.EventRegister;
using Games.GlobeDefine;
using UnityEngine;
using Shark;
public class FriendPanel : PopUIControl
{
    private GameObject m_ParentForGoldItem;
    private GameObject m_GoldItem;
    private UICommonTitle m_CommonIitle;
    private UICommonRightDiamondTabs m_Tabs;
    private EFriendTabType m_currentTabIndex;
    private GameObject m_CurTabObj;
    private bool m_bIsLoading = false;
    private UILabel m_TitleName;
    private FriendPanelLogic m_FriendPanelLogic;
    private MarryFriendUI m_MarryFriendUI;
    private GameObject TitleMask;  
    private ChatEmotionForFriend chatforfriend;
    private MailPanel mailPanel;
    private GameObject m_MainPanel;

    protected override int SubPanelBaseId { get { return 900; } }
    protected override bool IsCommonTabs { get { return true; } }
    private Dictionary<int, GameObject> m_TabObjDic;  

    private void InitInspector()
    {
        SendUpdateParnterHairInfoAskMsg();

        var attributeComp = transform.GetComponent<AttributeList>();
        List<GameObject> gos = attributeComp.m_lstGameObj;
        m_CommonIitle = CheckAndAddComp<UICommonTitle>(gos[1]);
        m_CommonIitle.Init((int)SheetSystem.Systems.FriendSys, true, false);
        m_Tabs = CheckAndAddComp<UICommonRightDiamondTabs>(gos[0]);
        m_CommonIitle.closeCallBack = CloseBtnOnClick;
        m_Tabs.InitTabs(m_CommonIitle, false);
        TitleMask = m_CommonIitle.gameObject.GetComponent<AttributeList>().m_lstGameObj[3];
        m_TitleName = gos[2].GetComponent<UILabel>();
        m_MainPanel = transform.Find("MainPanel").gameObject;
        
        m_TabObjDic = new Dictionary<int, GameObject>();
    }
    public void CloseBtnOnClick()
    {
        SetMainPanelClose();
        RemoveAllTab();
    }

    protected override void GetTabBtns()
    {
        MainPanel = transform.Find("MainPanel/PanelContainer");
        InitInspector();
        SwitchPanelActive(0);
    }

    protected override void RegisterEvent()
    {
        RefreshRedPoint();
        CEventManager.Instance.RegisterEvent(EEventType.Event_RefreshFriendMailPoint, RefreshRedPoint);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchPanelActive);
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RefreshFriendMailPoint, RefreshRedPoint);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchPanelActive);
    }

    public void CloseUiBtnOnClcik()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SheetSound.Sound.UI_Friend_Close_Btn);
    }

   
    private void AddGuildListPanelEvent(bool mSucc, object[] mPram)
    {
        if (GameManager.gameManager.GuildManager.FromGuildtoFriendUI)
        {
            ShowGuildListCall(mSucc, mPram);
            GameManager.gameManager.GuildManager.FromGuildtoFriendUI = false;
        }
        else
        {
            if (UIManager.Instance().m_CurUIId == 98 && GameManager.gameManager.PlayerDataPool.GuildId != -1)
            {
                GameManager.gameManager.GuildManager.GetCurGuildDataMsg(GameManager.gameManager.PlayerDataPool.GuildId, 0);
            }

        }
    }

    private void ShowGuildListCall(bool mSync, object[] mPram)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_ShowGuildList);
    }

    /// <summary>
    /// 切换菜单时候改变表头的名字
    /// </summary>
    /// <param name="tabIndex"></param>
    private void ChangeTitleName(EFriendTabType tabIndex)
    {
        int Id = 0;
        if (tabIndex == EFriendTabType.EmailTab)
        {
            Id = 2010306;
        }
        else if (tabIndex == EFriendTabType.FriendTab)
        {
            Id = 2010305;
        }
        else if (tabIndex == EFriendTabType.MarryTab)
        {
            Id = 2010307;
        }
        string str = FB_StrDictionaryProvider.Instance.GetDataById(Id).StrDictionary;
        m_TitleName.text = str;
    }

    private void SetActiveContentTab(EFriendTabType tabIndex)
    {
        m_bIsLoading = true;
        ChangeTitleName(tabIndex);
        if (m_Tabs != null)
            m_Tabs.SwitchTab((int)tabIndex);
        switch (tabIndex)
        {
            case EFriendTabType.FriendTab:
                SetPanelActiveOfCommond((int)EFriendTabType.FriendTab + 1);
                SetTabActive((int)EFriendTabType.FriendTab + 1);
                break;
            
            case EFriendTabType.EmailTab:
                SetPanelActiveOfCommond((int)EFriendTabType.EmailTab + 1);
                SetTabActive((int)EFriendTabType.EmailTab + 1);
                break;

            case EFriendTabType.MarryTab:
                SetPanelActiveOfCommond((int)EFriendTabType.MarryTab + 1);
                SetTabActive((int)EFriendTabType.MarryTab + 1);
                break;
        }
    }

    /// <summary>
    /// 根据不同的菜单名 找到并添加到ComponentBase
    /// </summary>
    /// <param name="nIndex"></param>
    /// <param name="go"></param>
    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {
        if (go == null) { return; }

        m_TabObjDic.Add(nIndex, go);

        switch (nIndex - 1)
        {
            case 0:
                GameObject friendMainPanelObj = go.transform.Find("FriendPanel").gameObject;
                GameObject emotionUIObj = go.transform.Find("EmotionUI").gameObject;
                friendMainPanelObj.GetComponent<AttributeList>().m_lstGameObj[25] = TitleMask;
                friendMainPanelObj.GetComponent<AttributeList>().m_lstGameObj[26] = m_MainPanel;
                emotionUIObj.GetComponent<AttributeList>().m_lstGameObj[16] = m_MainPanel;
                m_FriendPanelLogic = CheckAndAddComp<FriendPanelLogic>(friendMainPanelObj);
                chatforfriend = CheckAndAddComp<ChatEmotionForFriend>(emotionUIObj);
                m_FriendPanelLogic.m_SendMessageLogic.EmotionPanel = chatforfriend;
                CheckAndAddComp<BeAddedFriendPanelLogic>(go.transform.Find("BeAddedFriendPanel").gameObject,false);
                m_FriendPanelLogic.HideSendMessageObj();
                AddCompentList(m_FriendPanelLogic);
                break;
            
            case 1:
                mailPanel = CheckAndAddComp<MailPanel>(go.transform.Find("MailPanel").gameObject);
                AddCompentList(mailPanel);
                break;

            case 2:
                m_MarryFriendUI = CheckAndAddComp<MarryFriendUI>(go);
                m_MarryFriendUI.Init();
                AddCompentList(m_MarryFriendUI);
                break;
           
        }
    }

    /// <summary>
    /// 切换界面
    /// </summary>
    /// <param name="tabId"></param>
    private void SwitchPanelActive(int tabId)
    {
        switch (tabId)
        {
            case (int)EFriendTabType.FriendTab:  //TabId:0 好友          
                SetActiveContentTab(EFriendTabType.FriendTab);
                if (m_FriendPanelLogic != null)
                {
                    m_FriendPanelLogic.HideSendMessageObj();
                }
                break;
            case (int)EFriendTabType.EmailTab:    //  TabId:1"私信"       
                SetActiveContentTab(EFriendTabType.EmailTab);               
                break;
            case (int)EFriendTabType.MarryTab:   //  TabId:2"结婚"          
                SetActiveContentTab(EFriendTabType.MarryTab);
                break;
        }
    }

    private void SetTabActive(int index)
    {
        foreach (KeyValuePair<int, GameObject> kvp in m_TabObjDic)
        {
            if (kvp.Key == index)
            {
                kvp.Value.SetActive(true);
            }
            else
            {
                kvp.Value.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 红点提示的刷新
    /// </summary>
    public void RefreshRedPoint()
    {
        List<Shark.SMDMailData> mails = GameManager.gameManager.PlayerDataPool.Mails;
        for (int i = 0; i < mails.Count; i++)
        {
            if (mails[i].MailState == (int)EMailStateType.MailState_Read ||
              mails[i].MailState == (int)EMailStateType.MailState_UnRead)
            {
                if (m_Tabs != null)
                {
                    m_Tabs.SetRedPointState((int)EFriendTabType.EmailTab, true);
                }
                return;
            }
        }
        if (m_Tabs != null)
        {
            m_Tabs.SetRedPointState((int)EFriendTabType.EmailTab, false);
        }
    }

    /// <summary>
    /// 发送询问角色头上伴侣发型信息
    /// </summary>
    private void SendUpdateParnterHairInfoAskMsg()
    {
        Shark.CG_UpdatePartnerHairInfo_Ask msg = new Shark.CG_UpdatePartnerHairInfo_Ask();
        Shark.NetworkSystem.Instance.SendMessage(msg);
    }
}
