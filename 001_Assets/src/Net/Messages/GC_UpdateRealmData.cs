/*
 * Message 2281 carries a big level, a small level, an experience total and the experience added
 * this time, plus an IsInit flag. All five are required fields.
 */
using ProtoBuf;

namespace Shark
{
	// 境界数据 (大境界, 小境界, 经验, 本次增加的经验)
	[global::MessageAttribute((ushort)2281)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_UpdateRealmData
	{
		private bool BigLevelHasVal;
		public int _BigLevel;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int BigLevel
		{
			get {return _BigLevel;}
			set {_BigLevel = value;
			BigLevelHasVal = true;}
		}
		public bool BigLevelSpecified { get {_ = BigLevel; return BigLevelHasVal;} }

		private bool SmallLevelHasVal;
		public int _SmallLevel;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int SmallLevel
		{
			get {return _SmallLevel;}
			set {_SmallLevel = value;
			SmallLevelHasVal = true;}
		}
		public bool SmallLevelSpecified { get {_ = SmallLevel; return SmallLevelHasVal;} }

		/// <summary>
		/// Exp and AddExp are int, so each is limited to 2,147,483,647.
		/// </summary>
		private bool ExpHasVal;
		public int _Exp;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int Exp
		{
			get {return _Exp;}
			set {_Exp = value;
			ExpHasVal = true;}
		}
		public bool ExpSpecified { get {_ = Exp; return ExpHasVal;} }

		/// <summary>
		/// AddExp is sent next to Exp rather than worked out here. For example, Exp 150 and AddExp
		/// 30 arrive as two separate values, and nothing here derives one from the other.
		/// </summary>
		private bool AddExpHasVal;
		public int _AddExp;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int AddExp
		{
			get {return _AddExp;}
			set {_AddExp = value;
			AddExpHasVal = true;}
		}
		public bool AddExpSpecified { get {_ = AddExp; return AddExpHasVal;} }

		/// <summary>
		/// IsInit is a bool whose default false matches a sent false; IsInitSpecified tells the two
		/// cases apart.
		/// </summary>
		private bool IsInitHasVal;
		public bool _IsInit;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public bool IsInit
		{
			get {return _IsInit;}
			set {_IsInit = value;
			IsInitHasVal = true;}
		}
		public bool IsInitSpecified { get {_ = IsInit; return IsInitHasVal;} }
	}
}
