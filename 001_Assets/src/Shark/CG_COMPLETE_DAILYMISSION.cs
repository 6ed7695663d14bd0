/*
 * Protobuf-net message with id 71 carrying two required ints, Kind at tag 1 and MissionID at tag
 * 2. Each property's setter marks its own presence flag, which the matching Specified property
 * reads back.
 */
using ProtoBuf;
using Common;
using Common.Message;
namespace Shark
{
	[global::MessageAttribute((ushort)71)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_COMPLETE_DAILYMISSION
	{
		
		/// <summary>
		/// Stays false on a new instance until Kind is assigned, either by code or by the
		/// deserializer through the setter.
		/// </summary>
		bool KindHasVal;
		public int _Kind;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Kind", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Kind
		{
			get { return _Kind; }
			set { _Kind = value; KindHasVal = true; }
		}
		public bool KindSpecified { get { var Kind = this.Kind; return KindHasVal; } }
		
		bool MissionIDHasVal;
		public int _MissionID;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"MissionID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MissionID
		{
			get { return _MissionID; }
			set { _MissionID = value; MissionIDHasVal = true; }
		}
		public bool MissionIDSpecified { get { var MissionID = this.MissionID; return MissionIDHasVal; } }
	}
}
