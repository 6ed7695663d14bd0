/*
 * Protobuf contract for a team ship entry: a TeamShipId and a long ExpireTime, each with a setter
 * that raises a private flag and a Specified property that returns it.
 */
using ProtoBuf;

namespace Shark
{
[ProtoContract]
[Message(1887)]
public class SMDTeamShipUnit
{
	private bool TeamShipIdHasVal;
	public int _TeamShipId;
	[ProtoMember(1, IsRequired = true)]
	public int TeamShipId
	{
		get
		{
			return _TeamShipId;
		}
		set
		{
			_TeamShipId = value;
			this.TeamShipIdHasVal = true;
		}
	}
	public bool TeamShipIdSpecified
	{
		get
		{
			int TeamShipId = this.TeamShipId;
			return this.TeamShipIdHasVal;
		}
	}

	private bool ExpireTimeHasVal;
	/// <summary>
	/// Writing _ExpireTime directly skips the flag, so ExpireTimeSpecified stays false.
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
