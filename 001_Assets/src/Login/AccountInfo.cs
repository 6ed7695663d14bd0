/*
 * Builds a list of at most one owned role from the locally saved preferences and fires it as
 * Event_UpdateOwnedAccountList. The list is fired even when it is empty.
 */
using System.Collections.Generic;

/// <summary>
/// 账号已有的角色：这台机器上记下的最近登录角色（区服、角色、等级），取到后发给登录界面
/// </summary>
public static class AccountInfo
{
	public static void StartGetAccount()
	{
		List<OwnedAccountData> accounts = new List<OwnedAccountData>();
		// The row for the last server may be missing; in that case no role is listed.
		Tab_fwqlist server = DataInstance<Tab_fwqlist>.Instance.GetDataById(PlayerPreferenceData.LastServer);
		if (PlayerPreferenceData.HaveLogin && PlayerPreferenceData.CurGuid > 0 && server != null)
		{
			OwnedAccountData account = new OwnedAccountData();
			account.nServerId = server.WorldId;
			account.lCharId = PlayerPreferenceData.CurGuid;
			account.charName = PlayerPreferenceData.RoleName;
			account.nLevel = PlayerPreferenceData.LastLevel;
			accounts.Add(account);
		}
		CEventManager.Instance.FireEvent<List<OwnedAccountData>>(EEventType.Event_UpdateOwnedAccountList, accounts);
	}
}
