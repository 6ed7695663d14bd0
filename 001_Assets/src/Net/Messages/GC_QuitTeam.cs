/*
 * Message 2269 names a leaving member by long guid. It also carries a repeated list of long guids
 * and a SelfLeave flag.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	// 队员离队
	[global::MessageAttribute((ushort)2269)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_QuitTeam
	{
		private bool UserGuidHasVal;
		public long _UserGuid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long UserGuid
		{
			get {return _UserGuid;}
			set {_UserGuid = value;
			UserGuidHasVal = true;}
		}
		public bool UserGuidSpecified { get {_ = UserGuid; return UserGuidHasVal;} }

		/// <summary>
		/// This TeamMemData has the same name as the field in message 2249, but here it is a list
		/// of longs, not member records.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, TypeName = "Shark.long")]
		public List<long> TeamMemData = new List<long>();

		private bool SelfLeaveHasVal;
		public bool _SelfLeave;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public bool SelfLeave
		{
			get {return _SelfLeave;}
			set {_SelfLeave = value;
			SelfLeaveHasVal = true;}
		}
		public bool SelfLeaveSpecified { get {_ = SelfLeave; return SelfLeaveHasVal;} }
	}
}
