/*
 * Message 2260 reports, for one object id, whether a speed-up is on and an int power value, as
 * three required fields.
 */
using ProtoBuf;

namespace Shark
{
	// 飞行加速广播
	[global::MessageAttribute((ushort)2260)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_FlySpeedUpRet
	{
		private bool ObjIdHasVal;
		public int _ObjId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int ObjId
		{
			get {return _ObjId;}
			set {_ObjId = value;
			ObjIdHasVal = true;}
		}
		public bool ObjIdSpecified { get {_ = ObjId; return ObjIdHasVal;} }

		/// <summary>
		/// For the bool IsSpeedUp, false is both the default and a valid sent value;
		/// IsSpeedUpSpecified tells the two apart.
		/// </summary>
		private bool IsSpeedUpHasVal;
		public bool _IsSpeedUp;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public bool IsSpeedUp
		{
			get {return _IsSpeedUp;}
			set {_IsSpeedUp = value;
			IsSpeedUpHasVal = true;}
		}
		public bool IsSpeedUpSpecified { get {_ = IsSpeedUp; return IsSpeedUpHasVal;} }

		/// <summary>
		/// WingPow is a plain int with no range check here.
		/// </summary>
		private bool WingPowHasVal;
		public int _WingPow;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int WingPow
		{
			get {return _WingPow;}
			set {_WingPow = value;
			WingPowHasVal = true;}
		}
		public bool WingPowSpecified { get {_ = WingPow; return WingPowHasVal;} }
	}
}
