/*
 * Message 588 with one required 64-bit item guid. Setting ItemGuid raises ItemGuidHasVal, which
 * ItemGuidSpecified returns.
 */
using ProtoBuf;

namespace Shark
{
	[global::Message(588)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_RequestAddItemToWarehouse
	{
		public long _ItemGuid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ItemGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long ItemGuid
		{
			get { return _ItemGuid; }
			set 
			{
				_ItemGuid = value;
				ItemGuidHasVal = true;
			}
		}
		public bool ItemGuidSpecified
		{
			get { var value = ItemGuid; return ItemGuidHasVal; }
		}
		/// <summary>
		/// Internal, so code in the same assembly can clear it without changing the guid.
		/// </summary>
		internal bool ItemGuidHasVal;
	}
}
