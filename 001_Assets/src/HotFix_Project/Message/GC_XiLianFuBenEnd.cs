/*
 * Message number 819 with a required bool IsWin, int Time and long lExp in tags 1 to 3, plus
 * repeated int lists ItemId in tag 4 and ItemCount in tag 5.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)819)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_XiLianFuBenEnd
	{
		private bool IsWinHasVal;
		public bool _IsWin;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public bool IsWin
		{
			get {return _IsWin;}
			set {_IsWin = value;
			IsWinHasVal = true;}
		}
		public bool IsWinSpecified { get {_ = IsWin; return IsWinHasVal;} }

		private bool TimeHasVal;
		public int _Time;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int Time
		{
			get {return _Time;}
			set {_Time = value;
			TimeHasVal = true;}
		}
		public bool TimeSpecified { get {_ = Time; return TimeHasVal;} }

		private bool lExpHasVal;
		public long _lExp;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public long lExp
		{
			get {return _lExp;}
			set {_lExp = value;
			lExpHasVal = true;}
		}
		public bool lExpSpecified { get {_ = lExp; return lExpHasVal;} }

		/// <summary>
		/// ItemId and ItemCount are separate lists that start empty; a payload lacking tag 4 or 5
		/// leaves the matching list with zero entries.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, TypeName = "Shark.int")]
		public List<int> ItemId = new List<int>();

		[global::ProtoBuf.ProtoMember(5, TypeName = "Shark.int")]
		public List<int> ItemCount = new List<int>();
	}

}
