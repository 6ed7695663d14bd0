/*
 * Request carrying one bool for the fly speed-up; IsSpeedUpSpecified becomes true on any set, even
 * a set to false.
 */
using ProtoBuf;

namespace Shark
{
	// 飞行加速请求
	[global::MessageAttribute((ushort)2245)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_FlySpeedUp
	{
		private bool IsSpeedUpHasVal;
		public bool _IsSpeedUp;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public bool IsSpeedUp
		{
			get {return _IsSpeedUp;}
			set {_IsSpeedUp = value;
			IsSpeedUpHasVal = true;}
		}
		public bool IsSpeedUpSpecified { get {_ = IsSpeedUp; return IsSpeedUpHasVal;} }
	}
}
