/*
 * Plain store of display and combat attributes for a game object: level tiers, HP, name, force,
 * speed, facing and effect IDs. It has no logic of its own; every property only reads or writes
 * its own storage, and other code fills and reads the values.
 */
using UnityEngine;
using Shark;

public class BaseAttr
{
    public eBigLevel BigLevel
    {
        get;
        set;
    }
    public eSmallLevel SmallLevel
    {
        get;
        set;
    }
	public int Level;
	public int WingId
	{
		get;
		set;
	}

	public int TitleId
	{
		get;
		set;
	}

    public int PkValue
    {
        get;
        set;
    }
    /// <summary>
    /// 血量上限
    /// </summary>
    public long HpMax
    {
        get;
        set;
    }
    /// <summary>
    /// 当前血量
    /// </summary>
    public long CurHp
    {
        get;
        set;
    }
    /// <summary>
    /// Stored alongside CurHp with no link between them here; nothing in this class updates it when
    /// CurHp changes.
    /// </summary>
    public long OldHp
    {
        get;
        set;
    }
    public string RoleName = string.Empty;
    /// <summary>
    /// Public field that RoleBaseID also reads and writes. It is -1 until set, as m_nForce is for
    /// Force.
    /// </summary>
    public int m_nRoleBaseID = -1;
    public int m_nForce = -1;
    /// <summary> 
    /// 头像，现在是暂时使用 
    /// </summary> 
    string m_strHeadPic = string.Empty;

  
    public string OwnerName
    {
        // Backed by m_OwnerName, which is declared further down and starts as an empty string.
        get { return m_OwnerName; }
        set { m_OwnerName = value; }
    }
    

    #region Attrirbutes
    /// <summary>
    /// 追踪视角的角色头像
    /// </summary>
    public string HeadPic
    {
        get
        {
            return m_strHeadPic;
        }
        set
        {
            m_strHeadPic = value;
        }
    }
    public int RoleBaseID
    {
        get
        {
            return m_nRoleBaseID;
        }
        set
        {
            m_nRoleBaseID = value;
        }
    }
    public int Force
    {
        get
        {
            return m_nForce;
        }
        set
        {
            m_nForce = value;
        }
    }

    
    //客户端对象移动速度(米/秒)
    float m_fMoveSpeed = 5f;
    /// <summary>
    /// Defaults to 5 when never assigned; there is no range check, so zero or negative values are
    /// stored as given.
    /// </summary>
    public float MoveSpeed
    {
        get
        {
            return m_fMoveSpeed;
        }
        set
        {
            m_fMoveSpeed = value;
        }
    }
    float m_fDirection;
    public float Direction
    {
        get
        {
            return m_fDirection;
        }
        set
        {
            m_fDirection = value;
        }
    }

    string m_OwnerName = string.Empty;
    int m_nPkValue = 0;
    bool m_bDie;

    #endregion Attrirbutes
    public int ActicityAvatarId
    {
        get;  
        set;
    }

    int m_nLightSkillLevel = 0;
    public int LightSkillLevel
    {
        get
        {
            return m_nLightSkillLevel;
        }
        set
        {
            m_nLightSkillLevel = value;
        }
    }

    //明尊尊院npc技能
    public int GZLYEffectId
    { get; set; }
    /// <summary>
    /// 觉醒特效
    /// </summary>
    public int LongHunEffectId
    { get; set; }

    public int ChangeJobLevel = 0;
    public string ServerName
    {
        get;
        set;
    }

    public bool IsInOtherWorld
    {
        get;
        set;
    }
}
