/*
 * Protobuf contract wrapping one required SMDFriendSendItemRecord. RecordSpecified is true only
 * when Record is non-null and was assigned through the setter.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(369)]
	[ProtoContract]
	public class GC_SyncFriendSendItemRecord
	{
		public SMDFriendSendItemRecord _Record;

		private bool RecordHasVal;
		
		[ProtoMember(1, IsRequired = true)]
		public SMDFriendSendItemRecord Record
		{
			get
			{
				return this._Record;
			}
			set
			{
				this._Record = value;
				this.RecordHasVal = true;
			}
		}

		public bool RecordSpecified
		{
			get
			{
				return this.Record != null && this.RecordHasVal;
			}
		}
		
	}
}
