/*
 * Protobuf-net message for one unit, with optional Id, Level and ShenZhiJingSkill as int32 varints
 * and an optional bool IsUnlock at tag 3. Every setter raises its internal HasVal flag, exposed
 * through the matching Specified property, and only flagged fields are written.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public class SMDShenZhiJingUnit
	{
		public int _Id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Id
		{
			get { return _Id; }
			set
			{
				_Id = value;
				IdHasVal = true;
			}
		}
		public bool IdSpecified
		{
			get { return IdHasVal; }
		}
		internal bool IdHasVal;
		public int _Level;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Level
		{
			get { return _Level; }
			set
			{
				_Level = value;
				LevelHasVal = true;
			}
		}
		public bool LevelSpecified
		{
			get { return LevelHasVal; }
		}
		internal bool LevelHasVal;
		public bool _IsUnlock;
		/// <summary>
		/// IsUnlock is written as a varint of 0 or 1. Assigning false still marks it specified, so
		/// it goes out as the key byte 0x18 followed by 0x00.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"IsUnlock", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool IsUnlock
		{
			get { return _IsUnlock; }
			set
			{
				_IsUnlock = value;
				IsUnlockHasVal = true;
			}
		}
		public bool IsUnlockSpecified
		{
			get { return IsUnlockHasVal; }
		}
		internal bool IsUnlockHasVal;
		public int _ShenZhiJingSkill;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ShenZhiJingSkill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ShenZhiJingSkill
		{
			get { return _ShenZhiJingSkill; }
			set
			{
				_ShenZhiJingSkill = value;
				ShenZhiJingSkillHasVal = true;
			}
		}
		public bool ShenZhiJingSkillSpecified
		{
			get { return ShenZhiJingSkillHasVal; }
		}
		internal bool ShenZhiJingSkillHasVal;
	}
}
