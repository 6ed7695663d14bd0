/*
 * Protobuf contract under message id 869 with a required long Charguid, a required int Score and
 * an optional nested SMDFullUserData. It uses the same first two field numbers as
 * GL_ApplySoloMatch for the same names, but field 3 here is Fulldata, which that message carries
 * at field 5.
 */
namespace Shark
{
	using ProtoBuf;

	[global::MessageAttribute((ushort)869)]
	[ProtoContract]
	public class GL_UpdateSoloPlayer
	{
		[ProtoMember(1, IsRequired = true)]
		public long Charguid
		{
			get
			{
				return this._Charguid;
			}
			set
			{
				this._Charguid = value;
				this.CharguidHasVal = true;
			}
		}

		public bool CharguidSpecified
		{
			get
			{
				long charguid = this.Charguid;
				return this.CharguidHasVal;
			}
		}

		[ProtoMember(2, IsRequired = true)]
		public int Score
		{
			get
			{
				return this._Score;
			}
			set
			{
				this._Score = value;
				this.ScoreHasVal = true;
			}
		}

		public bool ScoreSpecified
		{
			get
			{
				int score = this.Score;
				return this.ScoreHasVal;
			}
		}

		[ProtoMember(3, IsRequired = false)]
		public SMDFullUserData Fulldata
		{
			get
			{
				return this._Fulldata;
			}
			set
			{
				this._Fulldata = value;
				this.FulldataHasVal = true;
			}
		}

		/// <summary>
		/// This check needs a non-null object as well as the flag.
		/// </summary>
		public bool FulldataSpecified
		{
			get
			{
				return this.Fulldata != null && this.FulldataHasVal;
			}
		}

		public long _Charguid;

		private bool CharguidHasVal;

		public int _Score;

		private bool ScoreHasVal;

		public SMDFullUserData _Fulldata;

		private bool FulldataHasVal;
	}
}
