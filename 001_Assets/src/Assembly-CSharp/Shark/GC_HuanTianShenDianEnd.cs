/*
 * Message carrying a required win flag, an int Time, two int lists and a long Exp. The scalars
 * track assignment with flags raised by their setters, while the lists only start empty.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
	[Message(968)]
	[ProtoContract]
	public class GC_HuanTianShenDianEnd
	{
		private bool IsWinHasVal = false;
		
		public bool _IsWin;
		
		[ProtoMember(1, IsRequired = true)]
		public bool IsWin
		{
			get { return this._IsWin; }
			set
			{
				this._IsWin = value;
				this.IsWinHasVal = true;
			}
		}
		
		public bool IsWinSpecified
		{
			// An explicit false still counts as specified, since only the flag is returned.
			get { bool a = this.IsWin; return (this.IsWinHasVal); }
		}
		
		private bool TimeHasVal = false;
		
		public int _Time;
		
		[ProtoMember(2, IsRequired = true)]
		public int Time
		{
			get { return this._Time; }
			set
			{
				this._Time = value;
				this.TimeHasVal = true;
			}
		}
		
		public bool TimeSpecified
		{
			get { int a = this.Time; return (this.TimeHasVal); }
		}
		
		
		/// <summary>
		/// Nothing here keeps this list and ItemNumList the same length; both start empty.
		/// </summary>
		[ProtoMember(3, TypeName = "Shark.int")]
		public List<int> ItemIdList = new List<int>();
		
		[ProtoMember(4, TypeName = "Shark.int")]
		public List<int> ItemNumList = new List<int>();
		
		private bool ExpHasVal = false;
		
		public long _Exp;
		
		[ProtoMember(5, IsRequired = true)]
		public long Exp
		{
			get { return this._Exp; }
			set
			{
				this._Exp = value;
				this.ExpHasVal = true;
			}
		}
		
		public bool ExpSpecified
		{
			get { long a = this.Exp; return (this.ExpHasVal); }
		}
		
	}
	
}
