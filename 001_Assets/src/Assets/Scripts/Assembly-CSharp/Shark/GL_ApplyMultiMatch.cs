/*
 * Protobuf contract under message id 871 carrying a required long Charguid and eight optional
 * members: strings, an int, a long and a nested SMDFullUserData. Each setter stores the value in a
 * public backing field and raises a private flag. For the value-type members the Specified getter
 * returns only that flag. For the strings and the nested object it also requires a non-null value,
 * so null assigned through a setter counts as unspecified.
 */
namespace Shark
{
	using ProtoBuf;

	[global::MessageAttribute((ushort)871)]
	[ProtoContract]
	public class GL_ApplyMultiMatch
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

		/// <summary>
		/// Example: setting Session to null makes SessionHasVal true, yet SessionSpecified is false
		/// because the null check fails first.
		/// </summary>
		[ProtoMember(2, IsRequired = false)]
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
		/// Fulldata is the only nested message here, and its contents are encoded by
		/// SMDFullUserData's own contract.
		/// </summary>
		[ProtoMember(3, IsRequired = false)]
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

		[ProtoMember(4, IsRequired = false)]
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

		[ProtoMember(5, IsRequired = false)]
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
		/// port is an optional int, so portSpecified is the way to tell an assigned 0 from no
		/// value.
		/// </summary>
		[ProtoMember(6, IsRequired = false)]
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

		[ProtoMember(7, IsRequired = false)]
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

		/// <summary>
		/// CombatPower is a 64-bit long; like port, it is reported by its flag alone, with no null
		/// check.
		/// </summary>
		[ProtoMember(8, IsRequired = false)]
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

		[ProtoMember(9, IsRequired = false)]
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
		/// All backing fields are public, and writing them directly leaves the matching flag false,
		/// so the Specified properties report those members as unset.
		/// </summary>
		public long _Charguid;

		private bool CharguidHasVal;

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

		public long _CombatPower;

		private bool CombatPowerHasVal;

		public string _ServerName;

		private bool ServerNameHasVal;
	}
}
