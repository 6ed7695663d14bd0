/*
 * Declares the protobuf-net contracts for one range of network messages, covering guild
 * administration, formation upgrades, base attributes, mail and PvP enrollment and matching. Each
 * class is tagged with a ushort message id through MessageAttribute, and ProtoContract makes it
 * serializable. Scalar members share one scheme: a public backing field, a private HasVal flag
 * that starts false, a property whose setter stores the value and raises the flag, and a read-only
 * XSpecified property that reports the flag. The ProtoMember attribute sits on the property, so
 * values written by a caller and values filled in during deserialization both pass through the
 * setter and mark the member as present. Repeated members are plain lists that start empty and
 * have no flag.
 */
namespace Shark{
	/// <summary>
	/// The ushort cast limits the id to 0–65535. Each class in this range gets its own value, from
	/// 286 up to 321.
	/// </summary>
	[global::MessageAttribute((ushort)286)]
	[global::ProtoBuf.ProtoContract()]
	public  class GC_GetAllGuildMembersData_Ret  {
		
		/// <summary>
		/// Only the Result setter raises this flag, and nothing in the class lowers it again.
		/// Reusing one instance therefore keeps the member marked as present.
		/// </summary>
		private bool ResultHasVal = false;
		/// <summary>
		/// Code that writes _Result directly skips the setter and leaves ResultHasVal false.
		/// ResultSpecified then reports false even when the field holds a nonzero value, so callers
		/// should assign through the property.
		/// </summary>
		public  int _Result;
		private bool GuildDataHasVal = false;
		/// <summary>
		/// Starts as null. GuildDataSpecified stays false until the property setter has run with a
		/// non-null value.
		/// </summary>
		public  SMDGuildData _GuildData= null;
		private bool StageHasVal = false;
		public  int _Stage;
		/// <summary>
		/// TwosComplement writes the int as a plain varint. For example, 300 is split into two
		/// 7-bit groups and takes 2 bytes. A negative value is sign-extended to 64 bits and takes
		/// 10 bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Result
		{
			get { return _Result; }
			// The flag is raised for any assigned value, including 0. This lets ResultSpecified
			// tell an explicit zero apart from a member that was never set.
			set {
				_Result = value;
				this.ResultHasVal = true;
			}
		}
		public bool ResultSpecified
		{
			// The result depends only on the flag, not on the value that was read. An explicit 0
			// therefore counts as specified.
			get { var x = this.Result; return this.ResultHasVal; }
		}
		
		/// <summary>
		/// Tag 2 carries a nested SMDGuildData message. DataFormat.Default is the usual encoding
		/// for an embedded message.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"GuildData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public SMDGuildData GuildData
		{
			get { return _GuildData; }
			set {
				_GuildData = value;
				this.GuildDataHasVal = true;
			}
		}
		public bool GuildDataSpecified
		{
			// Reference-typed members add a null test to the flag. Assigning null through the
			// setter still raises GuildDataHasVal, but the member is reported as not specified.
			get { return this.GuildData != null && this.GuildDataHasVal; }
		}
		
		/// <summary>
		/// Stage uses tag 3 and follows the same flag rules as Result.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Stage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Stage
		{
			get { return _Stage; }
			set {
				_Stage = value;
				this.StageHasVal = true;
			}
		}
		public bool StageSpecified
		{
			get { var x = this.Stage; return this.StageHasVal; }
		}
	}
	
	/// <summary>
	/// Id 287. It carries only the guild id, and 288 is the id of the matching _Ret class that
	/// follows.
	/// </summary>
	[global::MessageAttribute((ushort)287)]
	[global::ProtoBuf.ProtoContract()]
	public  class CG_GetGuildAnnouncement  {
		private bool GuildIdHasVal = false;
		/// <summary>
		/// A long guild id. TwosComplement on a long also writes a plain varint, so the range of
		/// long fits without truncation.
		/// </summary>
		public  long _GuildId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"GuildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long GuildId
		{
			get { return _GuildId; }
			set {
				_GuildId = value;
				this.GuildIdHasVal = true;
			}
		}
		public bool GuildIdSpecified
		{
			// False until GuildId has been assigned through the property, so a default 0 is not
			// reported as specified.
			get { var x = this.GuildId; return this.GuildIdHasVal; }
		}
	}
	
	/// <summary>
	/// Id 288. It holds a result code plus any number of SMDGuildAnnouncement entries.
	/// </summary>
	[global::MessageAttribute((ushort)288)]
	[global::ProtoBuf.ProtoContract()]
	public  class GC_GetGuildAnnouncement_Ret  {
		
		private bool ResultHasVal = false;
		public  int _Result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Result
		{
			get { return _Result; }
			set {
				_Result = value;
				this.ResultHasVal = true;
			}
		}
		public bool ResultSpecified
		{
			get { var x = this.Result; return this.ResultHasVal; }
		}
		
		/// <summary>
		/// Marked IsRequired = false and repeated. An empty list writes no entries, and a received
		/// message with no entries leaves the list empty rather than null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Announcement", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = @"Shark.SMDGuildAnnouncement")]
		public  global::System.Collections.Generic.List<SMDGuildAnnouncement> Announcement = new global::System.Collections.Generic.List<SMDGuildAnnouncement>();
		}
	
	/// <summary>
	/// Id 289. It names a guild by id, and its _Ret class at 290 returns a list of
	/// SMDGuildProposer.
	/// </summary>
	[global::MessageAttribute((ushort)289)]
	[global::ProtoBuf.ProtoContract()]
	public  class CG_GetGuildProposers  {
		private bool GuildIdHasVal = false;
		public  long _GuildId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"GuildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long GuildId
		{
			get { return _GuildId; }
			set {
				_GuildId = value;
				this.GuildIdHasVal = true;
			}
		}
		public bool GuildIdSpecified
		{
			get { var x = this.GuildId; return this.GuildIdHasVal; }
		}
	}
	
	/// <summary>
	/// Id 290. It pairs a result code with the proposer list.
	/// </summary>
	[global::MessageAttribute((ushort)290)]
	[global::ProtoBuf.ProtoContract()]
	public  class GC_GetGuildProposers_Ret  {
		
		private bool ResultHasVal = false;
		public  int _Result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Result
		{
			get { return _Result; }
			set {
				_Result = value;
				this.ResultHasVal = true;
			}
		}
		public bool ResultSpecified
		{
			get { var x = this.Result; return this.ResultHasVal; }
		}
		
		/// <summary>
		/// Repeated SMDGuildProposer entries under tag 2. Zero entries are a valid reply, and the
		/// list stays empty in that case.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Proposers", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = @"Shark.SMDGuildProposer")]
		public  global::System.Collections.Generic.List<SMDGuildProposer> Proposers = new global::System.Collections.Generic.List<SMDGuildProposer>();
		}
	
	/// <summary>
	/// Id 291. It carries only the guild id, and its reply at 292 carries only a result code.
	/// </summary>
	[global::MessageAttribute((ushort)291)]
	[global::ProtoBuf.ProtoContract()]
	public  class CG_ClearGuildProposers  {
		private bool GuildIdHasVal = false;
		public  long _GuildId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"GuildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long GuildId
		{
			get { return _GuildId; }
			set {
				_GuildId = value;
				this.GuildIdHasVal = true;
			}
		}
		public bool GuildIdSpecified
		{
			get { var x = this.GuildId; return this.GuildIdHasVal; }
		}
	}
	
	/// <summary>
	/// Id 292. It holds a single result code.
	/// </summary>
	[global::MessageAttribute((ushort)292)]
	[global::ProtoBuf.ProtoContract()]
	public  class GC_ClearGuildProposers_Ret  {
		
		private bool ResultHasVal = false;
		public  int _Result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Result
		{
			get { return _Result; }
			set {
				_Result = value;
				this.ResultHasVal = true;
			}
		}
		public bool ResultSpecified
		{
			get { var x = this.Result; return this.ResultHasVal; }
		}
	}
	
	/// <summary>
	/// Id 293. It carries two members that both use the flag scheme: a long guild id under tag 1
	/// and a string under tag 2.
	/// </summary>
	[global::MessageAttribute((ushort)293)]
	[global::ProtoBuf.ProtoContract()]
	public  class CG_SetGuildDesc  {
		private bool GuildIdHasVal = false;
		public  long _GuildId;
		private bool DescHasVal = false;
		/// <summary>
		/// Starts null, so DescSpecified is false until a non-null string is assigned through Desc.
		/// </summary>
		public  string _Desc;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"GuildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long GuildId
		{
			get { return _GuildId; }
			set {
				_GuildId = value;
				this.GuildIdHasVal = true;
			}
		}
		public bool GuildIdSpecified
		{
			get { var x = this.GuildId; return this.GuildIdHasVal; }
		}
		
		/// <summary>
		/// Required on this side. The reply class at 294 marks its Desc member optional instead.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Desc
		{
			get { return _Desc; }
			set {
				_Desc = value;
				this.DescHasVal = true;
			}
		}
		public bool DescSpecified
		{
			// Null makes the member unspecified even after assignment. An empty string is not
			// null, so it counts as specified.
			get { return this.Desc != null && this.DescHasVal; }
		}
	}
	
	/// <summary>
	/// Id 294. It returns a result code and an optional Desc string.
	/// </summary>
	[global::MessageAttribute((ushort)294)]
	[global::ProtoBuf.ProtoContract()]
	public  class GC_SetGuildDesc_Ret  {
		
		private bool ResultHasVal = false;
		public  int _Result;
		private bool DescHasVal = false;
		public  string _Desc;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Result
		{
			get { return _Result; }
			set {
				_Result = value;
				this.ResultHasVal = true;
			}
		}
		public bool ResultSpecified
		{
			get { var x = this.Result; return this.ResultHasVal; }
		}
		
		/// <summary>
		/// Marked IsRequired = false, so a reply may omit the string entirely. In that case Desc
		/// keeps its null default and DescSpecified stays false.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Desc
		{
			get { return _Desc; }
			set {
				_Desc = value;
				this.DescHasVal = true;
			}
		}
		public bool DescSpecified
		{
			get { return this.Desc != null && this.DescHasVal; }
		}
	}
	
	/// <summary>
	/// Id 295. It has the same two-member shape as id 293, with Name as the string member under tag
	/// 2.
	/// </summary>
	[global::MessageAttribute((ushort)295)]
	[global::ProtoBuf.ProtoContract()]
	public  class CG_SetGuildName  {
		private bool GuildIdHasVal = false;
		public  long _GuildId;
		private bool NameHasVal = false;
		public  string _Name;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"GuildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long GuildId
		{
			get { return _GuildId; }
			set {
				_GuildId = value;
				this.GuildIdHasVal = true;
			}
		}
		public bool GuildIdSpecified
		{
			get { var x = this.GuildId; return this.GuildIdHasVal; }
		}
		
		/// <summary>
		/// Name is required on the request side, and its Specified check applies the same null test
		/// as Desc.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Name
		{
			get { return _Name; }
			set {
				_Name = value;
				this.NameHasVal = true;
			}
		}
		public bool NameSpecified
		{
			get { return this.Name != null && this.NameHasVal; }
		}
	}
	
	/// <summary>
	/// Id 296. It returns a result code and an optional Name.
	/// </summary>
	[global::MessageAttribute((ushort)296)]
	[global::ProtoBuf.ProtoContract()]
	public  class GC_SetGuildName_Ret  {
		
		private bool ResultHasVal = false;
		public  int _Result;
		private bool NameHasVal = false;
		public  string _Name;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Result
		{
			get { return _Result; }
			set {
				_Result = value;
				this.ResultHasVal = true;
			}
		}
		public bool ResultSpecified
		{
			get { var x = this.Result; return this.ResultHasVal; }
		}
		
		/// <summary>
		/// Optional in the reply. A receiver should check NameSpecified or test for null before
		/// using the value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Name
		{
			get { return _Name; }
			set {
				_Name = value;
				this.NameHasVal = true;
			}
		}
		public bool NameSpecified
		{
			get { return this.Name != null && this.NameHasVal; }
		}
	}
	
	/// <summary>
	/// Id 297. It has the same shape as 293 and 295, with the string member called Weixing.
	/// </summary>
	[global::MessageAttribute((ushort)297)]
	[global::ProtoBuf.ProtoContract()]
	public  class CG_SetGuildWx  {
		private bool GuildIdHasVal = false;
		public  long _GuildId;
		private bool WeixingHasVal = false;
		public  string _Weixing;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"GuildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long GuildId
		{
			get { return _GuildId; }
			set {
				_GuildId = value;
				this.GuildIdHasVal = true;
			}
		}
		public bool GuildIdSpecified
		{
			get { var x = this.GuildId; return this.GuildIdHasVal; }
		}
		
		/// <summary>
		/// Weixing uses tag 2 and is required. WeixingSpecified applies the null test shown below.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Weixing", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Weixing
		{
			get { return _Weixing; }
			set {
				_Weixing = value;
				this.WeixingHasVal = true;
			}
		}
		public bool WeixingSpecified
		{
			get { return this.Weixing != null && this.WeixingHasVal; }
		}
	}
	
	/// <summary>
	/// Id 298. Unlike the other two setter replies, it returns only a result code and does not echo
	/// the string back.
	/// </summary>
	[global::MessageAttribute((ushort)298)]
	[global::ProtoBuf.ProtoContract()]
	public  class GC_SetGuildWx_Ret  {
		
		private bool ResultHasVal = false;
		public  int _Result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Result
		{
			get { return _Result; }
			set {
				_Result = value;
				this.ResultHasVal = true;
			}
		}
		public bool ResultSpecified
		{
			get { var x = this.Result; return this.ResultHasVal; }
		}
	}
	
	/// <summary>
	/// Id 299. It carries only the guild id.
	/// </summary>
	[global::MessageAttribute((ushort)299)]
	[global::ProtoBuf.ProtoContract()]
	public  class CG_UpgradeGuild  {
		private bool GuildIdHasVal = false;
		public  long _GuildId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"GuildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long GuildId
		{
			get { return _GuildId; }
			set {
				_GuildId = value;
				this.GuildIdHasVal = true;
			}
		}
		public bool GuildIdSpecified
		{
			get { var x = this.GuildId; return this.GuildIdHasVal; }
		}
	}
	
	/// <summary>
	/// Id 300. It holds a result code plus two required ints under tags 2 and 3.
	/// </summary>
	[global::MessageAttribute((ushort)300)]
	[global::ProtoBuf.ProtoContract()]
	public  class GC_UpgradeGuild_Ret  {
		
		private bool ResultHasVal = false;
		public  int _Result;
		private bool GuildLevelHasVal = false;
		public  int _GuildLevel;
		private bool GuildCapitalHasVal = false;
		public  int _GuildCapital;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Result
		{
			get { return _Result; }
			set {
				_Result = value;
				this.ResultHasVal = true;
			}
		}
		public bool ResultSpecified
		{
			get { var x = this.Result; return this.ResultHasVal; }
		}
		
		/// <summary>
		/// GuildLevel and GuildCapital each have their own flag, so either one can be reported as
		/// set or unset independently of Result.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"GuildLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int GuildLevel
		{
			get { return _GuildLevel; }
			set {
				_GuildLevel = value;
				this.GuildLevelHasVal = true;
			}
		}
		public bool GuildLevelSpecified
		{
			get { var x = this.GuildLevel; return this.GuildLevelHasVal; }
		}
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"GuildCapital", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int GuildCapital
		{
			get { return _GuildCapital; }
			set {
				_GuildCapital = value;
				this.GuildCapitalHasVal = true;
			}
		}
		public bool GuildCapitalSpecified
		{
			get { var x = this.GuildCapital; return this.GuildCapitalHasVal; }
		}
	}
	
	/// <summary>
	/// Id 301. It has a single int member called Type and no guild id.
	/// </summary>
	[global::MessageAttribute((ushort)301)]
	[global::ProtoBuf.ProtoContract()]
	public  class CG_UpgradeFormation  {
		private bool TypeHasVal = false;
		public  int _Type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Type
		{
			get { return _Type; }
			set {
				_Type = value;
				this.TypeHasVal = true;
			}
		}
		public bool TypeSpecified
		{
			get { var x = this.Type; return this.TypeHasVal; }
		}
	}
	
	/// <summary>
	/// Id 302. It holds a single result code.
	/// </summary>
	[global::MessageAttribute((ushort)302)]
	[global::ProtoBuf.ProtoContract()]
	public  class GC_UpgradeFormation_Ret  {
		
		private bool ResultHasVal = false;
		public  int _Result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Result
		{
			get { return _Result; }
			set {
				_Result = value;
				this.ResultHasVal = true;
			}
		}
		public bool ResultSpecified
		{
			get { var x = this.Result; return this.ResultHasVal; }
		}
	}
	
	/// <summary>
	/// Id 303. It carries a long guild id under tag 1 and an int FormationIndex under tag 2.
	/// </summary>
	[global::MessageAttribute((ushort)303)]
	[global::ProtoBuf.ProtoContract()]
	public  class CG_UpgradePlayerFormation  {
		private bool GuildIdHasVal = false;
		public  long _GuildId;
		private bool FormationIndexHasVal = false;
		public  int _FormationIndex;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"GuildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long GuildId
		{
			get { return _GuildId; }
			set {
				_GuildId = value;
				this.GuildIdHasVal = true;
			}
		}
		public bool GuildIdSpecified
		{
			get { var x = this.GuildId; return this.GuildIdHasVal; }
		}
		
		/// <summary>
		/// FormationIndex 0 set through the property is reported as specified. Only a
		/// never-assigned member reports false.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"FormationIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int FormationIndex
		{
			get { return _FormationIndex; }
			set {
				_FormationIndex = value;
				this.FormationIndexHasVal = true;
			}
		}
		public bool FormationIndexSpecified
		{
			get { var x = this.FormationIndex; return this.FormationIndexHasVal; }
		}
	}
	
	/// <summary>
	/// Id 304. It returns a result code, the FormationIndex, and an optional MoneyType.
	/// </summary>
	[global::MessageAttribute((ushort)304)]
	[global::ProtoBuf.ProtoContract()]
	public  class GC_UpgradePlayerFormation_Ret  {
		
		private bool ResultHasVal = false;
		public  int _Result;
		private bool FormationIndexHasVal = false;
		public  int _FormationIndex;
		private bool MoneyTypeHasVal = false;
		public  int _MoneyType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Result
		{
			get { return _Result; }
			set {
				_Result = value;
				this.ResultHasVal = true;
			}
		}
		public bool ResultSpecified
		{
			get { var x = this.Result; return this.ResultHasVal; }
		}
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"FormationIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int FormationIndex
		{
			get { return _FormationIndex; }
			set {
				_FormationIndex = value;
				this.FormationIndexHasVal = true;
			}
		}
		public bool FormationIndexSpecified
		{
			get { var x = this.FormationIndex; return this.FormationIndexHasVal; }
		}
		
		/// <summary>
		/// The only optional scalar in this reply. Until the setter runs, MoneyType reads 0 and
		/// MoneyTypeSpecified reads false, so check the flag rather than the value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"MoneyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MoneyType
		{
			get { return _MoneyType; }
			set {
				_MoneyType = value;
				this.MoneyTypeHasVal = true;
			}
		}
		public bool MoneyTypeSpecified
		{
			get { var x = this.MoneyType; return this.MoneyTypeHasVal; }
		}
	}
	
	/// <summary>
	/// Id 305. It has a single int member called Param1.
	/// </summary>
	[global::MessageAttribute((ushort)305)]
	[global::ProtoBuf.ProtoContract()]
	public  class CG_GetNewBaseAttr  {
		private bool Param1HasVal = false;
		public  int _Param1;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Param1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Param1
		{
			get { return _Param1; }
			set {
				_Param1 = value;
				this.Param1HasVal = true;
			}
		}
		public bool Param1Specified
		{
			get { var x = this.Param1; return this.Param1HasVal; }
		}
	}
	
	/// <summary>
	/// Id 306. Unlike the other _Ret classes it has no Result member. Its seven required int
	/// members use tags 1 through 7.
	/// </summary>
	[global::MessageAttribute((ushort)306)]
	[global::ProtoBuf.ProtoContract()]
	public  class GC_GetNewBaseAttr_Ret  {
		
		/// <summary>
		/// Each of the seven ints has its own flag. A reply with some members set reports only
		/// those members as specified, and the rest read 0 with a false flag.
		/// </summary>
		private bool BaseMaxHpHasVal = false;
		public  int _BaseMaxHp;
		private bool BasePMDefenceHasVal = false;
		public  int _BasePMDefence;
		private bool PMAttackHasVal = false;
		public  int _PMAttack;
		private bool BaseMissHasVal = false;
		public  int _BaseMiss;
		private bool BaseHitHasVal = false;
		public  int _BaseHit;
		private bool ElemAttackHasVal = false;
		public  int _ElemAttack;
		private bool ElemDefenceHasVal = false;
		public  int _ElemDefence;
		/// <summary>
		/// Tags 1 to 7 follow the declaration order here. A new member needs an unused tag, because
		/// the tag number, not the member's position, identifies it on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"BaseMaxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int BaseMaxHp
		{
			get { return _BaseMaxHp; }
			set {
				_BaseMaxHp = value;
				this.BaseMaxHpHasVal = true;
			}
		}
		public bool BaseMaxHpSpecified
		{
			get { var x = this.BaseMaxHp; return this.BaseMaxHpHasVal; }
		}
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"BasePMDefence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int BasePMDefence
		{
			get { return _BasePMDefence; }
			set {
				_BasePMDefence = value;
				this.BasePMDefenceHasVal = true;
			}
		}
		public bool BasePMDefenceSpecified
		{
			get { var x = this.BasePMDefence; return this.BasePMDefenceHasVal; }
		}
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"PMAttack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int PMAttack
		{
			get { return _PMAttack; }
			set {
				_PMAttack = value;
				this.PMAttackHasVal = true;
			}
		}
		public bool PMAttackSpecified
		{
			get { var x = this.PMAttack; return this.PMAttackHasVal; }
		}
		
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"BaseMiss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int BaseMiss
		{
			get { return _BaseMiss; }
			set {
				_BaseMiss = value;
				this.BaseMissHasVal = true;
			}
		}
		public bool BaseMissSpecified
		{
			get { var x = this.BaseMiss; return this.BaseMissHasVal; }
		}
		
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"BaseHit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int BaseHit
		{
			get { return _BaseHit; }
			set {
				_BaseHit = value;
				this.BaseHitHasVal = true;
			}
		}
		public bool BaseHitSpecified
		{
			get { var x = this.BaseHit; return this.BaseHitHasVal; }
		}
		
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"ElemAttack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ElemAttack
		{
			get { return _ElemAttack; }
			set {
				_ElemAttack = value;
				this.ElemAttackHasVal = true;
			}
		}
		public bool ElemAttackSpecified
		{
			get { var x = this.ElemAttack; return this.ElemAttackHasVal; }
		}
		
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"ElemDefence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ElemDefence
		{
			get { return _ElemDefence; }
			set {
				_ElemDefence = value;
				this.ElemDefenceHasVal = true;
			}
		}
		public bool ElemDefenceSpecified
		{
			get { var x = this.ElemDefence; return this.ElemDefenceHasVal; }
		}
	}
	
	/// <summary>
	/// Id 307. It carries only the guild id.
	/// </summary>
	[global::MessageAttribute((ushort)307)]
	[global::ProtoBuf.ProtoContract()]
	public  class CG_GetDividend  {
		private bool GuildIdHasVal = false;
		public  long _GuildId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"GuildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long GuildId
		{
			get { return _GuildId; }
			set {
				_GuildId = value;
				this.GuildIdHasVal = true;
			}
		}
		public bool GuildIdSpecified
		{
			get { var x = this.GuildId; return this.GuildIdHasVal; }
		}
	}
	
	/// <summary>
	/// Id 308. It holds a single result code.
	/// </summary>
	[global::MessageAttribute((ushort)308)]
	[global::ProtoBuf.ProtoContract()]
	public  class GC_GetDividend_Ret  {
		
		private bool ResultHasVal = false;
		public  int _Result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Result
		{
			get { return _Result; }
			set {
				_Result = value;
				this.ResultHasVal = true;
			}
		}
		public bool ResultSpecified
		{
			get { var x = this.Result; return this.ResultHasVal; }
		}
	}
	
	/// <summary>
	/// Id 309. It has no request class paired with it in this range. It carries a repeated mail
	/// list and an optional int Type.
	/// </summary>
	[global::MessageAttribute((ushort)309)]
	[global::ProtoBuf.ProtoContract()]
	public  class GC_Sync_MailData  {
		private bool TypeHasVal = false;
		public  int _Type;
		/// <summary>
		/// Type uses tag 2 although it is declared before Mails, which uses tag 1. Field numbers
		/// rather than declaration order decide how the two are matched on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Type
		{
			get { return _Type; }
			set {
				_Type = value;
				this.TypeHasVal = true;
			}
		}
		public bool TypeSpecified
		{
			get { var x = this.Type; return this.TypeHasVal; }
		}
		
		/// <summary>
		/// The repeated SMDMailData entries under tag 1. The list is never null after construction
		/// and is empty when no mails are sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Mails", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = @"Shark.SMDMailData")]
		public  global::System.Collections.Generic.List<SMDMailData> Mails = new global::System.Collections.Generic.List<SMDMailData>();
		}
	
	/// <summary>
	/// Id 310. Its only member is a required int Result.
	/// </summary>
	[global::MessageAttribute((ushort)310)]
	[global::ProtoBuf.ProtoContract()]
	public  class GC_NewMailNotify  {
		
		private bool ResultHasVal = false;
		public  int _Result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Result
		{
			get { return _Result; }
			set {
				_Result = value;
				this.ResultHasVal = true;
			}
		}
		public bool ResultSpecified
		{
			get { var x = this.Result; return this.ResultHasVal; }
		}
	}
	
	/// <summary>
	/// Id 311. It names one mail by a long MailGuid.
	/// </summary>
	[global::MessageAttribute((ushort)311)]
	[global::ProtoBuf.ProtoContract()]
	public  class CG_OpenMail  {
		private bool MailGuidHasVal = false;
		public  long _MailGuid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"MailGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long MailGuid
		{
			get { return _MailGuid; }
			set {
				_MailGuid = value;
				this.MailGuidHasVal = true;
			}
		}
		public bool MailGuidSpecified
		{
			// False until MailGuid has been assigned, so a default 0 is not reported as specified.
			get { var x = this.MailGuid; return this.MailGuidHasVal; }
		}
	}
	
	/// <summary>
	/// Id 312. It holds a single result code.
	/// </summary>
	[global::MessageAttribute((ushort)312)]
	[global::ProtoBuf.ProtoContract()]
	public  class GC_OpenMail_Ret  {
		
		private bool ResultHasVal = false;
		public  int _Result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Result
		{
			get { return _Result; }
			set {
				_Result = value;
				this.ResultHasVal = true;
			}
		}
		public bool ResultSpecified
		{
			get { var x = this.Result; return this.ResultHasVal; }
		}
	}
	
	/// <summary>
	/// Id 313. Unlike the open request at 311, it takes a list of long MailGuid values, so one
	/// message can name several mails.
	/// </summary>
	[global::MessageAttribute((ushort)313)]
	[global::ProtoBuf.ProtoContract()]
	public  class CG_GetMailAttachment  {
		/// <summary>
		/// A repeated long under tag 1 using TwosComplement varints. An empty list writes no
		/// entries.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"MailGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = @"Shark.long")]
		public  global::System.Collections.Generic.List<long> MailGuid = new System.Collections.Generic.List<long>();
		}
	
	/// <summary>
	/// Id 314. It returns a result code, a required SMDMailData, and a repeated list of
	/// SMDMailAttachment.
	/// </summary>
	[global::MessageAttribute((ushort)314)]
	[global::ProtoBuf.ProtoContract()]
	public  class GC_GetMailAttachment_Ret  {
		
		private bool ResultHasVal = false;
		public  int _Result;
		private bool MailDataHasVal = false;
		public  SMDMailData _MailData= null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Result
		{
			get { return _Result; }
			set {
				_Result = value;
				this.ResultHasVal = true;
			}
		}
		public bool ResultSpecified
		{
			get { var x = this.Result; return this.ResultHasVal; }
		}
		
		/// <summary>
		/// Marked required, yet MailDataSpecified is false while the value is null. Setting the
		/// property to null leaves the member reported as absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"MailData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public SMDMailData MailData
		{
			get { return _MailData; }
			set {
				_MailData = value;
				this.MailDataHasVal = true;
			}
		}
		public bool MailDataSpecified
		{
			get { return this.MailData != null && this.MailDataHasVal; }
		}
		
		/// <summary>
		/// Attachments arrive as a separate repeated list under tag 3, not inside MailData.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"MailAttachments", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = @"Shark.SMDMailAttachment")]
		public  global::System.Collections.Generic.List<SMDMailAttachment> MailAttachments = new global::System.Collections.Generic.List<SMDMailAttachment>();
		}
	
	/// <summary>
	/// Id 315. It has the same single repeated MailGuid member as 313. No _Ret class follows it in
	/// this range.
	/// </summary>
	[global::MessageAttribute((ushort)315)]
	[global::ProtoBuf.ProtoContract()]
	public  class CG_DeleteMail  {
		/// <summary>
		/// Several mail ids can be listed in one message. The list starts empty, and nothing in the
		/// class rejects duplicate ids.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"MailGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = @"Shark.long")]
		public  global::System.Collections.Generic.List<long> MailGuid = new System.Collections.Generic.List<long>();
		}
	
	/// <summary>
	/// Id 316. It carries one int NpcId.
	/// </summary>
	[global::MessageAttribute((ushort)316)]
	[global::ProtoBuf.ProtoContract()]
	public  class CG_LeaveForMailNpc  {
		private bool NpcIdHasVal = false;
		public  int _NpcId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"NpcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int NpcId
		{
			get { return _NpcId; }
			set {
				_NpcId = value;
				this.NpcIdHasVal = true;
			}
		}
		public bool NpcIdSpecified
		{
			get { var x = this.NpcId; return this.NpcIdHasVal; }
		}
	}
	
	/// <summary>
	/// Id 317. It returns a result code and repeats NpcId under tag 2.
	/// </summary>
	[global::MessageAttribute((ushort)317)]
	[global::ProtoBuf.ProtoContract()]
	public  class GC_LeaveForMailNpc_Ret  {
		
		private bool ResultHasVal = false;
		public  int _Result;
		private bool NpcIdHasVal = false;
		public  int _NpcId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Result
		{
			get { return _Result; }
			set {
				_Result = value;
				this.ResultHasVal = true;
			}
		}
		public bool ResultSpecified
		{
			get { var x = this.Result; return this.ResultHasVal; }
		}
		
		/// <summary>
		/// The NpcId in the reply has its own flag, separate from the one in the request class.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"NpcId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int NpcId
		{
			get { return _NpcId; }
			set {
				_NpcId = value;
				this.NpcIdHasVal = true;
			}
		}
		public bool NpcIdSpecified
		{
			get { var x = this.NpcId; return this.NpcIdHasVal; }
		}
	}
	
	/// <summary>
	/// Id 318. It has a single required bool member.
	/// </summary>
	[global::MessageAttribute((ushort)318)]
	[global::ProtoBuf.ProtoContract()]
	public  class GC_PvpEnd  {
		private bool endHasVal = false;
		public  bool _end;
		/// <summary>
		/// A bool with DataFormat.Default is written as a varint 0 or 1. Assigning false through
		/// the setter still marks the member as specified.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"end", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool end
		{
			get { return _end; }
			set {
				_end = value;
				this.endHasVal = true;
			}
		}
		public bool endSpecified
		{
			get { var x = this.end; return this.endHasVal; }
		}
	}
	
	/// <summary>
	/// Id 319. It wraps one SMDPvpMatchData under tag 1.
	/// </summary>
	[global::MessageAttribute((ushort)319)]
	[global::ProtoBuf.ProtoContract()]
	public  class CG_PvpEnroll  {
		private bool PvpMatchDataHasVal = false;
		public  SMDPvpMatchData _PvpMatchData= null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"PvpMatchData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public SMDPvpMatchData PvpMatchData
		{
			get { return _PvpMatchData; }
			set {
				_PvpMatchData = value;
				this.PvpMatchDataHasVal = true;
			}
		}
		public bool PvpMatchDataSpecified
		{
			// False both before assignment and after a null assignment, so a sender must supply a
			// non-null SMDPvpMatchData for the member to count as present.
			get { return this.PvpMatchData != null && this.PvpMatchDataHasVal; }
		}
	}
	
	/// <summary>
	/// Id 320. It returns a result code, a PvpType, and a repeated list of SMDPvpFailureReason.
	/// </summary>
	[global::MessageAttribute((ushort)320)]
	[global::ProtoBuf.ProtoContract()]
	public  class GC_PvpEnroll_Ret  {
		
		private bool ResultHasVal = false;
		public  int _Result;
		private bool PvpTypeHasVal = false;
		public  int _PvpType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Result
		{
			get { return _Result; }
			set {
				_Result = value;
				this.ResultHasVal = true;
			}
		}
		public bool ResultSpecified
		{
			get { var x = this.Result; return this.ResultHasVal; }
		}
		
		/// <summary>
		/// PvpType uses tag 3 although it is declared before Reasons, which uses tag 2. Keep these
		/// numbers if members are reordered.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"PvpType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int PvpType
		{
			get { return _PvpType; }
			set {
				_PvpType = value;
				this.PvpTypeHasVal = true;
			}
		}
		public bool PvpTypeSpecified
		{
			get { var x = this.PvpType; return this.PvpTypeHasVal; }
		}
		
		/// <summary>
		/// The failure reasons under tag 2. The list starts empty and stays empty when the reply
		/// sends none.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Reasons", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = @"Shark.SMDPvpFailureReason")]
		public  global::System.Collections.Generic.List<SMDPvpFailureReason> Reasons = new global::System.Collections.Generic.List<SMDPvpFailureReason>();
		}
	
	/// <summary>
	/// Id 321. It carries the same SMDPvpMatchData member as 319 plus a required int PvpType under
	/// tag 2.
	/// </summary>
	[global::MessageAttribute((ushort)321)]
	[global::ProtoBuf.ProtoContract()]
	public  class CG_PvpMatch  {
		private bool PvpMatchDataHasVal = false;
		public  SMDPvpMatchData _PvpMatchData= null;
		private bool PvpTypeHasVal = false;
		public  int _PvpType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"PvpMatchData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public SMDPvpMatchData PvpMatchData
		{
			get { return _PvpMatchData; }
			set {
				_PvpMatchData = value;
				this.PvpMatchDataHasVal = true;
			}
		}
		public bool PvpMatchDataSpecified
		{
			get { return this.PvpMatchData != null && this.PvpMatchDataHasVal; }
		}
		
		/// <summary>
		/// PvpType here sits at tag 2, while in the reply at 320 it is tag 3. Each class numbers
		/// its members independently.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PvpType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int PvpType
		{
			get { return _PvpType; }
			set {
				_PvpType = value;
				this.PvpTypeHasVal = true;
			}
		}
		public bool PvpTypeSpecified
		{
			get { var x = this.PvpType; return this.PvpTypeHasVal; }
		}
	}
	
}
