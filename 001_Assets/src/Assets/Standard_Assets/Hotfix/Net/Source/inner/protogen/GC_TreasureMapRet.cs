/*
 * Carries a required Type with an optional ItemId and BindMoney as protobuf fields 1 to 3 under
 * message number 496.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)496)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_TreasureMapRet
	{
		private bool TypeHasVal;
		public int _Type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Type
		{
			get { return this._Type; }
			set {TypeHasVal = true;  this._Type = value; }
		}
		public bool TypeSpecified
		{
			get { bool ret = ((int)this.Type!=default(int)); return TypeHasVal;  }
		}
		private bool ItemIdHasVal;
		public int _ItemId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "ItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ItemId
		{
			get { return this._ItemId; }
			set {ItemIdHasVal = true;  this._ItemId = value; }
		}
		public bool ItemIdSpecified
		{
			get { bool ret = ((int)this.ItemId!=default(int)); return ItemIdHasVal;  }
		}
		private bool BindMoneyHasVal;
		public long _BindMoney;
		/// <summary>
		/// BindMoney is a long varint, so 1000 takes two bytes, while a negative amount takes ten
		/// bytes under TwosComplement.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "BindMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long BindMoney
		{
			get { return this._BindMoney; }
			set {BindMoneyHasVal = true;  this._BindMoney = value; }
		}
		public bool BindMoneySpecified
		{
			// Reads only the setter flag, so a BindMoney of 0 that was set still counts as
			// specified.
			get { bool ret = ((long)this.BindMoney!=default(long)); return BindMoneyHasVal;  }
		}
	}
}
