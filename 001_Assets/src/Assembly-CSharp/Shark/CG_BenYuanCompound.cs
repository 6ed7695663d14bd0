/*
 * Request message holding an int TargetId and a long Guid. Each property setter raises a private
 * flag, and the matching Specified property returns that flag.
 */
using System;
using ProtoBuf;

namespace Shark
{
	[Message(979)]
	[ProtoContract]
	public class CG_BenYuanCompound
	{
		private bool TargetIdHasVal = false;
		
		public int _TargetId;
		
		[ProtoMember(1, IsRequired = true)]
		public int TargetId
		{
			get { return this._TargetId; }
			set
			{
				this._TargetId = value;
				this.TargetIdHasVal = true;
			}
		}
		
		public bool TargetIdSpecified
		{
			// Assigning 0 still sets the flag, so an explicit zero reads as specified while a
			// fresh instance reads false.
			get { int a = this.TargetId; return (this.TargetIdHasVal); }
		}
		
		private bool GuidHasVal = false;
		
		public long _Guid;
		
		[ProtoMember(2, IsRequired = true)]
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
