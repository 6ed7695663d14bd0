/*
 * Core fields of the player's data pool: attributes, current and copy scene, the enter-scene
 * cache, function-open flags, guild and partner. Scene ids start at -1 and are set together by
 * SetSceneId. CurSceneInstId has no setter, so it changes only through SetSceneId or the public
 * m_nCurSceneInstId field.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

/// <summary>
/// 主角色的数据池（GameManager.gameManager.PlayerDataPool）：服务器消息的处理器填写，界面读取。
/// 回登录时 GameManager 换一个新的。各系统在自己的 partial 文件里添加数据（PlayerData.Money.cs ...）。
/// </summary>
public partial class PlayerData
{
	// 主角属性
	public RoleAttrData m_AttrData = new RoleAttrData();
	public RoleAttrData AttrData
	{
		get { return m_AttrData; }
	}

	// 当前场景
	public int CurSceneClassId = -1;
	public int m_nCurSceneInstId = -1;
	public int CurSceneInstId
	{
		get { return m_nCurSceneInstId; }
	}
	// 当前副本，不在副本为 -1
	public int CopySceneId = -1;
	public List<int> CopySceneUserParam = new List<int>();
	public bool IsFirstEnterDestinyCopyScene = true;

	// 进入场景时服务器下发的主角信息
	public EnterSceneCache EnterSceneCache = new EnterSceneCache();

	// 创建角色
	public int CreatePlayerRandomId = 1;
	public bool IsFirstChar = false;

	// 功能开放位标记（GC_SyncFunctionOpen），用 BitOperator.GetBitFlag 读
	public byte[] m_FunctionOpen;
	/// <summary>
	/// Stays null until a handler assigns it; both names refer to the same array.
	/// </summary>
	public byte[] FunctionOpen
	{
		get { return m_FunctionOpen; }
		set { m_FunctionOpen = value; }
	}

	public int VipLvl = 0;
	public int ChangeJobId = 0;

	// 帮会
	public long GuildId = -1;
	/// <summary>
	/// The starting guild state is id -1 with an empty name, not null.
	/// </summary>
	public string GuildName = string.Empty;
	public int GuildPosition = 0;

	// 伴侣
	public long PartnerGuid = -1;
	public string PartnerName = string.Empty;

	// 聊天超链接提示的位置
	public Vector3 ChatUrlPosition = Vector3.zero;

	// 神王游乐场各标签是否已看过
	public List<bool> ShenWangYouLeChangList = new List<bool>();

	/// <summary>
	/// Writes both ids with no checks, so any value, including -1, is stored as given.
	/// </summary>
	public void SetSceneId(int nSceneClassId, int nSceneInstId)
	{
		CurSceneClassId = nSceneClassId;
		m_nCurSceneInstId = nSceneInstId;
	}
}
