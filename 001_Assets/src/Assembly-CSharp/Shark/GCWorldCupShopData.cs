/*
 * Message of six required int fields, each kept in a public backing field paired with a private
 * flag. The property setter stores the value and then raises the flag, and the Specified property
 * returns it.
 */
using System;
using ProtoBuf;

namespace Shark
{
	[Message(954)]
	[ProtoContract]
	public class GCWorldCupShopData
	{
		/// <summary>
		/// Starts false, so a freshly built instance reports every field unspecified until its
		/// property is assigned.
		/// </summary>
		private bool IdHasVal = false;
		
		public int _Id;
		
		[ProtoMember(1, IsRequired = true)]
		public int Id
		{
			get { return this._Id; }
			set
			{
				this._Id = value;
				this.IdHasVal = true;
			}
		}
		
		public bool IdSpecified
		{
			get { int a = this.Id; return (this.IdHasVal); }
		}
		
		private bool TypeHasVal = false;
		
		public int _Type;
		
		[ProtoMember(2, IsRequired = true)]
		public int Type
		{
			get { return this._Type; }
			set
			{
				this._Type = value;
				this.TypeHasVal = true;
			}
		}
		
		public bool TypeSpecified
		{
			get { int a = this.Type; return (this.TypeHasVal); }
		}
		
		private bool ItemIdHasVal = false;
		
		public int _ItemId;
		
		[ProtoMember(3, IsRequired = true)]
		public int ItemId
		{
			get { return this._ItemId; }
			set
			{
				this._ItemId = value;
				this.ItemIdHasVal = true;
			}
		}
		
		public bool ItemIdSpecified
		{
			get { int a = this.ItemId; return (this.ItemIdHasVal); }
		}
		
		private bool MoneyCostHasVal = false;
		
		/// <summary>
		/// Public, so code can write it without going through MoneyCost, which leaves
		/// MoneyCostSpecified false.
		/// </summary>
		public int _MoneyCost;
		
		[ProtoMember(4, IsRequired = true)]
		public int MoneyCost
		{
			get { return this._MoneyCost; }
			set
			{
				this._MoneyCost = value;
				this.MoneyCostHasVal = true;
			}
		}
		
		public bool MoneyCostSpecified
		{
			get { int a = this.MoneyCost; return (this.MoneyCostHasVal); }
		}
		
		private bool BuyCountHasVal = false;
		
		public int _BuyCount;
		
		[ProtoMember(5, IsRequired = true)]
		public int BuyCount
		{
			get { return this._BuyCount; }
			set
			{
				this._BuyCount = value;
				this.BuyCountHasVal = true;
			}
		}
		
		public bool BuyCountSpecified
		{
			get { int a = this.BuyCount; return (this.BuyCountHasVal); }
		}
		
		private bool LimitHasVal = false;
		
		public int _Limit;
		
		/// <summary>
		/// Any int is accepted here, including negatives, and nothing in this type compares
		/// BuyCount with Limit.
		/// </summary>
		[ProtoMember(6, IsRequired = true)]
		public int Limit
		{
			get { return this._Limit; }
			set
			{
				this._Limit = value;
				this.LimitHasVal = true;
			}
		}
		
		public bool LimitSpecified
		{
			get { int a = this.Limit; return (this.LimitHasVal); }
		}
		
	}
	
}
