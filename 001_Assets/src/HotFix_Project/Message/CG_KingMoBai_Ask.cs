/*
 * Message number 821 with a required int Type in tag 1 and two optional fields, a long KingGuid in
 * tag 2 and an int KingObjid in tag 3, all serialized by protobuf-net.
 */
using System;
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)821)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_KingMoBai_Ask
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

		/// <summary>
		/// KingGuid and KingObjid are independent optional fields; setting one does not affect the
		/// other, and each Specified reports only its own setter.
		/// </summary>
		private bool KingGuidHasVal;
		public long _KingGuid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public long KingGuid
		{
			get {return _KingGuid;}
			set {_KingGuid = value;
			KingGuidHasVal = true;}
		}
		public bool KingGuidSpecified { get {_ = KingGuid; return KingGuidHasVal;} }

		private bool KingObjidHasVal;
		public int _KingObjid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false)]
		public int KingObjid
		{
			get {return _KingObjid;}
			set {_KingObjid = value;
			KingObjidHasVal = true;}
		}
		public bool KingObjidSpecified { get {_ = KingObjid; return KingObjidHasVal;} }

	}

}
