/*
 * Message number 793 mixing scalars and lists: a required int BoxId in tag 2, an optional long
 * MoneyNum in tag 3 and an optional int Type in tag 5, plus repeated lists in tags 1, 4 and 6.
 * Tags alternate between scalars and lists, so declaration order says nothing about tag order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)793)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_OpenBoxInfo
	{
		private bool BoxIdHasVal;
		public int _BoxId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int BoxId
		{
			get {return _BoxId;}
			set {_BoxId = value;
			BoxIdHasVal = true;}
		}
		public bool BoxIdSpecified { get {_ = BoxId; return BoxIdHasVal;} }

		private bool MoneyNumHasVal;
		public long _MoneyNum;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false)]
		public long MoneyNum
		{
			get {return _MoneyNum;}
			set {_MoneyNum = value;
			MoneyNumHasVal = true;}
		}
		public bool MoneyNumSpecified { get {_ = MoneyNum; return MoneyNumHasVal;} }

		private bool TypeHasVal;
		public int _Type;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false)]
		public int Type
		{
			get {return _Type;}
			set {_Type = value;
			TypeHasVal = true;}
		}
		public bool TypeSpecified { get {_ = Type; return TypeHasVal;} }

		/// <summary>
		/// The three award lists start empty and are filled independently; nothing in this class
		/// keeps their lengths equal.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, TypeName = "Shark.int")]
		public List<int> AwardItemId = new List<int>();

		[global::ProtoBuf.ProtoMember(4, TypeName = "Shark.int")]
		public List<int> AwardItemCount = new List<int>();

		[global::ProtoBuf.ProtoMember(6, TypeName = "Shark.long")]
		public List<long> AwardItemGuid = new List<long>();

	}

}
