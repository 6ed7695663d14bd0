/*
 * Protobuf contract with a required int, Id, and a required long, ExpireTime, each paired with a
 * presence flag set by its setter.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(349)]
	[ProtoContract]
	public class GC_PetGetMount
	{
		public int _Id;

		private bool IdHasVal;

		public long _ExpireTime;

		private bool ExpireTimeHasVal;
		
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

		/// <summary>
		/// Held as a long; this class defines neither its unit nor its epoch.
		/// </summary>
		[ProtoMember(2, IsRequired = true)]
		public long ExpireTime
		{
			get
			{
				return this._ExpireTime;
			}
			set
			{
				this._ExpireTime = value;
				this.ExpireTimeHasVal = true;
			}
		}

		public bool ExpireTimeSpecified
		{
			get
			{
				long expireTime = this.ExpireTime;
				return this.ExpireTimeHasVal;
			}
		}
		
	}
}
