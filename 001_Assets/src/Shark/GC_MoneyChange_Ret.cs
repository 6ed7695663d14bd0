/*
 * Protobuf contract with one required bool, Succ. SuccSpecified is true after the setter runs,
 * whether the value was true or false.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(362)]
	[ProtoContract]
	public class GC_MoneyChange_Ret
	{
		public bool _Succ;

		private bool SuccHasVal;
		
		[ProtoMember(1, IsRequired = true)]
		public bool Succ
		{
			get
			{
				return this._Succ;
			}
			set
			{
				this._Succ = value;
				this.SuccHasVal = true;
			}
		}

		public bool SuccSpecified
		{
			get
			{
				bool succ = this.Succ;
				return this.SuccHasVal;
			}
		}
		
	}
}
