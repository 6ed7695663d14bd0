/*
 * A protobuf-net message of four optional members. Each member has a property whose setter raises
 * an internal HasVal flag, and a Specified property that reports that flag, so protobuf-net writes
 * only the members the caller assigned through their properties.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	// Changes the team's target, its level limits and auto matching; only what changed is set (TeamManager.RequestChangeTeamTarget).
	// No file of the tree gives its message id: it takes the next id above CG_RequestBecomeLeader_Ret's (2241).
	[global::Message(2242)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_ChangeTeamTarget_Ask
	{
		public CG_ChangeTeamTarget_Ask()
		{
		}

		/// <summary>
		/// Assigning _TargetId directly skips the flag, so that value stays off the wire; callers
		/// go through TargetId.
		/// </summary>
		public int _TargetId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"TargetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TargetId
		{
			get { return _TargetId; }
			set
			{
				_TargetId = value;
				TargetIdHasVal = true;
			}
		}
		public bool TargetIdSpecified
		{
			get { return TargetIdHasVal; }
		}
		/// <summary>
		/// The flag is internal, so code in the same assembly can clear it to drop TargetId from
		/// the next send without touching the value.
		/// </summary>
		internal bool TargetIdHasVal;
		public int _MinLimit;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"MinLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MinLimit
		{
			get { return _MinLimit; }
			set
			{
				_MinLimit = value;
				MinLimitHasVal = true;
			}
		}
		public bool MinLimitSpecified
		{
			get { return MinLimitHasVal; }
		}
		internal bool MinLimitHasVal;
		public int _MaxLimit;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"MaxLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MaxLimit
		{
			get { return _MaxLimit; }
			set
			{
				_MaxLimit = value;
				MaxLimitHasVal = true;
			}
		}
		public bool MaxLimitSpecified
		{
			get { return MaxLimitHasVal; }
		}
		internal bool MaxLimitHasVal;
		/// <summary>
		/// False is also the default, so only AutoMatchSpecified tells a sent false from an
		/// AutoMatch left unchanged.
		/// </summary>
		public bool _AutoMatch;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"AutoMatch", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool AutoMatch
		{
			get { return _AutoMatch; }
			set
			{
				_AutoMatch = value;
				AutoMatchHasVal = true;
			}
		}
		public bool AutoMatchSpecified
		{
			get { return AutoMatchHasVal; }
		}
		internal bool AutoMatchHasVal;
	}
}
