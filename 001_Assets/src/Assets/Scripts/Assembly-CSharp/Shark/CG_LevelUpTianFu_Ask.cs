/*
 * Protobuf contract under message id 857 carrying two required ints, Id at field 1 and
 * LastTianFuAddPointPos at field 2. Each setter flags its value as assigned. On a fresh instance
 * both Specified properties read false until the setters run, whether from caller code or from
 * protobuf-net filling the properties while decoding.
 */
namespace Shark
{
	using ProtoBuf;

	[global::MessageAttribute((ushort)857)]
	[ProtoContract]
	public class CG_LevelUpTianFu_Ask
	{
		[ProtoMember(1, IsRequired = true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				this._Id = value;
				this.IdHasVal = true;
			}
		}

		public bool IdSpecified
		{
			get
			{
				int id = this.Id;
				return this.IdHasVal;
			}
		}

		[ProtoMember(2, IsRequired = true)]
		public int LastTianFuAddPointPos
		{
			get
			{
				return this._LastTianFuAddPointPos;
			}
			set
			{
				this._LastTianFuAddPointPos = value;
				this.LastTianFuAddPointPosHasVal = true;
			}
		}

		public bool LastTianFuAddPointPosSpecified
		{
			get
			{
				int lastTianFuAddPointPos = this.LastTianFuAddPointPos;
				return this.LastTianFuAddPointPosHasVal;
			}
		}

		public int _Id;

		private bool IdHasVal;

		public int _LastTianFuAddPointPos;

		private bool LastTianFuAddPointPosHasVal;
	}
}
