/*
 * Protobuf contract under message id 870 with seventeen members at fields 1 to 17. Fields 1 to 3
 * and SeasonMatch at field 16 are required, and the rest are optional. Every member uses the same
 * setter-plus-flag pattern: the setter writes a public backing field and then raises a private
 * flag. Value-type members report the flag alone through their Specified getter. Strings and the
 * two nested objects, SMDFullUserData and LadderGuildData, also require a non-null value.
 */
namespace Shark
{
	using ProtoBuf;

	[global::MessageAttribute((ushort)870)]
	[ProtoContract]
	public class GL_ApplySoloMatch
	{
		[ProtoMember(1, IsRequired = true)]
		public long Charguid
		{
			get
			{
				return this._Charguid;
			}
			set
			{
				this._Charguid = value;
				this.CharguidHasVal = true;
			}
		}

		public bool CharguidSpecified
		{
			get
			{
				long charguid = this.Charguid;
				return this.CharguidHasVal;
			}
		}

		[ProtoMember(2, IsRequired = true)]
		public int Score
		{
			get
			{
				return this._Score;
			}
			set
			{
				this._Score = value;
				this.ScoreHasVal = true;
			}
		}

		public bool ScoreSpecified
		{
			get
			{
				int score = this.Score;
				return this.ScoreHasVal;
			}
		}

		/// <summary>
		/// WSSpecified becomes true on any assignment through the setter, 0 included.
		/// </summary>
		[ProtoMember(3, IsRequired = true)]
		public int WS
		{
			get
			{
				return this._WS;
			}
			set
			{
				this._WS = value;
				this.WSHasVal = true;
			}
		}

		public bool WSSpecified
		{
			get
			{
				int ws = this.WS;
				return this.WSHasVal;
			}
		}

		/// <summary>
		/// Session is optional here at field 4, unlike LG_ApplySoloMatch_Ret, where it is field 1
		/// and required.
		/// </summary>
		[ProtoMember(4, IsRequired = false)]
		public string Session
		{
			get
			{
				return this._Session;
			}
			set
			{
				this._Session = value;
				this.SessionHasVal = true;
			}
		}

		public bool SessionSpecified
		{
			get
			{
				return this.Session != null && this.SessionHasVal;
			}
		}

		/// <summary>
		/// Fulldata counts as specified only when it is non-null and was set through the setter;
		/// assigning null here raises FulldataHasVal but FulldataSpecified stays false.
		/// </summary>
		[ProtoMember(5, IsRequired = false)]
		public SMDFullUserData Fulldata
		{
			get
			{
				return this._Fulldata;
			}
			set
			{
				this._Fulldata = value;
				this.FulldataHasVal = true;
			}
		}

		public bool FulldataSpecified
		{
			get
			{
				return this.Fulldata != null && this.FulldataHasVal;
			}
		}

		[ProtoMember(6, IsRequired = false)]
		public string ServerId
		{
			get
			{
				return this._ServerId;
			}
			set
			{
				this._ServerId = value;
				this.ServerIdHasVal = true;
			}
		}

		public bool ServerIdSpecified
		{
			get
			{
				return this.ServerId != null && this.ServerIdHasVal;
			}
		}

		[ProtoMember(7, IsRequired = false)]
		public string ServerIp
		{
			get
			{
				return this._ServerIp;
			}
			set
			{
				this._ServerIp = value;
				this.ServerIpHasVal = true;
			}
		}

		public bool ServerIpSpecified
		{
			get
			{
				return this.ServerIp != null && this.ServerIpHasVal;
			}
		}

		/// <summary>
		/// port at field 8 uses the flag-only check, so an assigned 0 still counts as specified.
		/// </summary>
		[ProtoMember(8, IsRequired = false)]
		public int port
		{
			get
			{
				return this._port;
			}
			set
			{
				this._port = value;
				this.portHasVal = true;
			}
		}

		public bool portSpecified
		{
			get
			{
				int port = this.port;
				return this.portHasVal;
			}
		}

		[ProtoMember(9, IsRequired = false)]
		public string InternalServerIp
		{
			get
			{
				return this._InternalServerIp;
			}
			set
			{
				this._InternalServerIp = value;
				this.InternalServerIpHasVal = true;
			}
		}

		public bool InternalServerIpSpecified
		{
			get
			{
				return this.InternalServerIp != null && this.InternalServerIpHasVal;
			}
		}

		[ProtoMember(10, IsRequired = false)]
		public string ServerName
		{
			get
			{
				return this._ServerName;
			}
			set
			{
				this._ServerName = value;
				this.ServerNameHasVal = true;
			}
		}

		public bool ServerNameSpecified
		{
			get
			{
				return this.ServerName != null && this.ServerNameHasVal;
			}
		}

		/// <summary>
		/// PlatformName at field 11 has no counterpart in GL_ApplyMultiMatch, which otherwise
		/// shares these server fields under different numbers.
		/// </summary>
		[ProtoMember(11, IsRequired = false)]
		public string PlatformName
		{
			get
			{
				return this._PlatformName;
			}
			set
			{
				this._PlatformName = value;
				this.PlatformNameHasVal = true;
			}
		}

		public bool PlatformNameSpecified
		{
			get
			{
				return this.PlatformName != null && this.PlatformNameHasVal;
			}
		}

		/// <summary>
		/// CombatPower is field 12 here, whereas GL_ApplyMultiMatch numbers it 8, so the two
		/// messages are not interchangeable on the wire even where their member names match.
		/// </summary>
		[ProtoMember(12, IsRequired = false)]
		public long CombatPower
		{
			get
			{
				return this._CombatPower;
			}
			set
			{
				this._CombatPower = value;
				this.CombatPowerHasVal = true;
			}
		}

		public bool CombatPowerSpecified
		{
			get
			{
				long combatPower = this.CombatPower;
				return this.CombatPowerHasVal;
			}
		}

		/// <summary>
		/// CombatCount, LoseMatch and WinningStreak at fields 13 to 15 are optional ints, each
		/// tracked by its own flag, so any subset of them can be sent.
		/// </summary>
		[ProtoMember(13, IsRequired = false)]
		public int CombatCount
		{
			get
			{
				return this._CombatCount;
			}
			set
			{
				this._CombatCount = value;
				this.CombatCountHasVal = true;
			}
		}

		public bool CombatCountSpecified
		{
			get
			{
				int combatCount = this.CombatCount;
				return this.CombatCountHasVal;
			}
		}

		[ProtoMember(14, IsRequired = false)]
		public int LoseMatch
		{
			get
			{
				return this._LoseMatch;
			}
			set
			{
				this._LoseMatch = value;
				this.LoseMatchHasVal = true;
			}
		}

		public bool LoseMatchSpecified
		{
			get
			{
				int loseMatch = this.LoseMatch;
				return this.LoseMatchHasVal;
			}
		}

		[ProtoMember(15, IsRequired = false)]
		public int WinningStreak
		{
			get
			{
				return this._WinningStreak;
			}
			set
			{
				this._WinningStreak = value;
				this.WinningStreakHasVal = true;
			}
		}

		public bool WinningStreakSpecified
		{
			get
			{
				int winningStreak = this.WinningStreak;
				return this.WinningStreakHasVal;
			}
		}

		/// <summary>
		/// SeasonMatch at field 16 is required even though the fields around it are optional;
		/// IsRequired applies to each member, not by position.
		/// </summary>
		[ProtoMember(16, IsRequired = true)]
		public int SeasonMatch
		{
			get
			{
				return this._SeasonMatch;
			}
			set
			{
				this._SeasonMatch = value;
				this.SeasonMatchHasVal = true;
			}
		}

		public bool SeasonMatchSpecified
		{
			get
			{
				int seasonMatch = this.SeasonMatch;
				return this.SeasonMatchHasVal;
			}
		}

		/// <summary>
		/// GuildData at field 17 is a nested LadderGuildData, and its Specified check needs both a
		/// non-null object and the flag.
		/// </summary>
		[ProtoMember(17, IsRequired = false)]
		public LadderGuildData GuildData
		{
			get
			{
				return this._GuildData;
			}
			set
			{
				this._GuildData = value;
				this.GuildDataHasVal = true;
			}
		}

		public bool GuildDataSpecified
		{
			get
			{
				return this.GuildData != null && this.GuildDataHasVal;
			}
		}

		/// <summary>
		/// The backing fields are public; assigning them directly skips the HasVal flags, so the
		/// matching Specified properties stay false even though the values can still be read.
		/// </summary>
		public long _Charguid;

		private bool CharguidHasVal;

		public int _Score;

		private bool ScoreHasVal;

		public int _WS;

		private bool WSHasVal;

		public string _Session;

		private bool SessionHasVal;

		public SMDFullUserData _Fulldata;

		private bool FulldataHasVal;

		public string _ServerId;

		private bool ServerIdHasVal;

		public string _ServerIp;

		private bool ServerIpHasVal;

		public int _port;

		private bool portHasVal;

		public string _InternalServerIp;

		private bool InternalServerIpHasVal;

		public string _ServerName;

		private bool ServerNameHasVal;

		public string _PlatformName;

		private bool PlatformNameHasVal;

		public long _CombatPower;

		private bool CombatPowerHasVal;

		public int _CombatCount;

		private bool CombatCountHasVal;

		public int _LoseMatch;

		private bool LoseMatchHasVal;

		public int _WinningStreak;

		private bool WinningStreakHasVal;

		public int _SeasonMatch;

		private bool SeasonMatchHasVal;

		public LadderGuildData _GuildData;

		private bool GuildDataHasVal;
	}
}
