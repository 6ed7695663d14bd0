/*
 * Protobuf contract holding one repeated int list, SkillList, created empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(356)]
	[ProtoContract]
	public class GC_GetNewPetMoutSkill
	{
		[ProtoMember(1, TypeName = "Shark.int")]
		public List<int> SkillList = new List<int>();
		
	}
}
