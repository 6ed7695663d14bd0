/*
 * Message body with two required long guids, TargetCharGuid and MyCharGuid, and a required
 * ServerIp string.
 */
using ProtoBuf;


namespace Shark
{
	[Message(1491)]
	[ProtoContract]
	public class CGL_RequstZhanJiaCharDetail
	{
		private bool TargetCharGuidHasVal = false;
		/// <summary>
		/// Assigning _TargetCharGuid directly skips the setter, so TargetCharGuidHasVal stays false
		/// and TargetCharGuidSpecified keeps reporting false.
		/// </summary>
		public long _TargetCharGuid;
		[ProtoMember(1, IsRequired = true)]
		public long TargetCharGuid
		{
			get { return _TargetCharGuid; }
			set { _TargetCharGuid = value;TargetCharGuidHasVal = true; }
		}
		public bool TargetCharGuidSpecified { get { long __dummy = this.TargetCharGuid;return TargetCharGuidHasVal; } }
		private bool ServerIpHasVal = false;
		public string _ServerIp;
		[ProtoMember(2, IsRequired = true)]
		public string ServerIp
		{
			get { return _ServerIp; }
			set { _ServerIp = value;ServerIpHasVal = true; }
		}
		/// <summary>
		/// A null ServerIp reports unspecified even if it was assigned.
		/// </summary>
		public bool ServerIpSpecified { get { return ServerIp != null && ServerIpHasVal;} }
		private bool MyCharGuidHasVal = false;
		public long _MyCharGuid;
		[ProtoMember(3, IsRequired = true)]
		public long MyCharGuid
		{
			get { return _MyCharGuid; }
			set { _MyCharGuid = value;MyCharGuidHasVal = true; }
		}
		public bool MyCharGuidSpecified { get { long __dummy = this.MyCharGuid;return MyCharGuidHasVal; } }
	}
}
