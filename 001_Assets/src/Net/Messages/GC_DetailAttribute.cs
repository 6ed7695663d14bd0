/*
 * Message 2258 sends a set of stats in ten required fields. The health maximum and combat value
 * are long, five stats are int, and attack and move speed are float. Each field has its own
 * presence flag, set only by its property setter, so a reader can check each Specified property
 * before trusting a zero.
 */
using ProtoBuf;

namespace Shark
{
	// 主角详细属性
	[global::MessageAttribute((ushort)2258)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_DetailAttribute
	{
		/// <summary>
		/// HpMax and CombatValue (field 10) are long while the other integer stats are int. Only
		/// these two can hold values above 2,147,483,647.
		/// </summary>
		private bool HpMaxHasVal;
		public long _HpMax;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long HpMax
		{
			get {return _HpMax;}
			set {_HpMax = value;
			HpMaxHasVal = true;}
		}
		public bool HpMaxSpecified { get {_ = HpMax; return HpMaxHasVal;} }

		/// <summary>
		/// Fields 2 to 7 are ints, numbered in declaration order.
		/// </summary>
		private bool PAttackHasVal;
		public int _PAttack;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int PAttack
		{
			get {return _PAttack;}
			set {_PAttack = value;
			PAttackHasVal = true;}
		}
		public bool PAttackSpecified { get {_ = PAttack; return PAttackHasVal;} }

		private bool MAttackHasVal;
		public int _MAttack;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int MAttack
		{
			get {return _MAttack;}
			set {_MAttack = value;
			MAttackHasVal = true;}
		}
		public bool MAttackSpecified { get {_ = MAttack; return MAttackHasVal;} }

		private bool PMDefenceHasVal;
		public int _PMDefence;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int PMDefence
		{
			get {return _PMDefence;}
			set {_PMDefence = value;
			PMDefenceHasVal = true;}
		}
		public bool PMDefenceSpecified { get {_ = PMDefence; return PMDefenceHasVal;} }

		/// <summary>
		/// Critical, Hit and Miss are plain ints, and nothing here limits their range.
		/// </summary>
		private bool CriticalHasVal;
		public int _Critical;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public int Critical
		{
			get {return _Critical;}
			set {_Critical = value;
			CriticalHasVal = true;}
		}
		public bool CriticalSpecified { get {_ = Critical; return CriticalHasVal;} }

		private bool HitHasVal;
		public int _Hit;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public int Hit
		{
			get {return _Hit;}
			set {_Hit = value;
			HitHasVal = true;}
		}
		public bool HitSpecified { get {_ = Hit; return HitHasVal;} }

		private bool MissHasVal;
		public int _Miss;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
		public int Miss
		{
			get {return _Miss;}
			set {_Miss = value;
			MissHasVal = true;}
		}
		public bool MissSpecified { get {_ = Miss; return MissHasVal;} }

		/// <summary>
		/// AttackSpeed and MoveSpeed are floats. protobuf-net writes a float as a fixed four-byte
		/// value, so fractions such as 1.25 are kept.
		/// </summary>
		private bool AttackSpeedHasVal;
		public float _AttackSpeed;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true)]
		public float AttackSpeed
		{
			get {return _AttackSpeed;}
			set {_AttackSpeed = value;
			AttackSpeedHasVal = true;}
		}
		public bool AttackSpeedSpecified { get {_ = AttackSpeed; return AttackSpeedHasVal;} }

		private bool MoveSpeedHasVal;
		public float _MoveSpeed;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true)]
		public float MoveSpeed
		{
			get {return _MoveSpeed;}
			set {_MoveSpeed = value;
			MoveSpeedHasVal = true;}
		}
		public bool MoveSpeedSpecified { get {_ = MoveSpeed; return MoveSpeedHasVal;} }

		/// <summary>
		/// CombatValueSpecified works like the others: the discarded read has no effect, and only
		/// the private flag decides the result.
		/// </summary>
		private bool CombatValueHasVal;
		public long _CombatValue;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true)]
		public long CombatValue
		{
			get {return _CombatValue;}
			set {_CombatValue = value;
			CombatValueHasVal = true;}
		}
		public bool CombatValueSpecified { get {_ = CombatValue; return CombatValueHasVal;} }
	}
}
