/*
 * Message number 804 for protobuf-net: a required int AskType in tag 1 and an optional long
 * EquipGuid in tag 2, each paired with a flag that its setter raises.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)804)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_DropNotice_Ask
	{
		private bool AskTypeHasVal;
		public int _AskType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int AskType
		{
			get {return _AskType;}
			set {_AskType = value;
			AskTypeHasVal = true;}
		}
		public bool AskTypeSpecified { get {_ = AskType; return AskTypeHasVal;} }

		/// <summary>
		/// Stays false until EquipGuid is assigned, so an unset GUID can be told apart from one
		/// explicitly set to 0.
		/// </summary>
		private bool EquipGuidHasVal;
		public long _EquipGuid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public long EquipGuid
		{
			get {return _EquipGuid;}
			set {_EquipGuid = value;
			EquipGuidHasVal = true;}
		}
		public bool EquipGuidSpecified { get {_ = EquipGuid; return EquipGuidHasVal;} }

	}

}
