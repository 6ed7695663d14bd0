/*
 * Request message carrying an int Id and an int Count. Each has a has-value flag that its property
 * setter raises and its Specified property exposes.
 */
using ProtoBuf;

namespace Shark
{
	[Message(959)]
	[ProtoContract]
	public class CG_BuyWorldCupShopItem
	{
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
		
		private bool CountHasVal = false;
		
		public int _Count;
		
		[ProtoMember(2, IsRequired = true)]
		public int Count
		{
			get { return this._Count; }
			set
			{
				this._Count = value;
				// Raised after the store, so even Count = 0 marks the field as assigned.
				this.CountHasVal = true;
			}
		}
		
		public bool CountSpecified
		{
			get { int a = this.Count; return (this.CountHasVal); }
		}
		
	}
	
}
