/*
 * Protobuf contract under message id 862 with one required int, UnusePoint. Its setter flags
 * assignment, and UnusePointSpecified then reports true even when the value is 0.
 */
namespace Shark
{
	using ProtoBuf;

	[global::MessageAttribute((ushort)862)]
	[ProtoContract]
	public class GC_ResetTianFu_Ret
	{
		[ProtoMember(1, IsRequired = true)]
		public int UnusePoint
		{
			get
			{
				return this._UnusePoint;
			}
			set
			{
				this._UnusePoint = value;
				this.UnusePointHasVal = true;
			}
		}

		public bool UnusePointSpecified
		{
			get
			{
				int unusePoint = this.UnusePoint;
				return this.UnusePointHasVal;
			}
		}

		public int _UnusePoint;

		private bool UnusePointHasVal;
	}
}
