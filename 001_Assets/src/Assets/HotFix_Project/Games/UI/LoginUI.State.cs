/*
 * Holds the login screen's state, including the server and owned-role lists, the auto-enter
 * countdown, click timing and the policy texts. The three policy methods choose which constant
 * pair UserPolicy and PrivacyPolicy hold.
 */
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

	// 用户协议与隐私政策：按版本（通用、联运BT、联运QQ）选用，一行一段
	const string CommonUserPolicy = "用户协议\n进入游戏即表示同意本协议。\n请妥善保管账号，不要转借他人。";
	const string CommonPrivacyPolicy = "隐私政策\n本游戏只保存账号、区服与游戏设置。\n这些信息不会提供给第三方。";
	const string LyUserPolicy = "用户协议（联运版）\n进入游戏即表示同意本协议及联运平台的用户协议。";
	const string LyPrivacyPolicy = "隐私政策（联运版）\n账号由联运平台提供，本游戏只保存区服与游戏设置。";

	/// <summary>
	/// These stay empty until one of the policy methods below is called.
	/// </summary>
	string UserPolicy = string.Empty;
	string PrivacyPolicy = string.Empty;
	/// <summary>
	/// The text starts with a line break, so when it is appended it begins on its own line.
	/// </summary>
	string LenovoPrivacyPolicy = "\n联想渠道：账号信息由联想账号服务提供。";
	string realPrivacyPolicy = string.Empty;

	void BTPolicy()
	{
		UserPolicy = LyUserPolicy;
		PrivacyPolicy = LyPrivacyPolicy;
	}

	/// <summary>
	/// The QQ and BT choices set identical texts.
	/// </summary>
	void QQPolicy()
	{
		UserPolicy = LyUserPolicy;
		PrivacyPolicy = LyPrivacyPolicy;
	}

	void CommonPolicy()
	{
		UserPolicy = CommonUserPolicy;
		PrivacyPolicy = CommonPrivacyPolicy;
	}
}
