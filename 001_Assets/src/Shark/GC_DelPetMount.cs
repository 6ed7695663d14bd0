/*
 * Protobuf contract with a required int, Id, and a repeated int list, SkillId. The list starts
 * empty and has no presence flag.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(358)]
	[ProtoContract]
	public class GC_DelPetMount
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

		[ProtoMember(2, TypeName = "Shark.int")]
		public List<int> SkillId = new List<int>();
		
	}
}
