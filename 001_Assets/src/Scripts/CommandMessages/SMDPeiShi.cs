/*
 * Protobuf contract for PeiShi state: the currently selected head and chat ids plus a list of
 * SMDPeiShiUnitData entries, each an Id with a long ExpireTime. Scalars use the pattern where the
 * setter raises a private flag that the Specified property returns.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
[ProtoContract]
[Message(1880)]
public class SMDPeiShiData
{
    /// <summary>
    /// Raised by the CurHeadPeiShiId setter; a fresh instance reports CurHeadPeiShiIdSpecified
    /// false even though the value reads 0.
    /// </summary>
    private bool CurHeadPeiShiIdHasVal;
	public int _CurHeadPeiShiId;
    [ProtoMember(1, IsRequired = true)]
	public int CurHeadPeiShiId
	{
		get
		{
			return _CurHeadPeiShiId;
		}
		set
		{
			_CurHeadPeiShiId = value;
			this.CurHeadPeiShiIdHasVal = true;
		}
	}
	public bool CurHeadPeiShiIdSpecified
	{
		get
		{
			int CurHeadPeiShiId = this.CurHeadPeiShiId;
			return this.CurHeadPeiShiIdHasVal;
		}
	}

	private bool CurChatPeiShiIdHasVal;
	/// <summary>
	/// Public, so assigning it directly changes the chat id without raising CurChatPeiShiIdHasVal.
	/// </summary>
	public int _CurChatPeiShiId;
	[ProtoMember(2, IsRequired = true)]
	public int CurChatPeiShiId
	{
		get
		{
			return _CurChatPeiShiId;
		}
		set
		{
			_CurChatPeiShiId = value;
			this.CurChatPeiShiIdHasVal = true;
		}
	}
	public bool CurChatPeiShiIdSpecified
	{
		get
		{
			int CurChatPeiShiId = this.CurChatPeiShiId;
			return this.CurChatPeiShiIdHasVal;
		}
	}

    /// <summary>
    /// Starts empty, not null, so the list can be iterated or appended to on a new instance.
    /// </summary>
    [ProtoMember(3, TypeName = "Shark.SMDPeiShiUnitData")]
    public List<SMDPeiShiUnitData> PeiShiList = new List<SMDPeiShiUnitData>();
}

[ProtoContract]
[Message(1881)]
public class SMDPeiShiUnitData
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
