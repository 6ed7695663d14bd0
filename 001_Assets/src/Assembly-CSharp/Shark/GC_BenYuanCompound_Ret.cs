/*
 * Message returning one SMDBenYuanItemUnit. ItemSpecified needs both an assignment and a non-null
 * value, so setting Item to null reports false.
 */
using ProtoBuf;

namespace Shark
{
	[Message(980)]
	[ProtoContract]
	public class GC_BenYuanCompound_Ret
	{
		private bool ItemHasVal = false;
		
		public SMDBenYuanItemUnit _Item;
		
		[ProtoMember(1, IsRequired = true)]
		public SMDBenYuanItemUnit Item
		{
			get { return this._Item; }
			set
			{
				this._Item = value;
				this.ItemHasVal = true;
			}
		}
		
		public bool ItemSpecified
		{
			get { return (this.Item != null) && (this.ItemHasVal); }
		}
		
	}
	
}
