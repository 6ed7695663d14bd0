/*
 * Message carrying an int ObjId and a long HpMax. Each has a private flag that its property setter
 * raises and its Specified property returns.
 */
using ProtoBuf;

namespace Shark
{
	[Message(962)]
	[ProtoContract]
	public class GC_UpdateObjHpMax
	{
		private bool ObjIdHasVal = false;
		
		public int _ObjId;
		
		[ProtoMember(1, IsRequired = true)]
		public int ObjId
		{
			get { return this._ObjId; }
			set
			{
				this._ObjId = value;
				this.ObjIdHasVal = true;
			}
		}
		
		public bool ObjIdSpecified
		{
			get { int a = this.ObjId; return (this.ObjIdHasVal); }
		}
		
		private bool HpMaxHasVal = false;
		
		/// <summary>
		/// Held as long, unlike the int ObjId, so values past the int range fit.
		/// </summary>
		public long _HpMax;
		
		[ProtoMember(2, IsRequired = true)]
		public long HpMax
		{
			get { return this._HpMax; }
			set
			{
				this._HpMax = value;
				this.HpMaxHasVal = true;
			}
		}
		
		public bool HpMaxSpecified
		{
			get { long a = this.HpMax; return (this.HpMaxHasVal); }
		}
		
	}
	
}
