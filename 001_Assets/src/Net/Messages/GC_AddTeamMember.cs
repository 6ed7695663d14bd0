/*
 * Message 2249 carries one team member record and a login flag. Both are required protobuf-net
 * fields, and each setter records that a value arrived.
 */
using ProtoBuf;

namespace Shark
{
	// 新队员加入
	[global::MessageAttribute((ushort)2249)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_AddTeamMember
	{
		private bool TeamMemDataHasVal;
		public TeamMemberInfo _TeamMemData;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public TeamMemberInfo TeamMemData
		{
			get {return _TeamMemData;}
			set {_TeamMemData = value;
			TeamMemDataHasVal = true;}
		}
		/// <summary>
		/// This field holds a reference type, so assigning null through the setter still leaves
		/// Specified false.
		/// </summary>
		public bool TeamMemDataSpecified { get {return TeamMemData != null && TeamMemDataHasVal;} }

		private bool LoginJoinHasVal;
		public bool _LoginJoin;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public bool LoginJoin
		{
			get {return _LoginJoin;}
			set {_LoginJoin = value;
			LoginJoinHasVal = true;}
		}
		public bool LoginJoinSpecified { get {_ = LoginJoin; return LoginJoinHasVal;} }
	}
}
