/*
 * A protobuf-net contract tagged with message number 816, carrying three required ints: ItemId in
 * tag 1, Param in tag 2 and ItemNum in tag 3. Each setter stores the value and raises a private
 * flag, and the matching Specified property reports that flag.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)816)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_BagTreasure_Ask
	{
		private bool ItemIdHasVal;
		public int _ItemId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int ItemId
		{
			get {return _ItemId;}
			set {_ItemId = value;
			ItemIdHasVal = true;}
		}
		/// <summary>
		/// False on a new instance and true once the ItemId setter runs; assigning the public
		/// _ItemId field directly leaves it false.
		/// </summary>
		public bool ItemIdSpecified { get {_ = ItemId; return ItemIdHasVal;} }

		private bool ParamHasVal;
		public int _Param;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int Param
		{
			get {return _Param;}
			set {_Param = value;
			ParamHasVal = true;}
		}
		public bool ParamSpecified { get {_ = Param; return ParamHasVal;} }

		private bool ItemNumHasVal;
		public int _ItemNum;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int ItemNum
		{
			get {return _ItemNum;}
			set {_ItemNum = value;
			ItemNumHasVal = true;}
		}
		public bool ItemNumSpecified { get {_ = ItemNum; return ItemNumHasVal;} }

	}

}
