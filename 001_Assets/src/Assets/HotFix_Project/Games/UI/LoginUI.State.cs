using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;

/// <summary>
/// 登录界面的状态：区服列表、已有角色、倒计时、点击间隔与用户协议文本
/// </summary>
public partial class LoginUI : ComponentBase
{
	// 快速登录的验证服务器
	const string SERVERHTTP = "127.0.0.1";

	// 区服状态图标，按 Tab_fwqlist.ServerState 取；3 为未开服
	static readonly string[] m_ServerState = { "fwq_weihu", "fwq_liuchang", "fwq_huobao", "fwq_weikaifu" };

	// 提示文字显示的秒数
	const int showTime = 5;

	List<Tab_fwqlist> m_lstServer = new List<Tab_fwqlist>();
	List<OwnedAccountData> m_lstOwnedAccount = new List<OwnedAccountData>();

	// 自动进入游戏的倒计时（秒），-1 为不倒计时；由 ClientConfig 40101 配置
	int m_CurTime = -1;
	int m_DefalutTime = -1;

	float fLastClickTime = 0f;
	DateTime beginShowTime = DateTime.Now;

	string UserPolicy = string.Empty;
	string PrivacyPolicy = string.Empty;
	string LenovoPrivacyPolicy = string.Empty;
	string realPrivacyPolicy = string.Empty;

	void BTPolicy()
	{
		LoadPolicy("BT");
	}

	void QQPolicy()
	{
		LoadPolicy("QQ");
	}

	void CommonPolicy()
	{
		LoadPolicy("Common");
	}

	// 用户协议与隐私政策的文本：Resources/Policy/<版本>/ 下的 UserPolicy、PrivacyPolicy、LenovoPrivacyPolicy
	void LoadPolicy(string version)
	{
		UserPolicy = LoadPolicyText(version, "UserPolicy");
		PrivacyPolicy = LoadPolicyText(version, "PrivacyPolicy");
		LenovoPrivacyPolicy = LoadPolicyText(version, "LenovoPrivacyPolicy");
	}

	static string LoadPolicyText(string version, string name)
	{
		TextAsset text = Resources.Load("Policy/" + version + "/" + name, typeof(TextAsset)) as TextAsset;
		return text != null ? text.text : string.Empty;
	}
}
