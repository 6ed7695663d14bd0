/*
 * Message id 1361 with two optional int members, FustionBaseId and FustionIndex. Each property
 * setter raises a private HasVal flag, and the matching Specified property returns that flag.
 * protobuf-net's Specified convention uses it to decide whether the member is written, so a member
 * goes out only after it has been assigned through its property.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)1361)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_EquipFusion
	{
		private bool FustionBaseIdHasVal;
		public int _FustionBaseId;
		private bool FustionIndexHasVal;
		public int _FustionIndex;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
		public int FustionBaseId
		{
			get { return _FustionBaseId;}
			set { _FustionBaseId=value;FustionBaseIdHasVal=true;}
		}
		/// <summary>
		/// For an int, assigning 0 through the setter still makes this true, so an explicit 0 is
		/// written.
		/// </summary>
		public bool FustionBaseIdSpecified
		{
			get { var __n=FustionBaseId;return FustionBaseIdHasVal; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public int FustionIndex
		{
			get { return _FustionIndex;}
			set { _FustionIndex=value;FustionIndexHasVal=true;}
		}
		public bool FustionIndexSpecified
		{
			get { var __n=FustionIndex;return FustionIndexHasVal; }
		}
	}

}
