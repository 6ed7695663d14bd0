/*
 * Sell request with a uint Type plus lists of item guids and item counts, both of which start
 * empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	// 出售物品: Type 1 手动出售
	[global::MessageAttribute((ushort)2247)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_ShopSell_Ask
	{
		private bool TypeHasVal;
		public uint _Type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public uint Type
		{
			get {return _Type;}
			set {_Type = value;
			TypeHasVal = true;}
		}
		public bool TypeSpecified { get {_ = Type; return TypeHasVal;} }

		/// <summary>
		/// Unlike Type, the two lists carry no Specified flag.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, TypeName = "Shark.long")]
		public List<long> ItemGuids = new List<long>();

		[global::ProtoBuf.ProtoMember(3, TypeName = "Shark.int")]
		public List<int> ItemNums = new List<int>();
	}
}
