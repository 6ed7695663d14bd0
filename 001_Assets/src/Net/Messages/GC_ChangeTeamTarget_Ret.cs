/*
 * Message 2254 carries a team target id, a minimum and maximum limit, an auto-match flag and a
 * list of long ids. The four scalar fields share one layout: a private flag, a public backing
 * field, and a setter that sets the flag. The matching Specified property reports that flag.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	// 队伍目标变更
	[global::MessageAttribute((ushort)2254)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_ChangeTeamTarget_Ret
	{
		private bool TargetIdHasVal;
		public int _TargetId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int TargetId
		{
			get {return _TargetId;}
			set {_TargetId = value;
			TargetIdHasVal = true;}
		}
		public bool TargetIdSpecified { get {_ = TargetId; return TargetIdHasVal;} }

		private bool MinLimitHasVal;
		public int _MinLimit;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int MinLimit
		{
			get {return _MinLimit;}
			set {_MinLimit = value;
			MinLimitHasVal = true;}
		}
		public bool MinLimitSpecified { get {_ = MinLimit; return MinLimitHasVal;} }

		private bool MaxLimitHasVal;
		public int _MaxLimit;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int MaxLimit
		{
			get {return _MaxLimit;}
			set {_MaxLimit = value;
			MaxLimitHasVal = true;}
		}
		public bool MaxLimitSpecified { get {_ = MaxLimit; return MaxLimitHasVal;} }

		private bool AutoMatchHasVal;
		public bool _AutoMatch;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public bool AutoMatch
		{
			get {return _AutoMatch;}
			set {_AutoMatch = value;
			AutoMatchHasVal = true;}
		}
		public bool AutoMatchSpecified { get {_ = AutoMatch; return AutoMatchHasVal;} }

		/// <summary>
		/// Repeated field 5 has no Specified member. It starts as an empty list, so it is not null
		/// unless replaced, and protobuf-net adds decoded entries to this list.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, TypeName = "Shark.long")]
		public List<long> ClearApplicent = new List<long>();
	}
}
