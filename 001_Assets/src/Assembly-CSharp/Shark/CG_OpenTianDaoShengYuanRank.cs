/*
 * Request message with one bool OpenType. OpenTypeSpecified reports whether the setter ran, so an
 * explicit false differs from never assigned.
 */
using ProtoBuf;

namespace Shark
{
	[Message(969)]
	[ProtoContract]
	public class CG_OpenTianDaoShengYuanRank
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
		
	}
	
}
