/*
 * Carries an X and Z float position as protobuf fields 1 and 2 under message number 491, with no Y
 * component.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)491)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_RequestSetScenePos
	{
		private bool PosXHasVal;
		public float _PosX;
		/// <summary>
		/// FixedSize stores the float's bit pattern as four bytes, so 0.5f is written exactly, and
		/// PosXSpecified is true even when PosX is set to 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "PosX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float PosX
		{
			get { return this._PosX; }
			set {PosXHasVal = true;  this._PosX = value; }
		}
		public bool PosXSpecified
		{
			get { bool ret = ((float)this.PosX!=default(float)); return PosXHasVal;  }
		}
		private bool PosZHasVal;
		public float _PosZ;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "PosZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float PosZ
		{
			get { return this._PosZ; }
			set {PosZHasVal = true;  this._PosZ = value; }
		}
		public bool PosZSpecified
		{
			get { bool ret = ((float)this.PosZ!=default(float)); return PosZHasVal;  }
		}
	}
}
