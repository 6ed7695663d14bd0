/*
 * Defines protobuf contracts for pet data. SMDPetData holds Level, Exp, a raw byte array PetMount,
 * a SelMountId and two lists: MountSkill of SMDPetSkillData (Id, Level) and ExpireData of
 * SMDPetExpireData (Id, long ExpireTime). Scalar setters raise a private flag that the Specified
 * getter returns; for PetMount the getter also requires a non-null array.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
[ProtoContract]
[Message(1889)]
public class SMDPetData
{
	/// <summary>
	/// Raised by the Level setter; a fresh instance reads Level 0 yet reports LevelSpecified false.
	/// </summary>
	private bool LevelHasVal;
	public int _Level;
	[ProtoMember(1, IsRequired = true)]
	public int Level
	{
		get
		{
			return _Level;
		}
		set
		{
			_Level = value;
			this.LevelHasVal = true;
		}
	}
	public bool LevelSpecified
	{
		get
		{
			int Level = this.Level;
			return this.LevelHasVal;
		}
	}

	private bool ExpHasVal;
	public int _Exp;
	[ProtoMember(2, IsRequired = true)]
	public int Exp
	{
		get
		{
			return _Exp;
		}
		set
		{
			_Exp = value;
			this.ExpHasVal = true;
		}
	}
	public bool ExpSpecified
	{
		get
		{
			int Exp = this.Exp;
			return this.ExpHasVal;
		}
	}

	private bool PetMountHasVal;
	/// <summary>
	/// The setter stores the array reference as given, so later changes to the caller's array show
	/// through PetMount.
	/// </summary>
	public byte[] _PetMount;
	[ProtoMember(3, IsRequired = true)]
	public byte[] PetMount
	{
		get
		{
			return _PetMount;
		}
		set
		{
			_PetMount = value;
			this.PetMountHasVal = true;
		}
	}
	public bool PetMountSpecified
	{
		get
		{
			// An empty array passes this check. Only null, or never assigning PetMount, reports
			// false.
			return (this.PetMount != null) && this.PetMountHasVal;
		}
	}

	private bool SelMountIdHasVal;
	/// <summary>
	/// Public, so it can be written without raising SelMountIdHasVal.
	/// </summary>
	public int _SelMountId;
	[ProtoMember(4, IsRequired = true)]
	public int SelMountId
	{
		get
		{
			return _SelMountId;
		}
		set
		{
			_SelMountId = value;
			this.SelMountIdHasVal = true;
		}
	}
	public bool SelMountIdSpecified
	{
		get
		{
			int SelMountId = this.SelMountId;
			return this.SelMountIdHasVal;
		}
	}

    /// <summary>
    /// MountSkill and ExpireData start empty rather than null, so both can be iterated or appended
    /// to on a fresh instance.
    /// </summary>
    [ProtoMember(5, TypeName = "Shark.SMDPetSkillData")]
    public List<SMDPetSkillData> MountSkill = new List<SMDPetSkillData>();

    [ProtoMember(6, TypeName = "Shark.SMDPetExpireData")]
    public List<SMDPetExpireData> ExpireData = new List<SMDPetExpireData>();
}

[ProtoContract]
[Message(1890)]
public class SMDPetSkillData
{
    private bool IdHasVal;
    public int _Id;
    /// <summary>
    /// Wire number 1 within SMDPetSkillData; numbering is per class, so it does not clash with
    /// SMDPetData's Level.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
    public int Id
    {
        get
        {
            return _Id;
        }
        set
        {
            _Id = value;
            this.IdHasVal = true;
        }
    }
    public bool IdSpecified
    {
        get
        {
            int Id = this.Id;
            return this.IdHasVal;
        }
    }

    private bool LevelHasVal;
    public int _Level;
    [ProtoMember(2, IsRequired = true)]
    public int Level
    {
        get
        {
            return _Level;
        }
        set
        {
            _Level = value;
            this.LevelHasVal = true;
        }
    }
    /// <summary>
    /// True once Level has been assigned through the property, even to 0.
    /// </summary>
    public bool LevelSpecified
    {
        get
        {
            int Level = this.Level;
            return this.LevelHasVal;
        }
    }
}

[ProtoContract]
[Message(1891)]
public class SMDPetExpireData
{
    private bool IdHasVal;
    public int _Id;
    [ProtoMember(1, IsRequired = true)]
    public int Id
    {
        get
        {
            return _Id;
        }
        set
        {
            _Id = value;
            this.IdHasVal = true;
        }
    }
    public bool IdSpecified
    {
        get
        {
            int Id = this.Id;
            return this.IdHasVal;
        }
    }

    private bool ExpireTimeHasVal;
    /// <summary>
    /// Long; writing _ExpireTime directly leaves ExpireTimeSpecified false.
    /// </summary>
    public long _ExpireTime;
    [ProtoMember(2, IsRequired = true)]
    public long ExpireTime
    {
        get
        {
            return _ExpireTime;
        }
        set
        {
            _ExpireTime = value;
            this.ExpireTimeHasVal = true;
        }
    }
    public bool ExpireTimeSpecified
    {
        get
        {
            long ExpireTime = this.ExpireTime;
            return this.ExpireTimeHasVal;
        }
    }
}
}
