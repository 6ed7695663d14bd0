/*
 * Request message carrying one long Guid. GuidSpecified turns true only after the Guid setter
 * runs, so writing the public _Guid field directly leaves it false.
 */
using System;
using ProtoBuf;

namespace Shark
{
	[Message(977)]
	[ProtoContract]
	public class CG_BenYuanItemStepUp
	{
		private bool GuidHasVal = false;
		
		public long _Guid;
		
		[ProtoMember(1, IsRequired = true)]
		public long Guid
		{
			get { return this._Guid; }
			set
			{
				this._Guid = value;
				this.GuidHasVal = true;
			}
		}
		
		public bool GuidSpecified
		{
			get { long a = this.Guid; return (this.GuidHasVal); }
		}
		
	}
	
}
