/*
 * Protobuf contract under message id 872 with two required members, a string Session and an int
 * Result. SessionSpecified needs both a non-null string and the flag raised by the setter.
 * ResultSpecified reports the flag alone, so an assigned 0 counts as specified.
 */
namespace Shark
{
	using ProtoBuf;

	[global::MessageAttribute((ushort)872)]
	[ProtoContract]
	public class LG_ApplySoloMatch_Ret
	{
		[ProtoMember(1, IsRequired = true)]
		public string Session
		{
			get
			{
				return this._Session;
			}
			set
			{
				this._Session = value;
				this.SessionHasVal = true;
			}
		}

		public bool SessionSpecified
		{
			get
			{
				return this.Session != null && this.SessionHasVal;
			}
		}

		[ProtoMember(2, IsRequired = true)]
		public int Result
		{
			get
			{
				return this._Result;
			}
			set
			{
				this._Result = value;
				this.ResultHasVal = true;
			}
		}

		public bool ResultSpecified
		{
			get
			{
				int result = this.Result;
				return this.ResultHasVal;
			}
		}

		public string _Session;

		private bool SessionHasVal;

		public int _Result;

		private bool ResultHasVal;
	}
}
