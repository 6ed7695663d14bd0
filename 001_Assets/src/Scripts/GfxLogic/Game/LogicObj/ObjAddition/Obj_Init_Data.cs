/*
 * Holds the initial state used to create a client object: position and facing, ids, combat, guild,
 * team, binding, appearance and activity data. The constructor runs CleanUp, which takes four
 * lists from MyListPool only while they are null, then resets most fields to unset values, mostly
 * -1 for ids and 0 or empty strings elsewhere. One instance can therefore be cleared and filled
 * again. Dispose hands ImpactList, EffectList and m_AvatarColorList back to MyListPool.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Shark;

//初始数据
public class Obj_Init_Data : IDisposable
{
    /// <summary>
    /// 专门负责初始化堆内存
    /// </summary>
    public Obj_Init_Data()
    {
        // Field initializers run before this call, so fields like m_ClientInitID are already -1.
        // CleanUp then creates the pooled lists and applies its own defaults.
        CleanUp();
    }

    /// <summary>
    /// Returns three of the pooled lists to MyListPool; the fields still point at those lists
    /// afterwards.
    /// </summary>
    public void Dispose()
    {
        MyListPool<int>.Recycle(ImpactList);
        MyListPool<int>.Recycle(EffectList);
        MyListPool<AvatarColorInfo>.Recycle(m_AvatarColorList);
    }

    public void CleanUp()
    {
        // Lists are fetched only when null, so repeated CleanUp calls keep the same list objects
        // and only clear them further down.
        if (null == m_BindChildren)
        {
            m_BindChildren = MyListPool<int>.Get();
        }
        if (null == ImpactList)
        {
            ImpactList = MyListPool<int>.Get();
        }
        if (null == EffectList)
        {
            EffectList = MyListPool<int>.Get();
        }
        if (null == m_AvatarColorList)
        {
            m_AvatarColorList = MyListPool<AvatarColorInfo>.Get();
        }
        // The resets below mostly use -1 for an unset id and 0 for levels, counts, times and
        // speeds.
        m_fX = 0.0f;
        m_fY = 0.0f;
        m_fZ = 0.0f;      
        m_RoleBaseID = -1;
        m_CharModelID = -1;
        m_ServerID = -1;
        m_Guid = -1;
        m_Force = -1;
        m_ClientInitID = -1;
        m_StrName = string.Empty;
        m_nMenPai = -1;
        m_nLevel = 0;
        m_isInMainPlayerPKList = false;
        m_IsDie = false;
        m_PkModel = -1;
        m_fDir = 0.0f;
        m_OwnerObjId = -1;
        m_MountID = -1;
        m_MoveSpeed = 0.0F;
        m_ModelVisualID = -1;
        m_WeaponModelID = -1;
        m_HairModelID = -1;
        m_WeaponEffectGem = -1;
        m_strTitleName = string.Empty;
        m_CurTitleID = -1;
        m_StealthLev = 0;
        m_nOtherVipCost = -1;
        m_GuildGuid = -1;
        m_GuildName = string.Empty;
        m_GuildPosition = -1;
        // PVP camp resets to 1, not to -1 or 0 like the fields around it.
        m_PvpCamp = 1;  
        m_FellowQuality = 0;
        m_BindParent = -1;
        // -1 is cast into the enum as the unset bind type; it need not match any named
        // EObjBindType member.
        m_BindType = (EObjBindType)(-1);
        // The bound child list is cleared in place, so the pooled instance stays in use.
        m_BindChildren.Clear();
        m_bIsWildEnemyForMainPlayer = false;
        m_nLightSkillLevel = 0;
        m_nShowStarSoul = -1;
        // Unlike the pooled lists, this list and m_FlyData below get a new instance on every
        // CleanUp.
        m_nMaiDianShowStarSoul = new List<int>();
        m_nShowWarPet = -1;
        m_fBornEndTime = 0;
        m_FlyData = new FlyData();
        m_BianShenId = -1;
        m_bIsMoving = false;
        m_nTeamId = -1;
        m_bInTeamShipNotCanAttaked = false;
        m_nTeamShipId = -1;
        OwnerId = -1;
        // OwnerName resets to null, whereas the other name fields reset to an empty string.
        OwnerName = null; 
        OwnerTeamId = -1;
        SkillExId = -1;
        SkillTargetId = -1;
        // Clearing is safe here because all four lists were made non-null at the top of this
        // method.
        ImpactList.Clear();
        EffectList.Clear();
        m_AvatarColorList.Clear();
        m_nPkValue = 0;
        CombatState = ECombatState.ENONE;
        ActiveBloodAwakenId = -1;
        StartAnimaId = -1;
        LifeTime = -1;
        m_nHpMax = 0;
        m_nCurHp = 0;
        m_nWorldBossAwardObjId = -1;
        m_nSubParentRolebaseId = -1;
        m_nActivityAvatarId = -1;
        m_ServerName = string.Empty;
        IsInOtherWorld = false;
        m_nXingHunId = -1;
        m_GZLYEffectId = -1;
        m_LongHunEffectId = -1;
        m_ExtraTitleID = -1;
        m_Sex = 0;
        m_nLingGangStepLevel = 0;
        // Resets to true, matching its field initializer.
        m_bIsLingGangValueCD = true;
        m_BattleCamp = -1;
        m_QXSubmitType = -1;
        // QQData is the last field CleanUp sets. m_bigLevel, m_smallLevel, m_wingId,
        // m_TargetMovePos, m_PartnerName, m_PartnerGuid, m_KingData, m_KneadfaceData, m_RobotId
        // and CopySceneNPCInSceneID are among the fields it leaves alone, so a reused instance
        // keeps their old values.
        QQData = null;
    }

    #region 基础属性
    //坐标
    public float m_fX;
    public float m_fY;
    public float m_fZ;

    //方向
    public float m_fDir;

    /// <summary>
    /// Starts at -1 through its initializer, and CleanUp sets -1 again.
    /// </summary>
    public int m_ClientInitID = -1;

    //服务器ID（祸害小怪物的ServerID本质上为分配出去的GlobalID)
    public int m_ServerID;

    //GUID
    public Int64 m_Guid;
    //属性==============================
    //阵营类型
    public int m_Force;

    //名字
    public string m_StrName;
    //门派
    public int m_nMenPai;
    //等级
    public int m_nLevel;

    //是否在主角的PK列表里
    public bool m_isInMainPlayerPKList = false;
    //目标是否死亡
    public bool m_IsDie;
    //PK模式
    public int m_PkModel;
    //归属的召唤源ID
    public int m_OwnerObjId;
    //坐骑ID
    public int m_MountID;
    //移动速度
    public float m_MoveSpeed;

    //武器模型
    public int m_WeaponModelID;
    //头发模型
    public int m_HairModelID;
    //玩家染色信息
    [Obsolete("并未使用，第三方舞蹈时赋值")]
    public List<AvatarColorInfo> m_AvatarColorList;
    //模型ID(时装的模型，一般情况下是0)
    public int m_ModelVisualID;
    //模型ID
    public int m_RoleBaseID;
    //RoleBase中的ID
    public int m_CharModelID;

    //翅膀上显示的效果，普通红刃，金刃等
    public int m_WeaponEffectGem;
    //称号名称
    public string m_strTitleName;
    //当前使用的称号
    public int m_CurTitleID;
    //隐身级别
    public int m_StealthLev;
    //vip其他花费
    public int m_nOtherVipCost;
    //帮会的Guild
    public Int64 m_GuildGuid;
    //帮会的名字
    public string m_GuildName;
    //帮会中的职位
    public int m_GuildPosition;
    //PVP阵营
    public int m_PvpCamp;

    //伙伴的品质
    public int m_FellowQuality;

    //当前绑定的父亲对象
    public int m_BindParent;
    //绑定方式
    public EObjBindType m_BindType;
    //绑定关系的子对象们
    public List<int> m_BindChildren;

    //是否为普通PK状态下的野外玩家
    public bool m_bIsWildEnemyForMainPlayer = false;


    //////////////////////////////////////////////////////
    //光环技能等级，有些怪物是会带光环技能的。但是光环技能不会伤害主角，只是给主角增加buff而已，所以传等级
    public int m_nLightSkillLevel;
    //玩家显示的星魂等级
    public int m_nShowStarSoul;
    //玩家显示的星魂优化维度等级
    public List<int> m_nMaiDianShowStarSoul;
    //玩家显示的战神模型
    public Int64 m_nShowWarPet;

    /// <summary>
    /// Not reset by CleanUp, nor is m_smallLevel or m_wingId.
    /// </summary>
    public eBigLevel m_bigLevel;
    public eSmallLevel m_smallLevel;
    public int m_wingId;

    //生成的结束时间（这里为服务器时间，使用的时候需要加上时间差转换成客户端时间。）
    public Int64 m_fBornEndTime;

    public FlyData m_FlyData;

    public int m_BianShenId = -1;

    public bool m_bIsMoving;

    //在寻路运动过程中的移动目标
    public Vector3 m_TargetMovePos;

    public int m_nTeamId;

    public bool m_bInTeamShipNotCanAttaked;
    public int m_nTeamShipId;
    public string OwnerName;
    public Int64 OwnerId;
    public int OwnerTeamId;
    public int SkillExId;
    public int SkillTargetId;
    /// <summary>
    /// ImpactList and EffectList come from MyListPool&lt;int&gt; in CleanUp and are given back by
    /// Dispose.
    /// </summary>
    public List<int> ImpactList;
    public List<int> EffectList;
    /// <summary>
    /// 罪恶度
    /// </summary>
    public int m_nPkValue;
    public ECombatState CombatState;
    public int ActiveBloodAwakenId;

    public int StartAnimaId;
    /// <summary>
    /// LifeTime is an Int64 that CleanUp resets to -1 as its unset value.
    /// </summary>
    public Int64 LifeTime;
    //最大血量
    public Int64 m_nHpMax;
    //目前血量
    public Int64 m_nCurHp;

    /// <summary>
    /// 伙伴名字
    /// </summary>
    public string m_PartnerName;
    /// <summary>
    /// 伙伴的uid
    /// </summary>
    public Int64 m_PartnerGuid;

    public int m_nWorldBossAwardObjId;

    /// <summary>
    /// 转职等级
    /// </summary>
    public int m_ChangeJobLevel;

    /// <summary>
    /// 兽魂模型id
    /// </summary>
    public int m_nShouHuId;

    /// <summary>
    /// 羽翼星级
    /// </summary>
    public int m_nStarCount;

    /// <summary>
    /// 周年活动，列车弓手新手副本怪物model id
    /// </summary>
    public int m_nSubParentRolebaseId;

    /// <summary>
    /// 霸主，帝皇数据
    /// </summary>
    public SMDKingAvatarData m_KingData;
    /// <summary>
    /// 活动derss模型id
    /// </summary>
    public int m_nActivityAvatarId;

    public string m_ServerName;

    public bool IsInOtherWorld;
    //魂器卷入npc用
    public int m_nXingHunId;

    //共战陵园光环特效id
    public int m_GZLYEffectId;
    //共战陵园飘字用形象id
    public int m_LongHunEffectId;
    /// <summary>
    /// 刺激战场是否进入毒圈
    /// </summary>
    public bool m_nIsChiJiRuMo;

    public int m_nChiJiRankId;
    //捏脸数据
    public SMDKneadFaceFinalData m_KneadfaceData;
    //qq信息
    public SMDQQGameData QQData = null;

    //性别
    public int m_Sex = 0;

    //灵纲返璞阶级
    public int m_nLingGangStepLevel;

    //灵纲关闭模型cd显示
    public bool m_bIsLingGangValueCD = true;


    //机器人id
    public int m_RobotId;

    public int m_BattleCamp;
    //副本玩家勾选类型
    public int m_QXSubmitType;
    public int m_ExtraTitleID = -1;

    /// <summary>
    /// CleanUp leaves this alone; it gets -1 only from its initializer when the instance is
    /// created.
    /// </summary>
    public int CopySceneNPCInSceneID = -1;
    #endregion
}
