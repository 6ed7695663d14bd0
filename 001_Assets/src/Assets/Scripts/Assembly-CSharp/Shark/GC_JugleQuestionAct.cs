/*
 * Protobuf contract under message id 860 with one required bool, bIsCanOpen. bIsCanOpenSpecified
 * separates an assigned false from the default false.
 */
namespace Shark
{
	using ProtoBuf;

	[global::MessageAttribute((ushort)860)]
	[ProtoContract]
	public class GC_JugleQuestionAct
	{
		[ProtoMember(1, IsRequired = true)]
		public bool bIsCanOpen
		{
			get
			{
				return this._bIsCanOpen;
			}
			set
			{
				this._bIsCanOpen = value;
				this.bIsCanOpenHasVal = true;
			}
		}

		public bool bIsCanOpenSpecified
		{
			get
			{
				bool isCanOpen = this.bIsCanOpen;
				return this.bIsCanOpenHasVal;
			}
		}

		private bool bIsCanOpenHasVal;

		public bool _bIsCanOpen;
	}
}
