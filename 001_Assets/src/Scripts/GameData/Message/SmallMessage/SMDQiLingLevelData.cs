/*
 * Protobuf-net message with three optional int32 fields, TabId, StrengthenLevel and
 * ResonanceLevel, at tags 1 to 3. Each property setter raises an internal HasVal flag, read back
 * through its Specified property, which decides whether the field is written.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public class SMDQiLingLevelData
	{
		public int _TabId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"TabId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TabId
		{
			get { return _TabId; }
			set
			{
				_TabId = value;
				TabIdHasVal = true;
			}
		}
		public bool TabIdSpecified
		{
			get { return TabIdHasVal; }
		}
		internal bool TabIdHasVal;
		/// <summary>
		/// The backing field is public; writing _StrengthenLevel directly skips the flag, so the
		/// value is kept in memory but left off the wire.
		/// </summary>
		public int _StrengthenLevel;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"StrengthenLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int StrengthenLevel
		{
			get { return _StrengthenLevel; }
			set
			{
				_StrengthenLevel = value;
				StrengthenLevelHasVal = true;
			}
		}
		public bool StrengthenLevelSpecified
		{
			get { return StrengthenLevelHasVal; }
		}
		internal bool StrengthenLevelHasVal;
		public int _ResonanceLevel;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ResonanceLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ResonanceLevel
		{
			get { return _ResonanceLevel; }
			set
			{
				_ResonanceLevel = value;
				ResonanceLevelHasVal = true;
			}
		}
		public bool ResonanceLevelSpecified
		{
			get { return ResonanceLevelHasVal; }
		}
		internal bool ResonanceLevelHasVal;
	}
}
