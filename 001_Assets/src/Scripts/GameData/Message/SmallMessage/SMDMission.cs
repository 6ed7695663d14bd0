/*
 * Protobuf-net message with a repeated SMDMissionUnit list at tag 1 and four optional byte-array
 * fields at tags 2 to 5. Each byte-array property stores into a public backing field and raises an
 * internal HasVal flag, which its read-only Specified property exposes. Protobuf-net reads such
 * Specified members to decide whether a field is written.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public class SMDMission
	{
		/// <summary>
		/// The list starts empty rather than null, and deserializing into an already filled
		/// instance appends units instead of replacing them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"MissionUnits", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDMissionUnit")]
		public List<SMDMissionUnit> MissionUnits = new List<SMDMissionUnit>();
		/// <summary>
		/// Assigning this field directly bypasses the setter, so MissionFlagSpecified stays false
		/// and the bytes are not serialized.
		/// </summary>
		public byte[] _MissionFlag;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"MissionFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] MissionFlag
		{
			get { return _MissionFlag; }
			set
			{
				_MissionFlag = value;
				MissionFlagHasVal = true;
			}
		}
		public bool MissionFlagSpecified
		{
			get { return MissionFlagHasVal; }
		}
		internal bool MissionFlagHasVal;
		public byte[] _MissionData;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"MissionData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] MissionData
		{
			get { return _MissionData; }
			set
			{
				_MissionData = value;
				MissionDataHasVal = true;
			}
		}
		public bool MissionDataSpecified
		{
			get { return MissionDataHasVal; }
		}
		internal bool MissionDataHasVal;
		public byte[] _MissionCommitFlag;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"MissionCommitFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] MissionCommitFlag
		{
			get { return _MissionCommitFlag; }
			set
			{
				_MissionCommitFlag = value;
				MissionCommitFlagHasVal = true;
			}
		}
		public bool MissionCommitFlagSpecified
		{
			get { return MissionCommitFlagHasVal; }
		}
		internal bool MissionCommitFlagHasVal;
		public byte[] _AchievementFlag;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"AchievementFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] AchievementFlag
		{
			get { return _AchievementFlag; }
			set
			{
				_AchievementFlag = value;
				AchievementFlagHasVal = true;
			}
		}
		public bool AchievementFlagSpecified
		{
			get { return AchievementFlagHasVal; }
		}
		internal bool AchievementFlagHasVal;
	}
}
