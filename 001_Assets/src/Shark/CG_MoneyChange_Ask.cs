/*
 * Protobuf contract holding two money type codes and an amount, each a required int with its own
 * presence flag. The setters mark presence; writing the public underscore fields skips that step.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(361)]
	[ProtoContract]
	public class CG_MoneyChange_Ask
	{
		public int _StartMoneyType;

		private bool StartMoneyTypeHasVal;

		public int _EndMoneyType;

		private bool EndMoneyTypeHasVal;

		public int _MoneyNum;

		private bool MoneyNumHasVal;
		
		[ProtoMember(1, IsRequired = true)]
		public int StartMoneyType
		{
			get
			{
				return this._StartMoneyType;
			}
			set
			{
				this._StartMoneyType = value;
				this.StartMoneyTypeHasVal = true;
			}
		}

		public bool StartMoneyTypeSpecified
		{
			get
			{
				int startMoneyType = this.StartMoneyType;
				return this.StartMoneyTypeHasVal;
			}
		}

		[ProtoMember(2, IsRequired = true)]
		public int EndMoneyType
		{
			get
			{
				return this._EndMoneyType;
			}
			set
			{
				this._EndMoneyType = value;
				this.EndMoneyTypeHasVal = true;
			}
		}

		public bool EndMoneyTypeSpecified
		{
			get
			{
				int endMoneyType = this.EndMoneyType;
				return this.EndMoneyTypeHasVal;
			}
		}

		/// <summary>
		/// MoneyNum is a plain int, and nothing here checks its sign or range, so a negative or
		/// zero amount is kept as given.
		/// </summary>
		[ProtoMember(3, IsRequired = true)]
		public int MoneyNum
		{
			get
			{
				return this._MoneyNum;
			}
			set
			{
				this._MoneyNum = value;
				this.MoneyNumHasVal = true;
			}
		}

		/// <summary>
		/// Reports false on a fresh instance and true after any assignment to MoneyNum.
		/// </summary>
		public bool MoneyNumSpecified
		{
			get
			{
				int moneyNum = this.MoneyNum;
				return this.MoneyNumHasVal;
			}
		}
		
	}
}
