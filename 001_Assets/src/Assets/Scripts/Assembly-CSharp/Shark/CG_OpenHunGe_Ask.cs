/*
 * Protobuf contract under message id 866 with one required int, Type. TypeSpecified becomes true
 * on the first assignment through the setter, even when the value is 0.
 */
namespace Shark
{
	using System;
	using ProtoBuf;

	[global::MessageAttribute((ushort)866)]
	[ProtoContract]
	public class CG_OpenHunGe_Ask
	{
		[ProtoMember(1, IsRequired = true)]
		public int Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				this._Type = value;
				this.TypeHasVal = true;
			}
		}

		public bool TypeSpecified
		{
			get
			{
				int type = this.Type;
				return this.TypeHasVal;
			}
		}

		public int _Type;

		private bool TypeHasVal;
	}
}
