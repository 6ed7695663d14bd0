/*
 * Holds a set of combat stats as a protobuf-net contract, with Hp as a long and the others as
 * ints, under field tags 1 to 13. Each value sits in a public backing field paired with a private
 * HasVal flag. The property setter writes the value and raises the flag, and the matching
 * Specified property reads the flag back. This lets a reader tell an assigned value, including an
 * explicit zero, from one left at its default. protobuf-net fills these properties through their
 * setters when it reads a message, so any field present on the wire ends up flagged.
 */
namespace Shark
{
	using lprocessing;
	using datetime;
	using System.Text;
	using UnityEngine;
using Network;
using Resource;
using ProtoBuf;
using ETSerialize;
using ETSerialize.ETDatabase;
using ETClient;
using Title = Resource.Title;
using StringBuilder = System.Text.StringBuilder;
using UnityEngine.UI;
using ProtoBuf.Meta;


	/// <summary>
	/// Tags the class with message number 1852. The nine classes in these files each carry a
	/// different number, from 1852 to 1860.
	/// </summary>
	[global::Message((ushort)1852)]
	[global::ProtoBuf.ProtoContract]
	public class SMDFormation 
	{
		/// <summary>
		/// Writing _Hp directly skips the setter, so HpHasVal stays false and HpSpecified still
		/// reports unset even though the value changed. The same holds for every public backing
		/// field below.
		/// </summary>
		private bool HpHasVal; public long _Hp;
		/// <summary>
		/// Tag 1 identifies Hp on the wire. Renumbering any tag here breaks compatibility with data
		/// encoded under the old numbers.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long Hp
		{
			get { return _Hp; }
			// The flag is raised on every assignment, whatever the value. For example, Hp = 0
			// turns a fresh object's HpSpecified from false to true, while Hp itself still reads
			// 0.
			set { _Hp = value; HpHasVal = true; }
		}
		public bool HpSpecified
		{
			// The result depends only on HpHasVal. It is false on a new object and true once the
			// setter has run, and no code in this class ever sets it back to false.
			get { var __ = this.Hp; return this.HpHasVal; }
		}

		private bool PMAttackHasVal; public int _PMAttack;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int PMAttack
		{
			get { return _PMAttack; }
			set { _PMAttack = value; PMAttackHasVal = true; }
		}
		public bool PMAttackSpecified
		{
			get { var __ = this.PMAttack; return this.PMAttackHasVal; }
		}

		private bool PDefenceHasVal; public int _PDefence;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int PDefence
		{
			get { return _PDefence; }
			set { _PDefence = value; PDefenceHasVal = true; }
		}
		public bool PDefenceSpecified
		{
			get { var __ = this.PDefence; return this.PDefenceHasVal; }
		}

		private bool MDefenceHasVal; public int _MDefence;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int MDefence
		{
			get { return _MDefence; }
			set { _MDefence = value; MDefenceHasVal = true; }
		}
		public bool MDefenceSpecified
		{
			get { var __ = this.MDefence; return this.MDefenceHasVal; }
		}

		private bool HitHasVal; public int _Hit;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public int Hit
		{
			get { return _Hit; }
			set { _Hit = value; HitHasVal = true; }
		}
		public bool HitSpecified
		{
			get { var __ = this.Hit; return this.HitHasVal; }
		}

		private bool MissHasVal; public int _Miss;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public int Miss
		{
			get { return _Miss; }
			set { _Miss = value; MissHasVal = true; }
		}
		public bool MissSpecified
		{
			get { var __ = this.Miss; return this.MissHasVal; }
		}

		private bool CriticalHasVal; public int _Critical;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
		public int Critical
		{
			get { return _Critical; }
			set { _Critical = value; CriticalHasVal = true; }
		}
		public bool CriticalSpecified
		{
			get { var __ = this.Critical; return this.CriticalHasVal; }
		}

		private bool DeCriticalHasVal; public int _DeCritical;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true)]
		public int DeCritical
		{
			get { return _DeCritical; }
			set { _DeCritical = value; DeCriticalHasVal = true; }
		}
		public bool DeCriticalSpecified
		{
			get { var __ = this.DeCritical; return this.DeCriticalHasVal; }
		}

		private bool PenetrateHasVal; public int _Penetrate;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true)]
		public int Penetrate
		{
			get { return _Penetrate; }
			set { _Penetrate = value; PenetrateHasVal = true; }
		}
		public bool PenetrateSpecified
		{
			get { var __ = this.Penetrate; return this.PenetrateHasVal; }
		}

		private bool TenacityHasVal; public int _Tenacity;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true)]
		public int Tenacity
		{
			get { return _Tenacity; }
			set { _Tenacity = value; TenacityHasVal = true; }
		}
		public bool TenacitySpecified
		{
			get { var __ = this.Tenacity; return this.TenacityHasVal; }
		}

		private bool CritDamIncHasVal; public int _CritDamInc;
		[global::ProtoBuf.ProtoMember(11, IsRequired = true)]
		public int CritDamInc
		{
			get { return _CritDamInc; }
			set { _CritDamInc = value; CritDamIncHasVal = true; }
		}
		public bool CritDamIncSpecified
		{
			get { var __ = this.CritDamInc; return this.CritDamIncHasVal; }
		}

		private bool CritDamDecHasVal; public int _CritDamDec;
		[global::ProtoBuf.ProtoMember(12, IsRequired = true)]
		public int CritDamDec
		{
			get { return _CritDamDec; }
			set { _CritDamDec = value; CritDamDecHasVal = true; }
		}
		public bool CritDamDecSpecified
		{
			get { var __ = this.CritDamDec; return this.CritDamDecHasVal; }
		}

		private bool GuildFormationHasVal; public int _GuildFormation;
		[global::ProtoBuf.ProtoMember(13, IsRequired = true)]
		public int GuildFormation
		{
			get { return _GuildFormation; }
			set { _GuildFormation = value; GuildFormationHasVal = true; }
		}
		public bool GuildFormationSpecified
		{
			get { var __ = this.GuildFormation; return this.GuildFormationHasVal; }
		}
	}
}
