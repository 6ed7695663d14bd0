/*
 * Drives the login screen's server picker and the login handshake. The server table is copied into
 * m_lstServer, which InitCommonServerBtn splits into ten-server range tabs and
 * InitSelectedServerButton uses to pick a default server. The owned-account list feeds a separate
 * role list; its items, like plain server items, write into m_selectedServerObj when clicked.
 * Entering the game first needs an SDK login, where SDKLoginSuccess fills LoginInfo.AccData and
 * sets ChanConnector.s_IsLogined. OnRequestRealNameInfo then connects to the selected server, and
 * Update sends the login request once the connection is up and times out the status tip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using LitJson;
using Shark;
using UnityEngine;

public partial class LoginUI : ComponentBase
{
	/// <summary>
	/// Appends every table row, in table order, to m_lstServer. Later list indexes match table
	/// positions only if the list was empty before this call.
	/// </summary>
	private void InitServerList()
	{
		List<Tab_fwqlist> listData = DataInstance<Tab_fwqlist>.Instance.ListData;
		for (int i = 0; i < listData.Count; i++)
		{
			m_lstServer.Add(listData[i]);
		}
	}

	/// <summary>
	/// Builds the tab column in this child order: the LastLogin button, the TuiJian button, then
	/// one button per ten-server range, highest range first. OnClickSelectedServerButton reaches
	/// the TuiJian button and the first range button by child index 1 and 2, so this order has to
	/// be kept.
	/// </summary>
	private void InitCommonServerBtn()
	{
		// Hides the buttons built on a previous call before they are fetched again below.
		NGUITools.HideChildren(m_CommonServerGrid, itemRoot01);
		GameObject lastLoginBtn = NGUITools.GetChild(m_CommonServerGrid.gameObject, itemRoot01, m_CommonServerBtn);
		m_RecommendBtn = lastLoginBtn;
		m_RecommendBtn.name = "LastLogin";
		string lastLoginText = StrDictionary.GetClientDictionaryString(1667009);
		m_RecommendBtn.transform.Find("Label").GetComponent<UILabel>().text = lastLoginText;
		m_RecommendBtn.transform.Find("Sprite").GetComponent<UISprite>().gameObject.transform.Find("Label").GetComponent<UILabel>().text = lastLoginText;
		UIEventListener.Get(m_RecommendBtn).onClick = RecommendServierBtnOnClick;
		GameObject tuiJianBtn = NGUITools.GetChild(m_CommonServerGrid.gameObject, itemRoot01, m_CommonServerBtn);
		m_TuiJianBtn = tuiJianBtn;
		m_TuiJianBtn.name = "TuiJian";
		string tuiJianText = StrDictionary.GetClientDictionaryString(1667010);
		m_TuiJianBtn.transform.Find("Label").GetComponent<UILabel>().text = tuiJianText;
		m_TuiJianBtn.transform.Find("Sprite").GetComponent<UISprite>().gameObject.transform.Find("Label").GetComponent<UILabel>().text = tuiJianText;
		UIEventListener.Get(m_TuiJianBtn).onClick = TuiJianServerBtnOnclick;
		// The two fixed tabs are still created when the server list is empty; only the range tabs
		// need servers.
		if (m_lstServer.Count <= 0)
		{
			return;
		}
		// Worked example: 25 servers give groupCount 3 and beginIndex 20, so the loop labels
		// 21~30, then 11~20, then 1~10. Begin and End are 1-based inclusive bounds that are later
		// handed to RefreshServerListview.
		int groupCount = m_lstServer.Count / 10 + 1;
		int beginIndex = (groupCount - 1) * 10;
		for (int groupIdx = groupCount - 1; groupIdx >= 0; groupIdx--)
		{
			string rangeText = beginIndex + 1 + "~" + (groupIdx + 1) * 10 + StrDictionary.GetClientDictionaryString(1667011);
			GameObject btnGo = NGUITools.GetChild(m_CommonServerGrid.gameObject, itemRoot01, m_CommonServerBtn);
			CommonServerBtnInfo commonServerBtnInfo = CheckAndAddComp<CommonServerBtnInfo>(btnGo);
			commonServerBtnInfo.Begin = beginIndex + 1;
			commonServerBtnInfo.End = (groupIdx + 1) * 10;
			// Steps the start back by one range: a Begin of 21 gives beginIndex 10, so the next
			// button's Begin is 11.
			beginIndex = commonServerBtnInfo.Begin - 11;
			// UIDragScrollView lets a drag that starts on a button scroll m_BtnScrolView.
			UIDragScrollView dragScrollView = btnGo.GetComponent<UIDragScrollView>();
			if (dragScrollView == null)
			{
				dragScrollView = btnGo.AddComponent<UIDragScrollView>();
			}
			dragScrollView.scrollView = m_BtnScrolView;
			btnGo.transform.Find("Label").GetComponent<UILabel>().text = rangeText;
			btnGo.transform.Find("Sprite").GetComponent<UISprite>().gameObject.transform.Find("Label")
				.GetComponent<UILabel>().text = rangeText;
			UIEventListener.Get(btnGo).onClick = CommomServerBtnOnClick;
		}
	}

	private void InitRecommendServerList()
	{
		// With no owned accounts the role list is left as it is.
		if (m_lstOwnedAccount.Count > 0)
		{
			RefreshAllSreverListView();
		}
	}

	/// <summary>
	/// Returns -1 when a last account is stored. Otherwise it makes a weighted random pick over the
	/// whole table: with weights 2, 3 and 5 the total is 10, and a draw of 4 passes the running sum
	/// 2, stops at 5 and returns index 1.
	/// </summary>
	private int GetfwqIndex()
	{
		bool noLastAccount = string.IsNullOrEmpty(GfxPlayerPrefsData.LastAccount);
		int result = -1;
		if (noLastAccount)
		{
			List<Tab_fwqlist> listData = DataInstance<Tab_fwqlist>.Instance.ListData;
			int totalWeight = 0;
			using (List<Tab_fwqlist>.Enumerator enumerator = listData.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Tab_fwqlist current = enumerator.Current;
					totalWeight += current.Weight;
				}
			}
			int randomWeight = UnityEngine.Random.Range(1, totalWeight);
			LogModule.ErrorLog($"### InitServerList allWeight:{totalWeight}  random:{randomWeight}");
			int accWeight = 0;
			// Rows with Weight 0 add nothing to the running sum, so the walk always stops on an
			// earlier row and never returns them.
			for (int i = 0; i < listData.Count; i++)
			{
				accWeight += listData[i].Weight;
				if (randomWeight <= accWeight)
				{
					result = i;
					break;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Picks the default server for the login screen in this order: the weighted random pick when
	/// there is no last account, else the stored LastServer id. A player who has never logged in
	/// gets a random recommended server instead, or the last list entry when none is found. Any
	/// index that is still out of range falls back to entry 0.
	/// </summary>
	private void InitSelectedServerButton()
	{
		if (m_lstServer.Count <= 0)
		{
			return;
		}
		int nIdx = PlayerPreferenceData.LastServer;
		int fwqIndex = GetfwqIndex();
		if (fwqIndex != -1)
		{
			nIdx = fwqIndex;
		}
		else
		{
			// LastServer holds a server Id, not a list position, so it is converted here.
			// FindIndex gives -1 when the Id is gone, and the range check below turns that into 0.
			nIdx = m_lstServer.FindIndex((Tab_fwqlist a) => a.Id == nIdx);
			if (!PlayerPreferenceData.HaveLogin)
			{
				nIdx = -1;
				List<int> tuiJianIndices = new List<int>();
				for (int i = 0; i < m_lstServer.Count - 1; i++)
				{
					if (m_lstServer[i].IsTuiJian == 1)
					{
						tuiJianIndices.Add(i);
					}
				}
				int index = RandomHelper.Instance.Range(0, tuiJianIndices.Count);
				// With no recommended servers the bounds check keeps nIdx at -1, so the fallback
				// below applies.
				if (index >= 0 && index < tuiJianIndices.Count)
				{
					nIdx = tuiJianIndices[index];
				}
				if (nIdx == -1)
				{
					nIdx = m_lstServer.Count - 1;
				}
			}
		}
		if (nIdx >= m_lstServer.Count || nIdx < 0)
		{
			nIdx = 0;
		}
		Tab_fwqlist tab_fwqlist = m_lstServer[nIdx];
		m_selectedServerObj.ServerIP = tab_fwqlist.Ip;
		m_selectedServerObj.ServerName = tab_fwqlist.ServerName;
		m_selectedServerObj.IndexNumber = tab_fwqlist.Id;
		// m_ServerState maps ServerState to a sprite name. Slot 3 replaces it while the server's
		// start time, in the same encoding as GetNowTime, has not yet been reached.
		m_selectedServerObj.m_stateIcon.spriteName = m_ServerState[tab_fwqlist.ServerState];
		m_selectedServerObj.m_ServerList = m_lstServer[nIdx];
		if (tab_fwqlist.ServerStartTime != -1 && GetNowTime() < tab_fwqlist.ServerStartTime)
		{
			m_selectedServerObj.m_stateIcon.spriteName = m_ServerState[3];
		}
	}

	/// <summary>
	/// Click handler shared by items of the range list and of the owned-account list.
	/// </summary>
	public void OnServerItemClick(GameObject serverGo)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		if (m_selectedServerItemProperty != null)
		{
			m_selectedServerItemProperty.Selected = false;
		}
		m_selectedServerItemProperty = CheckAndAddComp<ServerItemProperty>(serverGo);
		m_selectedServerItemProperty.Selected = true;
		m_selectedServerObj.ServerName = m_selectedServerItemProperty.ServerName;
		m_selectedServerObj.m_ServerList = m_selectedServerItemProperty.m_ServerList;
		m_selectedServerObj.ServerIP = m_selectedServerItemProperty.ServerIP;
		m_selectedServerObj.IndexNumber = m_selectedServerItemProperty.IndexNumber;
		m_selectedServerObj.m_stateIcon.spriteName = m_selectedServerItemProperty.m_flag.spriteName;
		// Role data is stored only while the server panel is open and only for items that carry
		// account data. Items from the plain server list leave the stored role as it was.
		if (m_serverMount.activeSelf && m_selectedServerItemProperty.m_ownedAccountData != null)
		{
			PlayerPreferenceData.CurGuid = m_selectedServerItemProperty.m_ownedAccountData.lCharId;
			PlayerPreferenceData.RoleName = m_selectedServerItemProperty.m_ownedAccountData.charName;
			PlayerPreferenceData.LastLevel = m_selectedServerItemProperty.m_ownedAccountData.nLevel;
		}
		OnClickCloseServerButton();
	}

	/// <summary>
	/// vBegin and vEnd are the 1-based inclusive bounds from CommonServerBtnInfo, and vEnd is
	/// clamped to the list size. For example, Begin 11 and End 20 with 15 servers fill indices 10
	/// to 14.
	/// </summary>
	private void RefreshServerListview(int vBegin, int vEnd)
	{
		NGUITools.HideChildren(m_serverListGrid, itemRoot02);
		GetNowTime();
		GameObject itemGo = null;
		ServerItemProperty itemProperty = null;
		for (int i = vBegin - 1; i < ((vEnd > m_lstServer.Count) ? m_lstServer.Count : vEnd); i++)
		{
			itemGo = NGUITools.GetChild(m_serverListGrid.gameObject, itemRoot02, m_serverListItemObj);
			itemProperty = CheckAndAddComp<ServerItemProperty>(itemGo);
			InitServerItemInfo(itemProperty, m_lstServer[i], m_CommonScrolView);
		}
		// The grid is laid out again and the scroll view reset after the items change.
		m_serverListGrid.Reposition();
		m_CommonScrolView.ResetPosition();
	}

	/// <summary>
	/// Looks up a server by WorldId, first in the main table and then in LoginInfo.SecServerList.
	/// Returns the first match, or null when neither list has it.
	/// </summary>
	private Tab_fwqlist GetServerListLineByWorldId(int nWorldId)
	{
		List<Tab_fwqlist> listData = DataInstance<Tab_fwqlist>.Instance.ListData;
		for (int i = 0; i < listData.Count; i++)
		{
			if (listData[i].WorldId == nWorldId)
			{
				return listData[i];
			}
		}
		Dictionary<int, Tab_fwqlist> secServerList = GameManager.Instance.LoginInfo.SecServerList;
		if (secServerList != null)
		{
			using (Dictionary<int, Tab_fwqlist>.Enumerator enumerator = secServerList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					if (enumerator.Current.Value.WorldId == nWorldId)
					{
						return enumerator.Current.Value;
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Rebuilds the owned-account role list with one item per account, walking the account list
	/// from its last entry to its first.
	/// </summary>
	public void RefreshAllSreverListView()
	{
		NGUITools.HideChildren(m_RecommendServerGrid, itemRoot03);
		for (int accountIdx = m_lstOwnedAccount.Count - 1; accountIdx >= 0; accountIdx--)
		{
			GameObject itemGo = NGUITools.GetChild(m_RecommendServerGrid.gameObject, itemRoot03, m_serverListItemObj);
			ServerItemProperty serverItemProperty = CheckAndAddComp<ServerItemProperty>(itemGo);
			serverItemProperty.Selected = false;
			serverItemProperty.m_roleInfoContainer.gameObject.SetActive(value: true);
			serverItemProperty.m_roleNameLabel.text = m_lstOwnedAccount[accountIdx].charName;
			// Levels above 350 show the extra icon and count again from 1, so level 362 is shown
			// as 12.
			if (m_lstOwnedAccount[accountIdx].nLevel > 350)
			{
				serverItemProperty.m_dianFengIcon.gameObject.SetActive(value: true);
				serverItemProperty.m_roleLevelLabel.text = "[00000000]Lvv[-]" + (m_lstOwnedAccount[accountIdx].nLevel - 350);
			}
			else
			{
				serverItemProperty.m_dianFengIcon.gameObject.SetActive(value: false);
				serverItemProperty.m_roleLevelLabel.text = " Lv." + m_lstOwnedAccount[accountIdx].nLevel;
			}
			serverItemProperty.m_faceContainer.SetActive(value: true);
			Tab_fwqlist serverLine = GetServerListLineByWorldId(m_lstOwnedAccount[accountIdx].nServerId);
			serverItemProperty.IsOwnedAccountPage = true;
			serverItemProperty.m_ownedAccountData = m_lstOwnedAccount[accountIdx];
			// Without a matching server line only the role fields are set; the item's server
			// fields are not written.
			if (serverLine != null)
			{
				serverItemProperty.ServerIP = serverLine.Ip;
				serverItemProperty.ServerName = serverLine.ServerName;
				serverItemProperty.m_ServerList = serverLine;
				serverItemProperty.SetServerNameInPlayerInfo();
				serverItemProperty.IndexNumber = serverLine.Id;
				serverItemProperty.m_flag.spriteName = m_ServerState[serverLine.ServerState];
				if (serverLine.ServerStartTime != -1 && GetNowTime() < serverLine.ServerStartTime)
				{
					serverItemProperty.m_flag.spriteName = m_ServerState[3];
				}
			}
			string faceSpriteName = "touxiang_icon_";
			// Rounds the class value down to tens: nMenPai 23 with sex 1 gives
			// "touxiang_icon_20_01".
			faceSpriteName += m_lstOwnedAccount[accountIdx].nMenPai / 10 * 10;
			faceSpriteName = faceSpriteName + "_0" + m_lstOwnedAccount[accountIdx].sex;
			serverItemProperty.m_faceIconSprite.spriteName = faceSpriteName;
			UIDragScrollView dragScrollView = itemGo.GetComponent<UIDragScrollView>();
			if (dragScrollView == null)
			{
				dragScrollView = itemGo.AddComponent<UIDragScrollView>();
			}
			dragScrollView.scrollView = m_RecommendScrolView;
			UIEventListener.Get(itemGo.gameObject).onClick = OnServerItemClick;
		}
		m_RecommendServerGrid.Reposition();
		m_RecommendScrolView.ResetPosition();
	}

	public override void Update()
	{
		// The body sets IsSendLogin before anything else, so the request is built and sent only
		// once, on the first frame that sees a connection, until the flag is cleared again.
		while (Shark.NetWorkHelper.Instance.IsConnected && !Shark.NetworkSystem.Instance.IsSendLogin)
		{
			ChanConnector.CustomizedEvent("LoginUI.Msg_CS_Ask_Login");
			Debug.Log("Msg_CS_Ask_Login .........");
			Shark.NetworkSystem.Instance.IsSendLogin = true;
			Shark.Msg_CS_Ask_Login msg_CS_Ask_Login = new Shark.Msg_CS_Ask_Login();
			LoginData loginInfo = GameManager.gameManager.LoginInfo;
			// In the editor and with custom accounts, the account typed into m_lblAccount replaces
			// the SDK account and is saved as the last account.
			if (EnvUtils.IsUnity_Editor() || EnvUtils.IsCustomAccout())
			{
				PlayerPreferenceData.LastAccount = m_lblAccount.text;
				loginInfo.AccData.m_account = PlayerPreferenceData.LastAccount;
			}
			msg_CS_Ask_Login.strAccount = loginInfo.AccData.m_account;
			msg_CS_Ask_Login.channelId = loginInfo.AccData.m_nIdChannel;
			msg_CS_Ask_Login.strSign = loginInfo.AccData.m_strSign;
			msg_CS_Ask_Login.sessionId = loginInfo.AccData.m_strSession;
			msg_CS_Ask_Login.token = loginInfo.AccData.m_strToken;
			msg_CS_Ask_Login.verifyUrl = loginInfo.AccData.m_strVerifyUrl;
			msg_CS_Ask_Login.channelData = loginInfo.AccData.m_strChannelData;
			msg_CS_Ask_Login.strGameId = loginInfo.AccData.m_strGameId;
			msg_CS_Ask_Login.strGameKey = loginInfo.AccData.m_strGameKey;
			msg_CS_Ask_Login.pf = loginInfo.AccData.m_pf;
			msg_CS_Ask_Login.pfKey = loginInfo.AccData.m_pfkey;
			msg_CS_Ask_Login.accessToken = loginInfo.AccData.m_accessToken;
			msg_CS_Ask_Login.isYSDK = ChanConnector.IsYSDKChannel();
			msg_CS_Ask_Login.ysdkLoginType = loginInfo.AccData.ysdkLoginType;
			// LyQQ builds send the device unique identifier as IMEI; other builds send the SDK
			// umid.
			msg_CS_Ask_Login.IMEI = (EnvUtils.IsLyQQ() ? SystemInfo.deviceUniqueIdentifier : GameManager.gameManager.LoginInfo.AccData.m_strUmid);
			msg_CS_Ask_Login.DeviceSN = GfxLogicBrige.Instance.DeviceSN;
			msg_CS_Ask_Login.IDFA = GfxLogicBrige.Instance.Idfa;
			msg_CS_Ask_Login.sdkUserId = ChanConnector.GetChannelId();
			msg_CS_Ask_Login.Umid = SystemInfo.deviceUniqueIdentifier;
			if (Application.platform == RuntimePlatform.Android)
			{
				msg_CS_Ask_Login.strPlatform = "android";
				msg_CS_Ask_Login.deviceId = "3";
				msg_CS_Ask_Login.deviceName = "android device";
				msg_CS_Ask_Login.aosARMType = EnvUtils.IsIl2CPP_ARM64() ? 2 : 1;
			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				msg_CS_Ask_Login.strPlatform = "iOS";
				msg_CS_Ask_Login.deviceId = "4";
				msg_CS_Ask_Login.deviceName = "iOS device";
			}
			else
			{
				msg_CS_Ask_Login.strPlatform = "other";
				msg_CS_Ask_Login.deviceId = "5";
				msg_CS_Ask_Login.deviceName = "other device";
			}
			msg_CS_Ask_Login.platformId = ChanConnector.GetPlatformEnName();
			msg_CS_Ask_Login.platformName = ChanConnector.GetPlatformCnName();
			msg_CS_Ask_Login.channelId2 = ChanConnector.GetChannelId();
			msg_CS_Ask_Login.channelName = ChanConnector.GetChannelName();
			msg_CS_Ask_Login.provinceId = "";
			msg_CS_Ask_Login.provinceName = "";
			msg_CS_Ask_Login.cityId = "";
			msg_CS_Ask_Login.cityName = "";
			msg_CS_Ask_Login.UnderAge = loginInfo.AccData.m_nUnderAge;
			msg_CS_Ask_Login.OAID = loginInfo.AccData.m_strOaid;
			msg_CS_Ask_Login.zxpi = loginInfo.AccData.m_CpdPi;
			msg_CS_Ask_Login.ustp = loginInfo.AccData.m_IsVisitor;
			// Editor builds override the sdkUserId and sessionId values set above.
			if (EnvUtils.IsUnity_Editor())
			{
				msg_CS_Ask_Login.sdkUserId = "0";
				msg_CS_Ask_Login.sessionId = "";
			}
			ShowTip(IsShow: true, FB_StrDictionaryProvider.Instance.GetDataById(99999995).StrDictionary);
			// The send runs on a thread-pool thread, and the message object is shared with that
			// thread once it is queued.
			ThreadPool.QueueUserWorkItem(delegate
			{
				Shark.NetworkSystem.Instance.SendMessage(msg_CS_Ask_Login);
			});
		}
		// Hides the status tip once showTime has passed since ShowTip last recorded beginShowTime.
		if ((DateTime.Now - beginShowTime).Seconds > showTime)
		{
			ShowTip(IsShow: false);
		}
	}

	/// <summary>
	/// Showing a tip restarts its timer in beginShowTime, which Update checks each frame. Hiding a
	/// tip leaves the timer alone.
	/// </summary>
	private void ShowTip(bool IsShow, string tip = "")
	{
		UIChecker.SetActive(m_TipLabelGo, IsShow);
		if (IsShow)
		{
			beginShowTime = DateTime.Now;
			UIManager.SetLabel(m_TipLabel, tip);
		}
	}

	private void HideLoginTip()
	{
		UIChecker.SetActive(m_TipLabelGo, active: false);
	}

	/// <summary>
	/// IsShowSvrLst stays true until the close animation finishes and
	/// OnCloseServerListPanelFinished runs.
	/// </summary>
	public void OnClickCloseServerButton()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
		UIAnimationUtil.CommonCloseUI(m_serverMount, OnCloseServerListPanelFinished);
	}

	private void OnCloseServerListPanelFinished()
	{
		m_serverMount.SetActive(value: false);
		IsShowSvrLst = false;
	}

	/// <summary>
	/// Opens the server panel only after an SDK login; before that it starts the SDK login instead.
	/// With owned accounts, the last-login tab and the role list open. Without them, the last-login
	/// tab is hidden and the recommended tab or the first range tab opens.
	/// </summary>
	public void OnClickSelectedServerButton()
	{
		IsShowSvrLst = true;
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		if (EnvUtils.IsDEVELOPMENT_BUILD() || EnvUtils.IsUnity_Editor())
		{
			LogModule.DebugLog($"### OnClickSelectedServerButton:  s_IsLogined:{ChanConnector.s_IsLogined} Count::{m_lstOwnedAccount.Count} childCount:{m_CommonServerGrid.transform.childCount} {m_RecommendBtn != null}");
		}
		if (ChanConnector.s_IsLogined)
		{
			UIAnimationUtil.AddPopUIAnimation(1, m_serverMount);
			if (m_lstOwnedAccount.Count <= 0)
			{
				if (m_CommonServerGrid.transform.childCount <= 0)
				{
					return;
				}
				if (m_RecommendBtn != null)
				{
					m_RecommendBtn.SetActive(value: false);
				}
				m_CommonServerGrid.Reposition();
				m_BtnScrolView.ResetPosition();
				if (IsHaveRecomentServers())
				{
					// Child 1 is the TuiJian button and child 2 the highest range button,
					// following the creation order in InitCommonServerBtn.
					TuiJianServerBtnOnclick(m_CommonServerGrid.transform.GetChild(1).gameObject);
				}
				else
				{
					CommomServerBtnOnClick(m_CommonServerGrid.transform.GetChild(2).gameObject);
				}
			}
			else
			{
				RecommendServierBtnOnClick(m_RecommendBtn);
				InitRecommendServerList();
			}
		}
		else
		{
			StartSDKLogin();
		}
	}

	/// <summary>
	/// True when any server row has IsTuiJian equal to 1.
	/// </summary>
	private bool IsHaveRecomentServers()
	{
		if (m_lstServer.Count > 0)
		{
			for (int i = 0; i < m_lstServer.Count; i++)
			{
				if (m_lstServer[i].IsTuiJian == 1)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Editor, custom-account and LyQQ builds skip the channel real-name request and go straight on
	/// with an underAge value of "0".
	/// </summary>
	private void StartGameLogin()
	{
		if (EnvUtils.IsUnity_Editor() || EnvUtils.IsCustomAccout() || EnvUtils.IsLyQQ())
		{
			OnRequestRealNameInfo("0");
		}
		else
		{
			ChanConnector.RequestRealNameInfo();
		}
	}

	/// <summary>
	/// A non-numeric underAge gives 0 through int.TryParse. The method then finds the selected
	/// server, by stored row or by Id, and connects to it; if neither finds a row, nothing happens.
	/// Update sends the login request once NetWorkHelper reports a connection.
	/// </summary>
	private void OnRequestRealNameInfo(string underAge)
	{
		int.TryParse(underAge, out var underAgeValue);
		GameManager.gameManager.LoginInfo.AccData.m_nUnderAge = underAgeValue;
		int nIdx = m_selectedServerObj.IndexNumber;
		Tab_fwqlist tab_fwqlist = m_selectedServerObj.m_ServerList;
		if (tab_fwqlist == null)
		{
			tab_fwqlist = m_lstServer.Find((Tab_fwqlist a) => a.Id == nIdx);
		}
		if (tab_fwqlist != null)
		{
			// LastServer stores the server Id, which InitSelectedServerButton later converts back
			// to a list index.
			PlayerPreferenceData.LastServer = nIdx;
			GameManager.gameManager.LoginInfo.AccData.m_strServerName = tab_fwqlist.ServerName;
			GfxLogicBrige.Instance.ServerName = tab_fwqlist.ServerName;
			ShowTip(IsShow: true, FB_StrDictionaryProvider.Instance.GetDataById(99999994).StrDictionary);
			Shark.NetworkSystem.Instance.ConnectServer(tab_fwqlist.Ip, tab_fwqlist.Port);
			PlayerPreferenceData.HaveLogin = true;
		}
	}

	private long GetNowTime()
	{
		// CurServerTime times 10000 is used as DateTime ticks, so CurServerTime is read as
		// milliseconds.
		DateTime dateTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
		// Packs a two-digit year, then month, day, hour and minute (yyMMddHHmm) into one long. Its
		// numeric order matches time order, so start times in the same encoding can be compared
		// with <.
		return dateTime.Year % 100L * 100000000L + dateTime.Month * 1000000 + dateTime.Day * 10000 + dateTime.Hour * 100 + dateTime.Minute;
	}

	/// <summary>
	/// Formats a start time that has not yet been reached as "MM-dd HH:mm" by slicing the encoded
	/// digits and padding each field to two digits. Returns an empty string once that time has
	/// passed.
	/// </summary>
	private string GetOpenTime(long nServerStartTime)
	{
		if (GetNowTime() < nServerStartTime)
		{
			long month = nServerStartTime % 100000000 / 1000000;
			long day = nServerStartTime % 1000000 / 10000;
			long hour = nServerStartTime % 10000 / 100;
			long minute = nServerStartTime % 100;
			// The builder comes from MyStrBuilder and goes back to it after ToString.
			StringBuilder stringBuilder = MyStrBuilder.Get();
			if (month < 10)
			{
				stringBuilder.Append("0");
			}
			stringBuilder.Append(month);
			stringBuilder.Append("-");
			if (day < 10)
			{
				stringBuilder.Append("0");
			}
			stringBuilder.Append(day);
			stringBuilder.Append(" ");
			if (hour < 10)
			{
				stringBuilder.Append("0");
			}
			stringBuilder.Append(hour);
			stringBuilder.Append(":");
			if (minute < 10)
			{
				stringBuilder.Append("0");
			}
			stringBuilder.Append(minute);
			string result = stringBuilder.ToString();
			MyStrBuilder.Recycle(stringBuilder);
			return result;
		}
		return string.Empty;
	}

	/// <summary>
	/// Main enter-game button. Without agreement consent it only shows a tip. With an SDK login it
	/// blocks servers that are not open yet and clicks repeated within 5 seconds, then starts the
	/// game login. Without an SDK login it starts the SDK login, which on iOS also needs a click
	/// delay and a hidden placard.
	/// </summary>
	public void OnClickEnetrGame()
	{
		ChanConnector.CustomizedEvent("LoginUI.OnClickEnetrGame_1");
		GameManager.gameManager.LoginInfo.m_isOpenedPlacardUI = false;
		m_CurTime = m_DefalutTime;
		GameManager.gameManager.SoundManager.PlaySoundEffect(22039);
		if (m_Agreementlabel.gameObject.activeSelf && !PlayerPreferenceData.IsAgreeGameAgreement)
		{
			if (!m_MessageTips.gameObject.activeSelf)
			{
				m_MessageTips.SetRootObjActive(active: true);
			}
			MessageTipManager.ShowTips(2003236);
		}
		else
		{
			ChanConnector.CustomizedEvent("LoginUI.OnClickEnetrGame_2");
			if (ChanConnector.s_IsLogined)
			{
				Tab_fwqlist tab_fwqlist = m_selectedServerObj.m_ServerList;
				if (tab_fwqlist == null)
				{
					tab_fwqlist = m_lstServer.Find((Tab_fwqlist a) => a.Id == m_selectedServerObj.IndexNumber);
				}
				if (tab_fwqlist != null && tab_fwqlist.ServerStartTime != -1)
				{
					long serverStartTime = tab_fwqlist.ServerStartTime;
					if (GetNowTime() < serverStartTime)
					{
						string openTime = GetOpenTime(serverStartTime);
						string content = StrDictionary.GetClientDictionaryString(11149, openTime);
						if (!string.IsNullOrEmpty(GfxLogicBrige.Instance.TxtMaintainInfo))
						{
							// Non-empty maintenance text replaces the open-time message.
							content = GfxLogicBrige.Instance.TxtMaintainInfo;
						}
						string okText = StrDictionary.GetClientDictionaryString(1667012);
						MessageBoxLogic.OpenOKBox(content, null, null, NGUIText.Alignment.Center, okText, -1f);
						return;
					}
				}
				// A click less than 5 seconds after the last accepted one shows a tip and stops
				// there; fLastClickTime moves only when a click goes through.
				if (Time.time - fLastClickTime > 5f)
				{
					fLastClickTime = Time.time;
				}
				else
				{
					MessageTipManager.ShowTips(2132);
					return;
				}
				fLastClickTime = Time.time;
				StartGameLogin();
			}
			else
			{
				if (Application.platform == RuntimePlatform.IPhonePlayer)
				{
					if (Time.time - fLastClickTime2 > NEXT_PRESS_TIME_DELAY)
					{
						fLastClickTime2 = Time.time;
					}
					else
					{
						MessageTipManager.ShowTips(2132);
						return;
					}
					if (m_GOPlacard.activeSelf)
					{
						return;
					}
					ChanConnector.CustomizedEvent("LoginUI.OnClickEnetrGame_3");
				}
				else
				{
					ChanConnector.CustomizedEvent("LoginUI.OnClickEnetrGame_3");
				}
				ChanConnector.StartLogin();
			}
		}
	}

	/// <summary>
	/// Callback after opening the select-role UI: param[0] is cast to the character list for
	/// SelectRoleUILogic. UI 168 is closed even when the role UI is not found.
	/// </summary>
	private void OpenSelectRoleOK(bool bSuccess, object[] param)
	{
		GameObject selectRoleGo = UIManager.GetUIByUIInfo(90);
		if (selectRoleGo != null)
		{
			SelectRoleUILogic selectRoleUILogic = CheckAndAddComp<SelectRoleUILogic>(selectRoleGo);
			if (selectRoleUILogic != null)
			{
				selectRoleUILogic.InitByCharList(param[0] as List<CharListUnit>);
			}
		}
		UIManager.CloseUI(168);
	}

	/// <summary>
	/// Handles the SDK's login JSON: copies the known keys into LoginInfo.AccData, marks the SDK
	/// login as done and starts fetching the account. Any exception skips the remaining steps, so
	/// s_IsLogined is not set.
	/// </summary>
	private void SDKLoginSuccess(string jsonMsg)
	{
		try
		{
			if (EnvUtils.IsDEVELOPMENT_BUILD())
			{
				LogModule.DebugLog("SDKLoginSuccess");
			}
			JsonData jsonWrapper = LitJson.JsonMapper.ToObject(jsonMsg);
			IDictionary jsonDic = jsonWrapper;
			string userId = string.Empty;
			string userName = string.Empty;
			string sessionId = string.Empty;
			string token = string.Empty;
			string verifyUrl = string.Empty;
			string pf = string.Empty;
			string pfKey = string.Empty;
			int ysdkLoginType = 0;
			string accessToken = string.Empty;
			string time = string.Empty;
			string sdkUserId = string.Empty;
			// LyQQ values come from QQGameWebSocket first; token and pfkey keys in the JSON
			// overwrite them.
			if (EnvUtils.IsLyQQ() && !EnvUtils.IsUnity_Editor())
			{
				token = QQGameWebSocket.Instance.Key;
				pfKey = QQGameWebSocket.Instance.Pfkey;
				PlayerPreferenceData.LastAccount = QQGameWebSocket.Instance.Openid;
				GameManager.gameManager.LoginInfo.AccData.m_account = PlayerPreferenceData.LastAccount;
			}
			// Backdating fLastClickTime2 by the delay lets the next iOS enter-game click pass at
			// once.
			fLastClickTime2 = Time.time - NEXT_PRESS_TIME_DELAY;
			if (jsonDic != null)
			{
				if (jsonDic.Contains("userId"))
				{
					userId = (string)jsonWrapper["userId"];
					PlayerPreferenceData.LastAccount = userId;
				}
				if (jsonDic.Contains("userName"))
				{
					userName = (string)jsonWrapper["userName"];
				}
				if (jsonDic.Contains("sessionId"))
				{
					sessionId = (string)jsonWrapper["sessionId"];
				}
				if (jsonDic.Contains("token"))
				{
					token = (string)jsonWrapper["token"];
				}
				if (jsonDic.Contains("verifyUrl"))
				{
					verifyUrl = (string)jsonWrapper["verifyUrl"];
				}
				if (jsonDic.Contains("pf"))
				{
					pf = (string)jsonWrapper["pf"];
				}
				if (jsonDic.Contains("pfkey"))
				{
					pfKey = (string)jsonWrapper["pfkey"];
				}
				if (jsonDic.Contains("accessToken"))
				{
					accessToken = (string)jsonWrapper["accessToken"];
				}
				if (jsonDic.Contains("time"))
				{
					time = (string)jsonWrapper["time"];
				}
				if (jsonDic.Contains("sdkUserId"))
				{
					sdkUserId = (string)jsonWrapper["sdkUserId"];
				}
				// A missing or non-numeric ysdkLoginType keeps 0 without failing the login.
				try
				{
					if (jsonDic.Contains("ysdkLoginType"))
					{
						ysdkLoginType = Convert.ToInt32((string)jsonWrapper["ysdkLoginType"]);
					}
				}
				catch
				{
				}
				LoginData loginInfo = GameManager.gameManager.LoginInfo;
				// If the account differs from the one held before, the shown roles are hidden and
				// HaveLogin is cleared, so the HaveLogin check in InitSelectedServerButton treats
				// the player as new.
				if (loginInfo.AccData.m_account != PlayerPreferenceData.LastAccount)
				{
					NGUITools.HideChildren(m_RecommendServerGrid, itemRoot03);
					PlayerPreferenceData.HaveLogin = false;
				}
				loginInfo.AccData.m_account = PlayerPreferenceData.LastAccount;
				loginInfo.AccData.m_accountName = userName;
				loginInfo.AccData.m_nIdChannel = ChanConnector.GetPlatformId();
				loginInfo.AccData.m_strSession = sessionId;
				loginInfo.AccData.m_strToken = token;
				loginInfo.AccData.m_strVerifyUrl = verifyUrl;
				loginInfo.AccData.m_strChannelData = ChanConnector.getChannelData();
				loginInfo.AccData.m_strGameId = ChanConnector.getGameId();
				loginInfo.AccData.m_strGameKey = ChanConnector.getGameKey();
				loginInfo.AccData.m_pf = pf;
				loginInfo.AccData.m_pfkey = pfKey;
				loginInfo.AccData.ysdkLoginType = ysdkLoginType;
				loginInfo.AccData.m_accessToken = accessToken;
				loginInfo.AccData.m_time = time;
				loginInfo.AccData.m_sdkUserId = sdkUserId;
				if (jsonDic.Contains("oaid"))
				{
					loginInfo.AccData.m_strOaid = (string)jsonWrapper["oaid"];
				}
				if (jsonDic.Contains("umid"))
				{
					loginInfo.AccData.m_strUmid = (string)jsonWrapper["umid"];
					GfxLogicBrige.Instance.UMID = loginInfo.AccData.m_strUmid;
				}
				if (jsonDic.Contains("underAge"))
				{
					string underAgeText = (string)jsonWrapper["underAge"];
					int.TryParse(underAgeText, out var underAge);
					loginInfo.AccData.m_nUnderAge = underAge;
				}
				if (jsonDic.Contains("cpd_pi"))
				{
					string cpd_pi = (string)jsonWrapper["cpd_pi"];
					loginInfo.AccData.m_CpdPi = cpd_pi;
				}
				// isVisitor "true" stores 0 and "false" stores 1; any other text is logged and
				// leaves m_IsVisitor as it was.
				if (jsonDic.Contains("isVisitor"))
				{
					string isVisitorText = (string)jsonWrapper["isVisitor"];
					if (bool.TryParse(isVisitorText, out var isVisitor))
					{
						if (isVisitor)
						{
							loginInfo.AccData.m_IsVisitor = 0;
						}
						else
						{
							loginInfo.AccData.m_IsVisitor = 1;
						}
					}
					else
					{
						LogModule.ErrorLog("TryParse isVisitor Failed !! isVisitor =  " + isVisitorText);
					}
				}
				if (ChanConnector.IsYSDKChannel())
				{
					m_beforeYYBSDKLoginPanel.SetActive(value: false);
					m_afterYYBSDKLoginPanel.SetActive(value: true);
				}
				// NewRegister makes the registration event fire only once per saved preferences.
				if (PlayerPreferenceData.NewRegister == 0)
				{
					PlayerPreferenceData.NewRegister = 1;
					JsonData jsonData = ChanConnector.GetJsonData();
					jsonData["event_type"] = "EventRegistration";
					jsonData["UID"] = ((userId == null) ? "" : userId);
					SdkEvent.Dot(jsonData);
				}
			}
			QKDot.Instance.RecordDot("LoginSuccess");
			AccountInfo.StartGetAccount();
			if (GfxLogicBrige.Instance.IsAutoGongGao())
			{
				ShowPlacardPanel();
			}
			// OnClickEnetrGame and OnClickSelectedServerButton branch on this flag.
			ChanConnector.s_IsLogined = true;
			m_UserCenterBtn.SetActive(ChanConnector.IsChuJianAnyChannel());
			GameStatics.DeviceActivationMonitor(400);
			ChanConnector.onLoginSuccess(PlayerPreferenceData.LastAccount);
			if (ChanConnector.GetChannelId() == "1219")
			{
				Singleton<BillingManager>.Instance.OppoPrintPoint(EOppoPrintType.GameStart);
			}
			ChanConnector.CustomizedEvent("LoginUI.SDKLoginSuccessTrue");
		}
		catch (Exception ex)
		{
			Debug.LogErrorFormat("[Error]:Exception:{0}\n{1}", ex.Message, ex.StackTrace);
			ChanConnector.CustomizedEvent("LoginUI.SDKLoginSuccessFalse");
		}
	}

	private void ShowFirstPanel()
	{
		m_FirstPanel.SetActive(value: false);
	}

	/// <summary>
	/// Clears the SDK-login flag and backdates fLastClickTime2 so the player can retry at once;
	/// exceptions are logged.
	/// </summary>
	private void SDKLoginFail(string jsonMsg)
	{
		m_UserCenterBtn.SetActive(value: false);
		try
		{
			ChanConnector.s_IsLogined = false;
			JsonData jsonWrapper = LitJson.JsonMapper.ToObject(jsonMsg);
			fLastClickTime2 = Time.time - NEXT_PRESS_TIME_DELAY;
			if (ChanConnector.GetChannelId() == "1219")
			{
				Singleton<BillingManager>.Instance.OppoPrintPoint(EOppoPrintType.GameStart);
			}
		}
		catch (Exception ex)
		{
			Debug.LogErrorFormat("[Error]:Exception:{0}\n{1}", ex.Message, ex.StackTrace);
		}
	}
}
