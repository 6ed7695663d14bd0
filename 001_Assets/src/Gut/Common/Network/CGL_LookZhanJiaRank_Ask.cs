/*
 * Message body with a long player guid, a ServerIp string, an optional long TimeTick and a World
 * string. Each setter stores the value and marks the field present. protobuf-net reads the
 * Specified properties, which report that mark, and for the two strings they also need a non-null
 * value.
 */
using ProtoBuf;


namespace Shark
{
	[Message(1483)]
	[ProtoContract]
	public class CGL_LookZhanJiaRank_Ask
	{
		private bool MyPlayerGuidHasVal = false;
		public long _MyPlayerGuid;
		[ProtoMember(1, IsRequired = true)]
		public long MyPlayerGuid
		{
			get { return _MyPlayerGuid; }
			set { _MyPlayerGuid = value;MyPlayerGuidHasVal = true; }
		}
		public bool MyPlayerGuidSpecified { get { long __dummy = this.MyPlayerGuid;return MyPlayerGuidHasVal; } }
		private bool ServerIpHasVal = false;
		public string _ServerIp;
		[ProtoMember(2, IsRequired = true)]
		public string ServerIp
		{
			get { return _ServerIp; }
			set { _ServerIp = value;ServerIpHasVal = true; }
		}
		/// <summary>
		/// A null ServerIp counts as absent even after assignment, so it is left out of the output.
		/// </summary>
		public bool ServerIpSpecified { get { return ServerIp != null && ServerIpHasVal;} }
		private bool TimeTickHasVal = false;
		public long _TimeTick;
		[ProtoMember(3, IsRequired = false)]
		public long TimeTick
		{
			get { return _TimeTick; }
			set { _TimeTick = value;TimeTickHasVal = true; }
		}
		public bool TimeTickSpecified { get { long __dummy = this.TimeTick;return TimeTickHasVal; } }
		private bool WorldHasVal = false;
		public string _World;
		[ProtoMember(4, IsRequired = true)]
		public string World
		{
			get { return _World; }
			set { _World = value;WorldHasVal = true; }
		}
		public bool WorldSpecified { get { return World != null && WorldHasVal;} }
	}
}
