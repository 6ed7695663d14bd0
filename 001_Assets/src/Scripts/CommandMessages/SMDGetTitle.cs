/*
 * Protobuf contract for one title entry: an Id plus ExpireTime and GetTime, both long. Each setter
 * records in a private flag that it ran, and the Specified property returns that flag, so an
 * explicit zero still counts as set.
 */
using ProtoBuf;

namespace Shark
{
[ProtoContract]
[Message(1879)]
public class SMDTitleUnitData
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
	/// Writing _ExpireTime directly skips the flag, leaving ExpireTimeSpecified false.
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

    private bool GetTimeHasVal;
    public long _GetTime;
    /// <summary>
    /// Wire number 3; GetTime is a plain long property, not a method.
    /// </summary>
    [ProtoMember(3, IsRequired = true)]
    public long GetTime
    {
        get
        {
            return _GetTime;
        }
        set
        {
            _GetTime = value;
            this.GetTimeHasVal = true;
        }
    }
    public bool GetTimeSpecified
    {
        get
        {
            long GetTime = this.GetTime;
            return this.GetTimeHasVal;
        }
    }
}
}
