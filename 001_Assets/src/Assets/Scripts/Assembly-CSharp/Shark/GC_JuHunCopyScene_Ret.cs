/*
 * Protobuf contract under message id 855 with a required int RetType and an optional bool
 * IsSuccess. Because a bool defaults to false, IsSuccessSpecified is what tells an explicit false
 * from a value never set: it is true only after the setter runs.
 */
namespace Shark
{
	using ProtoBuf;

	[global::MessageAttribute((ushort)855)]
	[ProtoContract]
	public class GC_JuHunCopyScene_Ret
	{
		[ProtoMember(1, IsRequired = true)]
		public int RetType
		{
			get
			{
				return this._RetType;
			}
			set
			{
				this._RetType = value;
				this.RetTypeHasVal = true;
			}
		}

		public bool RetTypeSpecified
		{
			get
			{
				int retType = this.RetType;
				return this.RetTypeHasVal;
			}
		}

		[ProtoMember(2, IsRequired = false)]
		public bool IsSuccess
		{
			get
			{
				return this._IsSuccess;
			}
			set
			{
				this._IsSuccess = value;
				this.IsSuccessHasVal = true;
			}
		}

		public bool IsSuccessSpecified
		{
			get
			{
				bool isSuccess = this.IsSuccess;
				return this.IsSuccessHasVal;
			}
		}

		public int _RetType;

		private bool RetTypeHasVal;

		public bool _IsSuccess;

		private bool IsSuccessHasVal;
	}
}
