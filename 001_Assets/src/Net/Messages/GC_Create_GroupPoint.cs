/*
 * Message 2256 places a group point in a scene. It carries an object id, a point id, an owner id
 * and a position given only as X and Z floats. Each field is required and records its presence
 * through its setter.
 */
using ProtoBuf;

namespace Shark
{
	// 场景中创建目标点
	[global::MessageAttribute((ushort)2256)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_Create_GroupPoint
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

		private bool GroupPointIdHasVal;
		public int _GroupPointId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int GroupPointId
		{
			get {return _GroupPointId;}
			set {_GroupPointId = value;
			GroupPointIdHasVal = true;}
		}
		public bool GroupPointIdSpecified { get {_ = GroupPointId; return GroupPointIdHasVal;} }

		/// <summary>
		/// Only X and Z are carried; the message has no Y coordinate field.
		/// </summary>
		private bool PosXHasVal;
		public float _PosX;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public float PosX
		{
			get {return _PosX;}
			set {_PosX = value;
			PosXHasVal = true;}
		}
		public bool PosXSpecified { get {_ = PosX; return PosXHasVal;} }

		private bool PosZHasVal;
		public float _PosZ;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public float PosZ
		{
			get {return _PosZ;}
			set {_PosZ = value;
			PosZHasVal = true;}
		}
		public bool PosZSpecified { get {_ = PosZ; return PosZHasVal;} }

		/// <summary>
		/// OwnerId is field 5, placed after the position. The protobuf tag numbers, not the
		/// declaration order, fix the wire layout.
		/// </summary>
		private bool OwnerIdHasVal;
		public int _OwnerId;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public int OwnerId
		{
			get {return _OwnerId;}
			set {_OwnerId = value;
			OwnerIdHasVal = true;}
		}
		public bool OwnerIdSpecified { get {_ = OwnerId; return OwnerIdHasVal;} }
	}
}
