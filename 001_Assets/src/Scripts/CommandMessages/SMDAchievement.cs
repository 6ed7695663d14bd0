/*
 * Defines two protobuf contracts: SMDZhenFa (Id, Level, Exp) and SMDAchievementUnitData (Id,
 * Progress, Status, AchieveTime). Both follow one pattern: a public backing field, a property
 * whose setter also sets a private HasVal flag, and a Specified property that returns that flag.
 * The flag records whether the setter was ever called, not whether the value is nonzero, so an
 * explicit assignment of 0 still counts as specified. Progress and AchieveTime are long and the
 * rest are int.
 */
using System;
using ProtoBuf;

namespace Shark
{
/// <summary>
/// The ProtoMember numbers 1 to 3 identify each member on the wire. Renumbering one stops data
/// encoded with the old numbers from reading back into the same member.
/// </summary>
[ProtoContract]
[Message(1874)]
public class SMDZhenFa
{
    private bool IdHasVal;
    /// <summary>
    /// Public, so it can be read or written without going through Id. A direct write here changes
    /// the value but leaves IdSpecified false.
    /// </summary>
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
    /// <summary>
    /// Returns false on a fresh instance and true after any assignment through Id, even Id = 0.
    /// </summary>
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
    [ProtoMember(3, IsRequired = true)]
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
}

/// <summary>
/// One achievement entry keyed by Id, with its Progress, Status and AchieveTime, each tracked by
/// its own set-flag.
/// </summary>
[ProtoContract]
[Message(1875)]
public class SMDAchievementUnitData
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

    private bool ProgressHasVal;
    /// <summary>
    /// Progress is long while Status is int, so a progress value above int.MaxValue (2147483647)
    /// fits here but would not fit an int copy.
    /// </summary>
    public long _Progress;
    [ProtoMember(2, IsRequired = true)]
    public long Progress
    {
        get
        {
            return _Progress;
        }
        set
        {
            _Progress = value;
            this.ProgressHasVal = true;
        }
    }
    /// <summary>
    /// Same rule as the other Specified members: true only once the Progress setter has run,
    /// whatever value it stored.
    /// </summary>
    public bool ProgressSpecified
    {
        get
        {
            long Progress = this.Progress;
            return this.ProgressHasVal;
        }
    }

    private bool StatusHasVal;
    public int _Status;
    [ProtoMember(3, IsRequired = true)]
    public int Status
    {
        get
        {
            return _Status;
        }
        set
        {
            _Status = value;
            this.StatusHasVal = true;
        }
    }
    public bool StatusSpecified
    {
        get
        {
            int Status = this.Status;
            return this.StatusHasVal;
        }
    }

    private bool AchieveTimeHasVal;
    /// <summary>
    /// Writing _AchieveTime directly skips AchieveTimeHasVal, so AchieveTimeSpecified stays false
    /// even though the value changed.
    /// </summary>
    public long _AchieveTime;
    [ProtoMember(4, IsRequired = true)]
    public long AchieveTime
    {
        get
        {
            return _AchieveTime;
        }
        set
        {
            _AchieveTime = value;
            this.AchieveTimeHasVal = true;
        }
    }
    public bool AchieveTimeSpecified
    {
        get
        {
            long AchieveTime = this.AchieveTime;
            return this.AchieveTimeHasVal;
        }
    }
}
}
