/*
 * Protobuf contract carrying one required int, Id, whose presence flag only the Id setter sets.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(357)]
	[ProtoContract]
	public class CG_UnlockPetMount
	{
		public int _Id;

		private bool IdHasVal;
		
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
		
	}
}
