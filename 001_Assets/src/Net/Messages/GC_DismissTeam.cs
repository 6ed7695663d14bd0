/*
 * Message 2259 holds a single required float under tag 1, named MoveSpeed. Its flag is set only
 * through the property setter.
 */
using ProtoBuf;

namespace Shark
{
	// 队伍解散
	[global::MessageAttribute((ushort)2259)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_DismissTeam
	{
		private bool MoveSpeedHasVal;
		public float _MoveSpeed;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public float MoveSpeed
		{
			get {return _MoveSpeed;}
			set {_MoveSpeed = value;
			MoveSpeedHasVal = true;}
		}
		public bool MoveSpeedSpecified { get {_ = MoveSpeed; return MoveSpeedHasVal;} }
	}
}
