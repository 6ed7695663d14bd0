/*
 * Part of the login screen: turns SDK real-name JSON into account flags, starts a role by
 * connecting to the chosen server, switches between three server-list panels and fills server
 * rows, reconciles the last-used server with the owned-account list, and hooks these handlers to
 * events while the component is enabled. Most methods read the server table m_lstServer and the
 * current selection m_selectedServerObj. Results go into GameManager.gameManager.LoginInfo.AccData
 * and PlayerPreferenceData. Event subscriptions made in OnEnable are removed in OnDisable, so the
 * handlers run only while the UI is active.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using LitJson;
using System.Collections.Generic;
using ILRuntime.Runtime;
using static GfxLogicBrige;
using VideoTest;

public partial class LoginUI : ComponentBase
{
    /// <summary>
    /// Receives the SDK's JSON string. Only the keys that are present are copied into
    /// LoginInfo.AccData, so missing keys leave earlier values unchanged.
    /// </summary>
    void SDKLoginUserRealNameInfoWithUserType(string jsonMsg)
    {
        JsonData jdata = JsonMapper.ToObject(jsonMsg);

        // A JSON object maps to an IDictionary, so a non-object payload gives null here and
        // nothing is written.
        IDictionary dic = jdata as IDictionary;

        LoginData loginData = GameManager.gameManager.LoginInfo;
        if (dic != null)
        {
            if (dic.Contains("cpd_pi"))
            {
                string cpd_pi = (string)jdata["cpd_pi"];
                loginData.AccData.m_CpdPi = cpd_pi;
            }
            if (dic.Contains("isVisitor"))  // 是否是游客
            {
                string isVisitor = (string)jdata["isVisitor"];
                // Only these two strings change m_IsVisitor. Any other value keeps the earlier
                // flag.
                if (isVisitor == "VISITOR")
                {
                    loginData.AccData.m_IsVisitor = 0;
                }
                else if (isVisitor == "CHUJIAN")
                {
                    loginData.AccData.m_IsVisitor = 1;
                }
            }
        }
    }
    /// <summary>
    /// Starts a new role. The account name is the current DateTime ticks as a string, so every call
    /// makes a fresh name. It is shown in the label and stored in both the preferences and AccData
    /// before the server lookup.
    /// </summary>
    public void CreateRole()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22040, 1f);

        PlayerPreferenceData.LastAccount = System.DateTime.Now.Ticks.ToString();
        m_lblAccount.text = PlayerPreferenceData.LastAccount;
        GameManager.gameManager.LoginInfo.AccData.m_account = PlayerPreferenceData.LastAccount;

        // Looks up the selected server's row by Id. With no match, the account is still renamed
        // but no connection is made and LastServer is not updated.
        Tab_fwqlist tab = m_lstServer.Find(delegate (Tab_fwqlist a) { return a.Id == m_selectedServerObj.IndexNumber; });
        if (tab != null)
        {
            PlayerPreferenceData.LastServer = m_selectedServerObj.IndexNumber;
            GameManager.gameManager.LoginInfo.AccData.m_strServerName = tab.ServerName;
            GfxLogicBrige.Instance.ServerName = tab.ServerName;
            NetworkSystem.Instance.ConnectServer(tab.Ip, tab.Port);
            // Cleared after ConnectServer is called, so HaveLogin reads false for the new account.
            PlayerPreferenceData.HaveLogin = false;
        }
    }
    /// <summary>
    /// Shows the TuiJian panel and hides the other two. It clears the highlight sprite on every
    /// button in the common-server grid, then turns on the clicked button's highlight.
    /// </summary>
    private void TuiJianServerBtnOnclick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        m_RecommendServerPanel.SetActive(false);
        m_CommonServerPanel.SetActive(false);
        m_TuiJianPanel.SetActive(true);
        for (int i = 0; i < m_CommonServerGrid.transform.childCount; i++)
        {
            m_CommonServerGrid.transform.GetChild(i).transform.Find("Sprite").GetComponent<UISprite>().gameObject.SetActive(false);
        }
        go.transform.Find("Sprite").GetComponent<UISprite>().gameObject.SetActive(true);
        InitTuiJianServer();
    }
    /// <summary>
    /// Hides the grid's pooled children, then reuses or creates one row for each server whose
    /// IsTuiJian is 1. For example, servers flagged 1, 0, 1 give two rows. Reposition and
    /// ResetPosition run even when the list is empty, so the grid lays itself out again either way.
    /// </summary>
    void InitTuiJianServer()
    {
        NGUITools.HideChildren(m_TuijianGrid, itemRoot04);

        if (m_lstServer.Count > 0)
        {
            GameObject serverItem = null;
            ServerItemProperty svrItem = null;
            for (int i = 0; i < m_lstServer.Count; i++)
            {
                if (m_lstServer[i].IsTuiJian == 1)
                {
                    serverItem = NGUITools.GetChild(m_TuijianGrid.gameObject, itemRoot04, m_serverListItemObj);
                    svrItem = this.CheckAndAddComp<ServerItemProperty>(serverItem, true);
                    InitServerItemInfo(svrItem, m_lstServer[i], m_CommonScrolView);
                }
            }
        }
        m_TuijianGrid.Reposition();
        m_TuiJianScrolView.ResetPosition();
    }
    /// <summary>
    /// Fills one row from a table entry and resets its selection, open-time and title state first.
    /// This matters because rows are reused from the pool and would otherwise keep another server's
    /// display.
    /// </summary>
    void InitServerItemInfo(ServerItemProperty vServerItemProperty, Tab_fwqlist vTabServerList, UIScrollView vUiScrollView)
    {
        vServerItemProperty.ServerIP = vTabServerList.Ip;
        vServerItemProperty.IsOwnedAccountPage = false;
        vServerItemProperty.IndexNumber = vTabServerList.Id;
        vServerItemProperty.ServerName = vTabServerList.ServerName;
        vServerItemProperty.m_ServerList = vTabServerList;
        vServerItemProperty.Selected = false;
        vServerItemProperty.m_flag.spriteName = m_ServerState[vTabServerList.ServerState];
        vServerItemProperty.HideOpenTime();
        vServerItemProperty.HideSvrTitle();
        // A start time of -1 means no scheduled opening. An open time is shown only when the start
        // is still in the future, compared with GetNowTime.
        if (vTabServerList.ServerStartTime != -1 && GetNowTime() < vTabServerList.ServerStartTime)
        {
            vServerItemProperty.SetOpenTime(GetOpenTime(vTabServerList.ServerStartTime));
        }
        // 推荐服 显示新服和推荐的标

        if (vTabServerList.IsTuiJian == 1)
        {
            vServerItemProperty.m_NewSignSprite.SetActive(true);
            vServerItemProperty.m_TuijianSprite.SetActive(true);
        }
        else
        {
            vServerItemProperty.m_NewSignSprite.SetActive(false);
            vServerItemProperty.m_TuijianSprite.SetActive(false);
        }

        // Adds the drag component only once, so a reused row does not gain duplicates.
        if (vServerItemProperty.gameObject.GetComponent<UIDragScrollView>() == null)
        {
            vServerItemProperty.gameObject.AddComponent<UIDragScrollView>();
        }

        // Marks the row that matches the current selection and keeps it as
        // m_selectedServerItemProperty, so that row shows as selected when the list is rebuilt.
        if (vServerItemProperty.IndexNumber == m_selectedServerObj.IndexNumber)
        {
            vServerItemProperty.Selected = true;
            m_selectedServerItemProperty = vServerItemProperty;
        }


        UIEventListener.Get(vServerItemProperty.gameObject).onClick = OnServerItemClick;
        UpdateServerTitle(vServerItemProperty);
    }

    /// <summary>
    /// Same panel switch as the other tab handlers, but the highlight is set on m_RecommendBtn
    /// rather than on the clicked object.
    /// </summary>
    public void RecommendServierBtnOnClick(GameObject obj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        m_RecommendServerPanel.SetActive(true);
        m_CommonServerPanel.SetActive(false);
        m_TuiJianPanel.SetActive(false);
        for (int i = 0; i < m_CommonServerGrid.transform.childCount; i++)
        {
            m_CommonServerGrid.transform.GetChild(i).transform.Find("Sprite").GetComponent<UISprite>().gameObject.SetActive(false);
        }
        m_RecommendBtn.transform.Find("Sprite").GetComponent<UISprite>().gameObject.SetActive(true);
    }

    void CommomServerBtnOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        m_RecommendServerPanel.SetActive(false);
        m_TuiJianPanel.SetActive(false);
        m_CommonServerPanel.SetActive(true);
        // Each common-server button carries a CommonServerBtnInfo, added if it is missing. Its
        // Begin and End values choose which range of servers RefreshServerListview shows.
        CommonServerBtnInfo info = this.CheckAndAddComp<CommonServerBtnInfo>(go, true);

        for (int i = 0; i < m_CommonServerGrid.transform.childCount; i++)
        {
            m_CommonServerGrid.transform.GetChild(i).transform.Find("Sprite").GetComponent<UISprite>().gameObject.SetActive(false);
        }
        go.transform.Find("Sprite").GetComponent<UISprite>().gameObject.SetActive(true);
        RefreshServerListview(info.Begin, info.End);
    }

    /// <summary>
    /// Coroutine that sends a GET to the auth path on SERVERHTTP. Only a transport error or an
    /// empty body is handled, both by calling ShowErrorInfo(true).
    /// </summary>
    public IEnumerator RequestQuickLogin()
    {
        string quickLoginReqUrl =
            "http://" + SERVERHTTP +
            "/web/auth" + "?";

        WWW ret = new WWW(quickLoginReqUrl);
        yield return ret;
        if (ret.error != null)
        {
            LogModule.ErrorLog("error:" + ret.error);
            ShowErrorInfo(true);
            yield break;
        }
        if (string.IsNullOrEmpty(ret.text))
        {
            ShowErrorInfo(true);
            yield break;
        }
    }

    public void ShowErrorInfo(bool isShow)
    {
    }

    /// <summary>
    /// Handler for the owned-account update event. A null or empty list returns at once, so the
    /// cached account list is never cleared to empty.
    /// </summary>
    void UpdateAccountList(List<OwnedAccountData> lst)
    {
        if (lst == null || lst.Count == 0)
        {
            return;
        }

        m_lstOwnedAccount.Clear();
        m_lstOwnedAccount.AddRange(lst);

        // Rebuilds the recommend list only while the server mount and that panel are both visible.
        if (m_serverMount.activeSelf && m_RecommendServerPanel.activeSelf)
        {
            InitRecommendServerList();
        }

        int nSelectIdx = PlayerPreferenceData.LastServer;
        bool bFind = false;
        // Checks whether the last-used server's WorldId has an owned account. If it does, the
        // current selection stays as it is.
        Tab_fwqlist select = m_lstServer.Find(delegate (Tab_fwqlist a) { return a.Id == nSelectIdx; });
        if (select != null)
        {

            for (int i = 0; i < m_lstOwnedAccount.Count; i++)
            {
                if (m_lstOwnedAccount[i].nServerId == select.WorldId)
                {
                    bFind = true;
                    break;
                }
            }
        }

        if (!bFind)
        {
            // Otherwise tries the secondary server list with the same saved Id. The selection
            // changes only when an owned account sits on that server's WorldId.
            Dictionary<int, Tab_fwqlist> dict = GameManager.Instance.LoginInfo.SecServerList;
            Tab_fwqlist desServer = null;
            if (null != dict && dict.TryGetValue(nSelectIdx, out desServer))
            {
                for (int i = 0; i < m_lstOwnedAccount.Count; i++)
                {
                    if (m_lstOwnedAccount[i].nServerId == desServer.WorldId)
                    {
                        m_selectedServerObj.ServerIP = desServer.Ip;
                        m_selectedServerObj.ServerName = desServer.ServerName;
                        m_selectedServerObj.IndexNumber = nSelectIdx;
                        m_selectedServerObj.m_stateIcon.spriteName = m_ServerState[desServer.ServerState];
                        m_selectedServerObj.m_ServerList = desServer;
                        // For an open server the loop stops after the first match. For one not yet
                        // open, the state icon is replaced with entry 3 of m_ServerState and the
                        // method returns.
                        if (desServer.ServerStartTime == -1 || GetNowTime() >= desServer.ServerStartTime)
                        {
                            break;
                        }
                        else
                        {
                            m_selectedServerObj.m_stateIcon.spriteName = m_ServerState[3];
                            return;
                        }

                    }
                }
            }
        }
    }

    // 监听事件
    public override void OnEnable()
    {
        // Every registration here is paired with an unregister in OnDisable, so enabling the
        // component again does not leave duplicate handlers.
        GfxEventManager.RegisterEvent<string>(GfxEventType.Gfx_SDKLoginSuccess, SDKLoginSuccess);
        GfxEventManager.RegisterEvent<string>(GfxEventType.Gfx_SDKLoginFail, SDKLoginFail);
        GfxEventManager.RegisterEvent<string>(GfxEventType.Gfx_SDKLoginUserRealNameInfoWithUserTypeAndCpdPi, SDKLoginUserRealNameInfoWithUserType);
        CEventManager.Instance.RegisterEvent<List<OwnedAccountData>>(EEventType.Event_UpdateOwnedAccountList, UpdateAccountList);
        GfxEventManager.RegisterEvent<string>(GfxEventType.Gfx_RequestRealNameInfo, OnRequestRealNameInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnClosePlacardUI, OnClosePlacardUI);
        CEventManager.Instance.RegisterEvent(EEventType.Event_StartSDKLogin, StartSDKLogin);
        // Marks the owned-account event as resident. This is done on each enable, and OnDisable
        // does not undo it.
        CEventManager.Instance.AddResidentEventList(EEventType.Event_UpdateOwnedAccountList);
        GfxEventManager.RegisterEvent(GfxEventType.Gfx_SwitchAccountSystem, SwitchAccountSystem);
        GfxEventManager.RegisterEvent(GfxEventType.Gfx_SocketConnectException, HideLoginTip);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseServerUI, OnCloseServerListPanelFinished);
    }

    public override void OnDisable()
    {

        GfxEventManager.UnRegisterEvent<string>(GfxEventType.Gfx_SDKLoginSuccess, SDKLoginSuccess);
        GfxEventManager.UnRegisterEvent<string>(GfxEventType.Gfx_SDKLoginFail, SDKLoginFail);
        GfxEventManager.UnRegisterEvent<string>(GfxEventType.Gfx_SDKLoginUserRealNameInfoWithUserTypeAndCpdPi, SDKLoginUserRealNameInfoWithUserType);
        CEventManager.Instance.UnRegisterEvent<List<OwnedAccountData>>(EEventType.Event_UpdateOwnedAccountList, UpdateAccountList);
        GfxEventManager.UnRegisterEvent<string>(GfxEventType.Gfx_RequestRealNameInfo, OnRequestRealNameInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnClosePlacardUI, OnClosePlacardUI);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_StartSDKLogin, StartSDKLogin);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseServerUI, OnCloseServerListPanelFinished);
        GfxEventManager.UnRegisterEvent(GfxEventType.Gfx_SwitchAccountSystem, SwitchAccountSystem);
        GfxEventManager.UnRegisterEvent(GfxEventType.Gfx_SocketConnectException, HideLoginTip);
        // Stops any video that is playing and removes the timer m_TimerId when the UI is disabled.
        if (null != videoPlayerControl)
        {
            videoPlayerControl.EndVideoPlayer();
        }
        RemoveTimer(m_TimerId);
    }

    /// <summary>
    /// When the notice UI closes, the first panel opens only if the privacy policy may be shown and
    /// this is the first login.
    /// </summary>
    void OnClosePlacardUI()
    {
        if (AndroidVersionAdpt.IsCanShowPrivacyPolicy() && PlayerPreferenceData.IsFirstLogin)
        {
            ShowFirstPanel();
        }
    }

    /// <summary>
    /// Chooses one policy setup: the IsLyBT check comes first, then EnvUtils.IsLyQQ, then the
    /// common setup.
    /// </summary>
    void InitPrivacyAndPolicy()
    {
        if (IsLyBT())
        {
            BTPolicy();
        }
        else if (EnvUtils.IsLyQQ())
        {
            QQPolicy();
        }
        else
        {
            CommonPolicy();
        }
    }

}
