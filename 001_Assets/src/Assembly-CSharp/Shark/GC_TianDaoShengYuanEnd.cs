/*
 * Result message with a required win flag, a time, a long Exp, an int CSEvaluation and an int
 * Index, plus two pairs of int lists and two lists of SMDBenYuanItemUnit. Each scalar is kept in a
 * public backing field whose property setter raises a private flag that the Specified property
 * returns. The lists carry no flag and start empty.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
	[Message(966)]
	[ProtoContract]
	public class GC_TianDaoShengYuanEnd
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
		/// Fields 3 and 4, and fields 7 and 8, hold two id and count list pairs by name; nothing
		/// here keeps paired lists equal in length.
		/// </summary>
		[ProtoMember(3, TypeName = "Shark.int")]
		public List<int> ItemIdList_1 = new List<int>();
		
		[ProtoMember(4, TypeName = "Shark.int")]
		public List<int> ItemNumList_1 = new List<int>();
		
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
		
		private bool CSEvaluationHasVal = false;
		
		public int _CSEvaluation;
		
		[ProtoMember(6, IsRequired = true)]
		public int CSEvaluation
		{
			get { return this._CSEvaluation; }
			set
			{
				this._CSEvaluation = value;
				this.CSEvaluationHasVal = true;
			}
		}
		
		public bool CSEvaluationSpecified
		{
			// Returns only the flag, so CSEvaluation = 0 still counts as specified.
			get { int a = this.CSEvaluation; return (this.CSEvaluationHasVal); }
		}
		
		
		[ProtoMember(7, TypeName = "Shark.int")]
		public List<int> ItemIdList_2 = new List<int>();
		
		[ProtoMember(8, TypeName = "Shark.int")]
		public List<int> ItemNumList_2 = new List<int>();
		
		private bool IndexHasVal = false;
		
		public int _Index;
		
		[ProtoMember(9, IsRequired = true)]
		public int Index
		{
			get { return this._Index; }
			set
			{
				this._Index = value;
				this.IndexHasVal = true;
			}
		}
		
		public bool IndexSpecified
		{
			get { int a = this.Index; return (this.IndexHasVal); }
		}
		
		/// <summary>
		/// Fields 10 and 11 both hold SMDBenYuanItemUnit lists; the type keeps no flag for them, so
		/// empty and never filled look the same.
		/// </summary>
		[ProtoMember(10, TypeName = "Shark.SMDBenYuanItemUnit")]
		public List<SMDBenYuanItemUnit> BenYuanList1 = new List<SMDBenYuanItemUnit>();
		
		[ProtoMember(11, TypeName = "Shark.SMDBenYuanItemUnit")]
		public List<SMDBenYuanItemUnit> BenYuanList2 = new List<SMDBenYuanItemUnit>();
		
	}
	
}
