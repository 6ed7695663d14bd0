/*
 * Defines protobuf contracts for grow-up guide progress. SMDGuideGrowUpData is the container,
 * holding one list of per-entry SMDGuideGrowUpUnitData (Id, Process, Status) and one list of
 * per-chapter SMDGuideGrowUpChapterUnitData (ChapterId, ProcessNum, GetStatus). Nothing in these
 * classes links a unit entry to its chapter. Scalar members use the set-flag pattern: the setter
 * raises a private HasVal flag, and the Specified getter returns it.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
[ProtoContract]
[Message(1876)]
public class SMDGuideGrowUpData
{
    /// <summary>
    /// Both lists start empty, never null. A new container can be filled with Add, and an unfilled
    /// one iterates zero times.
    /// </summary>
    [ProtoMember(1, TypeName = "Shark.SMDGuideGrowUpUnitData")]
    public List<SMDGuideGrowUpUnitData> GuideGrowUpUnits = new List<SMDGuideGrowUpUnitData> ();
    /// <summary>
    /// Wire number 2 tells chapter entries apart from unit entries (number 1). Swapping the numbers
    /// would decode each list as the other type.
    /// </summary>
    [ProtoMember(2, TypeName = "Shark.SMDGuideGrowUpChapterUnitData")]
    public List<SMDGuideGrowUpChapterUnitData> GuideGrowUpChapterUnits = new List<SMDGuideGrowUpChapterUnitData> ();
}

[ProtoContract]
[Message(1877)]
public class SMDGuideGrowUpUnitData
{
    /// <summary>
    /// False until the Id setter runs. The public _Id field below can change the value without
    /// touching this flag.
    /// </summary>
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
    /// <summary>
    /// Returns the flag only; Id = 0 assigned through the property still reports true.
    /// </summary>
    public bool IdSpecified
    {
        get
        {
            int Id = this.Id;
            return this.IdHasVal;
        }
    }

    private bool ProcessHasVal;
    /// <summary>
    /// Process is an int member, so values run from int.MinValue to int.MaxValue with no range
    /// check here.
    /// </summary>
    public int _Process;
    [ProtoMember(2, IsRequired = true)]
    public int Process
    {
        get
        {
            return _Process;
        }
        set
        {
            _Process = value;
            this.ProcessHasVal = true;
        }
    }
    public bool ProcessSpecified
    {
        get
        {
            int Process = this.Process;
            return this.ProcessHasVal;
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
}

[ProtoContract]
[Message(1878)]
public class SMDGuideGrowUpChapterUnitData
{
    private bool ChapterIdHasVal;
    /// <summary>
    /// ChapterId is a separate member from the unit Id above, with its own flag and its own wire
    /// numbering inside this class.
    /// </summary>
    public int _ChapterId;
    [ProtoMember(1, IsRequired = true)]
    public int ChapterId
    {
        get
        {
            return _ChapterId;
        }
        set
        {
            _ChapterId = value;
            this.ChapterIdHasVal = true;
        }
    }
    public bool ChapterIdSpecified
    {
        get
        {
            int ChapterId = this.ChapterId;
            return this.ChapterIdHasVal;
        }
    }

    private bool ProcessNumHasVal;
    /// <summary>
    /// ProcessNum belongs to the chapter and is tracked apart from each unit's Process; nothing
    /// here keeps the two in step.
    /// </summary>
    public int _ProcessNum;
    [ProtoMember(2, IsRequired = true)]
    public int ProcessNum
    {
        get
        {
            return _ProcessNum;
        }
        set
        {
            _ProcessNum = value;
            this.ProcessNumHasVal = true;
        }
    }
    public bool ProcessNumSpecified
    {
        get
        {
            int ProcessNum = this.ProcessNum;
            return this.ProcessNumHasVal;
        }
    }

    private bool GetStatusHasVal;
    /// <summary>
    /// GetStatus is a plain int property whose name starts with Get; it is not a method.
    /// </summary>
    public int _GetStatus;
    [ProtoMember(3, IsRequired = true)]
    public int GetStatus
    {
        get
        {
            return _GetStatus;
        }
        set
        {
            _GetStatus = value;
            this.GetStatusHasVal = true;
        }
    }
    /// <summary>
    /// True once GetStatus has been assigned through the property, whatever the value.
    /// </summary>
    public bool GetStatusSpecified
    {
        get
        {
            int GetStatus = this.GetStatus;
            return this.GetStatusHasVal;
        }
    }
}
}
