/*
 * Carries a gather target as protobuf fields 1 to 5 under message number 487: scene class id, X
 * and Z position, scene instance id and a result code. Each property pairs a public backing field
 * with a private flag that its setter raises. Each Specified property reports that flag, so a
 * member counts as set only after its setter has run.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)487)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_GatherTeamMem
	{
		/// <summary>
		/// Raised only by the TargetSceneClassId setter; writing _TargetSceneClassId directly
		/// leaves it false.
		/// </summary>
		private bool TargetSceneClassIdHasVal;
		public int _TargetSceneClassId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "TargetSceneClassId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TargetSceneClassId
		{
			get { return this._TargetSceneClassId; }
			set {TargetSceneClassIdHasVal = true;  this._TargetSceneClassId = value; }
		}
		public bool TargetSceneClassIdSpecified
		{
			get { bool ret = ((int)this.TargetSceneClassId!=default(int)); return TargetSceneClassIdHasVal;  }
		}
		private bool TargetPosXHasVal;
		public float _TargetPosX;
		/// <summary>
		/// FixedSize writes the float as four raw bytes after tag byte 0x15 (field 2, wire type 5),
		/// so any value costs five bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "TargetPosX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float TargetPosX
		{
			get { return this._TargetPosX; }
			set {TargetPosXHasVal = true;  this._TargetPosX = value; }
		}
		public bool TargetPosXSpecified
		{
			get { bool ret = ((float)this.TargetPosX!=default(float)); return TargetPosXHasVal;  }
		}
		private bool TargetPosZHasVal;
		public float _TargetPosZ;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "TargetPosZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float TargetPosZ
		{
			get { return this._TargetPosZ; }
			set {TargetPosZHasVal = true;  this._TargetPosZ = value; }
		}
		public bool TargetPosZSpecified
		{
			get { bool ret = ((float)this.TargetPosZ!=default(float)); return TargetPosZHasVal;  }
		}
		private bool TargetSceneInstIdHasVal;
		public int _TargetSceneInstId;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "TargetSceneInstId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TargetSceneInstId
		{
			get { return this._TargetSceneInstId; }
			set {TargetSceneInstIdHasVal = true;  this._TargetSceneInstId = value; }
		}
		public bool TargetSceneInstIdSpecified
		{
			get { bool ret = ((int)this.TargetSceneInstId!=default(int)); return TargetSceneInstIdHasVal;  }
		}
		private bool ResultHasVal;
		public int _Result;
		/// <summary>
		/// Result is a plain varint: 0 takes one byte after the tag, while a negative code such as
		/// -1 takes ten bytes under TwosComplement.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Result
		{
			get { return this._Result; }
			set {ResultHasVal = true;  this._Result = value; }
		}
		public bool ResultSpecified
		{
			get { bool ret = ((int)this.Result!=default(int)); return ResultHasVal;  }
		}
	}
}
