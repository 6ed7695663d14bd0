/*
 * Protobuf-net message for one unit of SMDMission: three optional int32 fields written as plain
 * varints, plus a repeated int list at tag 4.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public class SMDMissionUnit
	{
		public int _MissionId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"MissionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MissionId
		{
			get { return _MissionId; }
			// The flag is raised for any assigned value, so setting MissionId to 0 still writes
			// it, and MissionIdSpecified can tell zero from never set.
			set
			{
				_MissionId = value;
				MissionIdHasVal = true;
			}
		}
		public bool MissionIdSpecified
		{
			get { return MissionIdHasVal; }
		}
		internal bool MissionIdHasVal;
		public int _State;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int State
		{
			get { return _State; }
			set
			{
				_State = value;
				StateHasVal = true;
			}
		}
		public bool StateSpecified
		{
			get { return StateHasVal; }
		}
		internal bool StateHasVal;
		public int _Flag;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Flag
		{
			get { return _Flag; }
			set
			{
				_Flag = value;
				FlagHasVal = true;
			}
		}
		public bool FlagSpecified
		{
			get { return FlagHasVal; }
		}
		internal bool FlagHasVal;
		/// <summary>
		/// Param starts empty and is written as one tagged entry per element; with no elements the
		/// tag does not appear at all.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name=@"Param", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.int")]
		public List<int> Param = new List<int>();
	}
}
