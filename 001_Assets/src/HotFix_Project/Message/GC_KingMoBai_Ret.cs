/*
 * Message number 822 for protobuf-net with required ints Type in tag 1 and TargetPlayerObjId in
 * tag 2, an optional int TargetKingObjId in tag 3 and a required long TargetPlayerGuid in tag 4.
 * Each property records in a private flag that its setter ran.
 */
using System;
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)822)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_KingMoBai_Ret
	{
		private bool TypeHasVal;
		public int _Type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Type
		{
			get {return _Type;}
			set {_Type = value;
			TypeHasVal = true;}
		}
		public bool TypeSpecified { get {_ = Type; return TypeHasVal;} }

		private bool TargetPlayerObjIdHasVal;
		public int _TargetPlayerObjId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int TargetPlayerObjId
		{
			get {return _TargetPlayerObjId;}
			set {_TargetPlayerObjId = value;
			TargetPlayerObjIdHasVal = true;}
		}
		public bool TargetPlayerObjIdSpecified { get {_ = TargetPlayerObjId; return TargetPlayerObjIdHasVal;} }

		/// <summary>
		/// The only optional member here; a value of 0 and a field that was never set look the same
		/// except through TargetKingObjIdSpecified.
		/// </summary>
		private bool TargetKingObjIdHasVal;
		public int _TargetKingObjId;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false)]
		public int TargetKingObjId
		{
			get {return _TargetKingObjId;}
			set {_TargetKingObjId = value;
			TargetKingObjIdHasVal = true;}
		}
		public bool TargetKingObjIdSpecified { get {_ = TargetKingObjId; return TargetKingObjIdHasVal;} }

		/// <summary>
		/// Declared as long, unlike the int object ids in tags 2 and 3, so it can hold values above
		/// 2,147,483,647.
		/// </summary>
		private bool TargetPlayerGuidHasVal;
		public long _TargetPlayerGuid;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public long TargetPlayerGuid
		{
			get {return _TargetPlayerGuid;}
			set {_TargetPlayerGuid = value;
			TargetPlayerGuidHasVal = true;}
		}
		public bool TargetPlayerGuidSpecified { get {_ = TargetPlayerGuid; return TargetPlayerGuidHasVal;} }

	}

}
