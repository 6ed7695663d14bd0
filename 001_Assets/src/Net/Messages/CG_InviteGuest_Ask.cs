/*
 * Invite request carrying the guest's Guid and name, each tracked by a private flag that its
 * property setter raises.
 */
using ProtoBuf;

namespace Shark
{
	// 邀请宾客
	[global::MessageAttribute((ushort)2295)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_InviteGuest_Ask
	{
		private bool PlayerGuidHasVal;
		public long _PlayerGuid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long PlayerGuid
		{
			get {return _PlayerGuid;}
			set {_PlayerGuid = value;
			PlayerGuidHasVal = true;}
		}
		public bool PlayerGuidSpecified { get {_ = PlayerGuid; return PlayerGuidHasVal;} }

		private bool PlayerNameHasVal;
		public string _PlayerName;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public string PlayerName
		{
			get {return _PlayerName;}
			set {_PlayerName = value;
			PlayerNameHasVal = true;}
		}
		/// <summary>
		/// Unlike the Guid check, this check also needs a non-null name, so setting PlayerName to
		/// null still reports false.
		/// </summary>
		public bool PlayerNameSpecified { get {return PlayerName != null && PlayerNameHasVal;} }
	}
}
