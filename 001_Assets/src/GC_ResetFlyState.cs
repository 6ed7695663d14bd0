/*
 * Message 586 carrying an object id, a flying bool, a position in three floats and a facing float,
 * all required. Each setter writes its public backing field and raises an internal HasVal flag,
 * and the Specified properties return those flags. The backing fields are declared together at the
 * top, and the properties follow in field-number order.
 */
using ProtoBuf;

namespace Shark
{
	[global::Message(586)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_ResetFlyState
	{
		public int _ObjId;
		public bool _IsFlying;
		/// <summary>
		/// The position here is numbered X, Y, Z as fields 3, 4 and 5, unlike CG_FlyCollision_Ask,
		/// where Z is 2 and Y is 3. Any change to either layout must keep the numbers that peers
		/// already use.
		/// </summary>
		public float _PosX;
		public float _PosY;
		public float _PosZ;
		public float _FaceDir;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ObjId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ObjId
		{
			get { return _ObjId; }
			set 
			{
				_ObjId = value;
				ObjIdHasVal = true;
			}
		}
		public bool ObjIdSpecified
		{
			get { var value = ObjId; return ObjIdHasVal; }
		}
		/// <summary>
		/// Internal, so code in the same assembly can lower it while _ObjId keeps its value.
		/// </summary>
		internal bool ObjIdHasVal;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"IsFlying", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool IsFlying
		{
			get { return _IsFlying; }
			set 
			{
				_IsFlying = value;
				IsFlyingHasVal = true;
			}
		}
		public bool IsFlyingSpecified
		{
			get { var value = IsFlying; return IsFlyingHasVal; }
		}
		internal bool IsFlyingHasVal;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"PosX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float PosX
		{
			get { return _PosX; }
			set 
			{
				_PosX = value;
				PosXHasVal = true;
			}
		}
		public bool PosXSpecified
		{
			get { var value = PosX; return PosXHasVal; }
		}
		internal bool PosXHasVal;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"PosY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float PosY
		{
			get { return _PosY; }
			set 
			{
				_PosY = value;
				PosYHasVal = true;
			}
		}
		public bool PosYSpecified
		{
			get { var value = PosY; return PosYHasVal; }
		}
		internal bool PosYHasVal;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"PosZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float PosZ
		{
			get { return _PosZ; }
			set 
			{
				_PosZ = value;
				PosZHasVal = true;
			}
		}
		public bool PosZSpecified
		{
			get { var value = PosZ; return PosZHasVal; }
		}
		internal bool PosZHasVal;
		/// <summary>
		/// FaceDir is a plain float with no unit or range applied by this class, and FixedSize
		/// writes it as four bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"FaceDir", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float FaceDir
		{
			get { return _FaceDir; }
			set 
			{
				_FaceDir = value;
				FaceDirHasVal = true;
			}
		}
		public bool FaceDirSpecified
		{
			get { var value = FaceDir; return FaceDirHasVal; }
		}
		internal bool FaceDirHasVal;
	}
}
