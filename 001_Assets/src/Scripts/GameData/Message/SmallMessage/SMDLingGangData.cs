/*
 * Holds a protobuf-net message of seven optional scalars under tags 1 to 7 plus a repeated list of
 * SMDLingGangSkillData under tag 8. Each scalar keeps its value in a public backing field and
 * raises an internal flag in its setter, and the matching read-only Specified property reports
 * that flag. The skill list is created empty and has no flag. LingGangExp and LingGangValue are
 * longs; the other five scalars are ints.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public class SMDLingGangData
	{
		public int _LingGangLevel;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"LingGangLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int LingGangLevel
		{
			get { return _LingGangLevel; }
			set
			{
				_LingGangLevel = value;
				LingGangLevelHasVal = true;
			}
		}
		public bool LingGangLevelSpecified
		{
			get { return LingGangLevelHasVal; }
		}
		internal bool LingGangLevelHasVal;
		/// <summary>
		/// LingGangExp is a long while LingGangStepExp at tag 4 is an int, so copying the first
		/// into the second needs a range check or an explicit cast.
		/// </summary>
		public long _LingGangExp;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"LingGangExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long LingGangExp
		{
			get { return _LingGangExp; }
			set
			{
				_LingGangExp = value;
				LingGangExpHasVal = true;
			}
		}
		public bool LingGangExpSpecified
		{
			get { return LingGangExpHasVal; }
		}
		internal bool LingGangExpHasVal;
		public int _LingGangStepLevel;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"LingGangStepLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int LingGangStepLevel
		{
			get { return _LingGangStepLevel; }
			set
			{
				_LingGangStepLevel = value;
				LingGangStepLevelHasVal = true;
			}
		}
		public bool LingGangStepLevelSpecified
		{
			get { return LingGangStepLevelHasVal; }
		}
		internal bool LingGangStepLevelHasVal;
		public int _LingGangStepExp;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"LingGangStepExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int LingGangStepExp
		{
			get { return _LingGangStepExp; }
			set
			{
				_LingGangStepExp = value;
				LingGangStepExpHasVal = true;
			}
		}
		public bool LingGangStepExpSpecified
		{
			get { return LingGangStepExpHasVal; }
		}
		internal bool LingGangStepExpHasVal;
		public long _LingGangValue;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"LingGangValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long LingGangValue
		{
			get { return _LingGangValue; }
			set
			{
				_LingGangValue = value;
				LingGangValueHasVal = true;
			}
		}
		public bool LingGangValueSpecified
		{
			get { return LingGangValueHasVal; }
		}
		internal bool LingGangValueHasVal;
		/// <summary>
		/// UnUsePoint is a signed int encoded as a plain varint, so a negative value such as -1
		/// costs ten bytes instead of one.
		/// </summary>
		public int _UnUsePoint;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"UnUsePoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int UnUsePoint
		{
			get { return _UnUsePoint; }
			set
			{
				_UnUsePoint = value;
				UnUsePointHasVal = true;
			}
		}
		public bool UnUsePointSpecified
		{
			get { return UnUsePointHasVal; }
		}
		internal bool UnUsePointHasVal;
		/// <summary>
		/// When tag 7 is absent, LastLevelUpId stays 0 and LastLevelUpIdSpecified stays false, so
		/// the value 0 alone cannot tell a zero that was sent from a missing field.
		/// </summary>
		public int _LastLevelUpId;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"LastLevelUpId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int LastLevelUpId
		{
			get { return _LastLevelUpId; }
			set
			{
				_LastLevelUpId = value;
				LastLevelUpIdHasVal = true;
			}
		}
		public bool LastLevelUpIdSpecified
		{
			get { return LastLevelUpIdHasVal; }
		}
		internal bool LastLevelUpIdHasVal;
		/// <summary>
		/// Decoding appends SkillList elements in arrival order, and an element repeated with the
		/// same Id stays a separate entry.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, Name=@"SkillList", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDLingGangSkillData")]
		public List<SMDLingGangSkillData> SkillList = new List<SMDLingGangSkillData>();
	}
}
