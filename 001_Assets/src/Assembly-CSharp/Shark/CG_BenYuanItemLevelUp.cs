/*
 * Request message with a long Guid, a list of long values and a bool IsDouble. The two scalars
 * track assignment through flags raised by their setters, while the list has no flag.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
	[Message(975)]
	[ProtoContract]
	public class CG_BenYuanItemLevelUp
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
		
		
		[ProtoMember(2, TypeName = "Shark.long")]
		public List<long> List = new List<long>();
		
		private bool IsDoubleHasVal = false;
		
		public bool _IsDouble;
		
		[ProtoMember(3, IsRequired = true)]
		public bool IsDouble
		{
			get { return this._IsDouble; }
			set
			{
				this._IsDouble = value;
				this.IsDoubleHasVal = true;
			}
		}
		
		public bool IsDoubleSpecified
		{
			get { bool a = this.IsDouble; return (this.IsDoubleHasVal); }
		}
		
	}
	
}
