/*
 * Protobuf contract under message id 856 carrying six required members at fields 1 to 6: ints, two
 * bools and one long. Every property follows one pattern: the setter writes a public backing field
 * and then a private flag, and the Specified getter returns that flag. The flags and backing
 * fields are per-instance state shared by these accessors. Code that fills the public underscore
 * fields directly gets the values but leaves the matching Specified properties false.
 */
namespace Shark
{
	using ProtoBuf;

	[global::MessageAttribute((ushort)856)]
	[ProtoContract]
	public class GC_SyncJuHunCopySceneDate_Ask
	{
		[ProtoMember(1, IsRequired = true)]
		public int CurStage
		{
			get
			{
				return this._CurStage;
			}
			set
			{
				this._CurStage = value;
				this.CurStageHasVal = true;
			}
		}

		public bool CurStageSpecified
		{
			get
			{
				int curStage = this.CurStage;
				return this.CurStageHasVal;
			}
		}

		/// <summary>
		/// Both bools here, IsBattle and IsAutoBoss, default to false, so their Specified flags are
		/// the only way to tell an explicit false from an unassigned one.
		/// </summary>
		[ProtoMember(2, IsRequired = true)]
		public bool IsBattle
		{
			get
			{
				return this._IsBattle;
			}
			set
			{
				this._IsBattle = value;
				this.IsBattleHasVal = true;
			}
		}

		public bool IsBattleSpecified
		{
			get
			{
				bool isBattle = this.IsBattle;
				return this.IsBattleHasVal;
			}
		}

		[ProtoMember(3, IsRequired = true)]
		public int MonNum
		{
			get
			{
				return this._MonNum;
			}
			set
			{
				this._MonNum = value;
				this.MonNumHasVal = true;
			}
		}

		public bool MonNumSpecified
		{
			get
			{
				int monNum = this.MonNum;
				return this.MonNumHasVal;
			}
		}

		/// <summary>
		/// Exp is a 64-bit long, unlike the int fields around it.
		/// </summary>
		[ProtoMember(4, IsRequired = true)]
		public long Exp
		{
			get
			{
				return this._Exp;
			}
			set
			{
				this._Exp = value;
				this.ExpHasVal = true;
			}
		}

		public bool ExpSpecified
		{
			get
			{
				long exp = this.Exp;
				return this.ExpHasVal;
			}
		}

		[ProtoMember(5, IsRequired = true)]
		public int LastBossStage
		{
			get
			{
				return this._LastBossStage;
			}
			set
			{
				this._LastBossStage = value;
				this.LastBossStageHasVal = true;
			}
		}

		public bool LastBossStageSpecified
		{
			get
			{
				int lastBossStage = this.LastBossStage;
				return this.LastBossStageHasVal;
			}
		}

		[ProtoMember(6, IsRequired = true)]
		public bool IsAutoBoss
		{
			get
			{
				return this._IsAutoBoss;
			}
			set
			{
				this._IsAutoBoss = value;
				this.IsAutoBossHasVal = true;
			}
		}

		public bool IsAutoBossSpecified
		{
			get
			{
				bool isAutoBoss = this.IsAutoBoss;
				return this.IsAutoBossHasVal;
			}
		}

		public int _CurStage;

		private bool CurStageHasVal;

		public bool _IsBattle;

		private bool IsBattleHasVal;

		public int _MonNum;

		private bool MonNumHasVal;

		public long _Exp;

		private bool ExpHasVal;

		public int _LastBossStage;

		private bool LastBossStageHasVal;

		public bool _IsAutoBoss;

		private bool IsAutoBossHasVal;
	}
}
