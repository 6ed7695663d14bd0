/*
 * Message returning a bool OpenType, matching the rank request's field, and a list of
 * SMDTianDaoShengYuanRank entries. The bool tracks assignment with a flag, while the list only
 * starts empty.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
	[Message(970)]
	[ProtoContract]
	public class GC_TianDaoShengYuanRank
	{
		private bool OpenTypeHasVal = false;
		
		public bool _OpenType;
		
		[ProtoMember(1, IsRequired = true)]
		public bool OpenType
		{
			get { return this._OpenType; }
			set
			{
				this._OpenType = value;
				this.OpenTypeHasVal = true;
			}
		}
		
		public bool OpenTypeSpecified
		{
			get { bool a = this.OpenType; return (this.OpenTypeHasVal); }
		}
		
		
		[ProtoMember(2, TypeName = "Shark.SMDTianDaoShengYuanRank")]
		public List<SMDTianDaoShengYuanRank> vRank = new List<SMDTianDaoShengYuanRank>();
		
	}
	
}
