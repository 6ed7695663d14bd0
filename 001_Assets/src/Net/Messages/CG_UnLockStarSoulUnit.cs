/*
 * Unlock request for the star soul unit with this Id; IdSpecified stays false until Id is set
 * through its property.
 */
using ProtoBuf;

namespace Shark
{
	// 解锁星魂
	[global::MessageAttribute((ushort)2284)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_UnLockStarSoulUnit
	{
		private bool IdHasVal;
		public int _Id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Id
		{
			get {return _Id;}
			set {_Id = value;
			IdHasVal = true;}
		}
		public bool IdSpecified { get {_ = Id; return IdHasVal;} }
	}
}
