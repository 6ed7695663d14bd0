/*
 * Defines two protobuf-net message contracts. The first carries two repeated fields, a list of
 * longs and a list of ints. The second carries one required long and one required int, using the
 * same pattern as the other messages: each setter raises a HasVal flag that its Specified property
 * reports.
 */
using System.Collections.Generic;
namespace Shark
{
	using global::System;
	using global::System.Collections.Generic;
	using ProtoBuf;
	using global::ProtoBuf.Meta;

[MessageAttribute((ushort)41)]
[ProtoContract]
public class CG_DecomposeItem_Ask
	{
		
		/// <summary>
		/// The list is created empty, so code can Add to it at once. An empty list contributes no
		/// entries to the written message.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, TypeName = @"Shark.long")]
		public List<long> ItemGuid = new List<long>();
		/// <summary>
		/// This is a separate repeated field at tag 2. Nothing in this class ties its length or
		/// order to ItemGuid, so callers that treat the two lists as pairs must keep them aligned
		/// themselves.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, TypeName = @"Shark.int")]
		public List<int> ItemCount = new List<int>();
	}
[MessageAttribute((ushort)42)]
[ProtoContract]
public class CG_SplitItem_Ask
	{
		
		private bool ItemGuidHasVal = false;
		public long _ItemGuid = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long ItemGuid
		{
			get { return _ItemGuid; }
			set { _ItemGuid = value; ItemGuidHasVal=true;}
		}
		public bool ItemGuidSpecified
		{
			get { long a = this.ItemGuid; return ItemGuidHasVal; }
		}

		/// <summary>
		/// Assigning 0 through the property still marks ItemCount as specified, so the zero is
		/// written.
		/// </summary>
		private bool ItemCountHasVal = false;
		public int _ItemCount = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int ItemCount
		{
			get { return _ItemCount; }
			set { _ItemCount = value; ItemCountHasVal=true;}
		}
		public bool ItemCountSpecified
		{
			get { int a = this.ItemCount; return ItemCountHasVal; }
		}
	}

}
