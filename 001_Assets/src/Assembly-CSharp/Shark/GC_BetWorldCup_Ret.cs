/*
 * Message with the same three int fields as the bet request, MatchId, Point and Type. Each is
 * paired with a flag that only its setter raises.
 */
using System;
using ProtoBuf;

namespace Shark
{
	[Message(958)]
	[ProtoContract]
	public class GC_BetWorldCup_Ret
	{
		private bool MatchIdHasVal = false;
		
		public int _MatchId;
		
		[ProtoMember(1, IsRequired = true)]
		public int MatchId
		{
			get { return this._MatchId; }
			set
			{
				this._MatchId = value;
				this.MatchIdHasVal = true;
			}
		}
		
		public bool MatchIdSpecified
		{
			get { int a = this.MatchId; return (this.MatchIdHasVal); }
		}
		
		private bool PointHasVal = false;
		
		public int _Point;
		
		[ProtoMember(2, IsRequired = true)]
		public int Point
		{
			get { return this._Point; }
			set
			{
				this._Point = value;
				// Raised after the store, so Point = 0 still marks the field assigned; the flag
				// starts false on each new instance.
				this.PointHasVal = true;
			}
		}
		
		public bool PointSpecified
		{
			get { int a = this.Point; return (this.PointHasVal); }
		}
		
		private bool TypeHasVal = false;
		
		public int _Type;
		
		[ProtoMember(3, IsRequired = true)]
		public int Type
		{
			get { return this._Type; }
			set
			{
				this._Type = value;
				this.TypeHasVal = true;
			}
		}
		
		public bool TypeSpecified
		{
			get { int a = this.Type; return (this.TypeHasVal); }
		}
		
	}
	
}
