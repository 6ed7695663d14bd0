/*
 * Protobuf contract under message id 867 with a required int Type and an optional 64-bit nExp.
 * Both setters flag assignment, so a reply that carries only Type leaves nExpSpecified false and
 * nExp at 0.
 */
namespace Shark
{
	using System;
	using ProtoBuf;

	[global::MessageAttribute((ushort)867)]
	[ProtoContract]
	public class GC_OpenHunGe_Ret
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

		[ProtoMember(2, IsRequired = false)]
		public long nExp
		{
			get
			{
				return this._nExp;
			}
			set
			{
				this._nExp = value;
				this.nExpHasVal = true;
			}
		}

		public bool nExpSpecified
		{
			get
			{
				long nExp = this.nExp;
				return this.nExpHasVal;
			}
		}

		public int _Type;

		private bool TypeHasVal;

		public long _nExp;

		private bool nExpHasVal;
	}
}
