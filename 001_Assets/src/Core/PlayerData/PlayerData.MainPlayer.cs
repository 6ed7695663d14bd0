using UnityEngine;
using Shark;

/// <summary>
/// 主角自身的状态：创建角色、进场景、属性广播的消息填写，主角对象（Obj_MainPlayer）和界面读取。
/// </summary>
public partial class PlayerData
{
	// 坐骑 ID，-1 没有坐骑
	public int m_MountId = -1;
	// PK 模式、隐身等级、是否能上演武台、衣服和武器的模型
	public int m_nPkModle = 0;
	public int m_nStealthLev = 0;
	public bool m_bIsCanPKLegal = false;
	public int m_ModelVisualID = -1;
	// 已解锁的动作（按位，第 n 位是动作 n）
	public long Poses = 0;

	public long m_GuildId
	{
		get { return GuildId; }
	}
	public int m_VipLvl
	{
		get { return VipLvl; }
	}

	// 杀气值（PK 值）及上次减少的时间（Ticks）
	public int PkValue = 0;
	public long LastReducePkValueTime = 0;
	// 阵营战的阵营
	public int PvpCamp = 0;

	// 最近一次被谁杀、死亡时间（Ticks）
	public string KillerName = string.Empty;
	public long KillerGuid = -1;
	public long LastDeathTime = 0;

	// 本次登录时间（服务器时间，毫秒）
	public long LoginTime = 0;
	public long m_LoginTime
	{
		get { return LoginTime; }
	}
	// 角色创建时间
	public long PlayerCreateTime = 0;
	// 禁言到什么时候（服务器时间，毫秒）
	public long SilenceTime = 0;
	// 二级密码强制解除的时间（服务器时间，毫秒）
	public long Level2PwdForceCancelTime = 0;
	// 绑定手机：上次发验证码的时间（Time.time），-1 没发过
	public float SendVerifyCodeTime = -1f;

	// 场景积分（挖矿、魔像崖等场景的进度，满 100）
	public int ScenePoint = 0;
	// 当前位面的任务事件，-1 没有
	public int MissionEventId = -1;
	// 世界 BOSS 掉落箱子的 NPC，-1 没有
	public int WorldBossDropNPCId = -1;

	// 升级特效、属性飘字的延迟
	public float LevelUpEffectShowDelayTime = 0f;
	public float PropertyShowDelayTime = 0f;
	// 任务调整过镜头距离
	public bool SetCameraDisByMission = false;

	// 吃鸡：主角的身份、小鸡的最大血量
	public int MainPlayerChickenLittleIdentity = 0;
	public long LittleChickenMaxHp = 0;

	// 清玄提交方式
	public int QXSubmitType = 0;
	// 纹身等级
	public int TattoolLvl = 0;

	// 离线挂机剩余分钟数、是否用了两小时离线卡、离线收益
	public int OCMinutes = 0;
	public bool m_IsUseTwoHoursOffLineCard = false;
	public SMDOfflineReward OffLineReward = null;

	// 洗练界面打开过、去过副本商店
	public bool XiLianPanelOpen = false;
	public bool m_bIsGotoCopySceneShop = false;
	// 试炼 BOSS 的总时间
	public float SLBossAllTime = 0f;
}
