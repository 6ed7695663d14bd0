/*
 * Message 2265 pairs a member's long guid with an int position. Both are required fields with
 * their own presence flags.
 */
using ProtoBuf;

namespace Shark
{
	// 队员位置变更
	[global::MessageAttribute((ushort)2265)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_MemberPosChange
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
		/// Position is stored as sent; nothing here limits it to a range of slots.
		/// </summary>
		private bool PositionHasVal;
		public int _Position;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int Position
		{
			get {return _Position;}
			set {_Position = value;
			PositionHasVal = true;}
		}
		public bool PositionSpecified { get {_ = Position; return PositionHasVal;} }
	}
}
