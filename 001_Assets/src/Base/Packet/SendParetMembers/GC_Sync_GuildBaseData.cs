/*
 * Carries ten values as required protobuf-net fields 1 to 10 of message number 225: a long id, a
 * string name, an SMDGuildAlert object and seven ints. Each property setter stores into a public
 * backing field and raises a private HasVal flag, and the Specified property reads that flag; the
 * flags start false and are never lowered. Decoding assigns through the properties, so every field
 * present on the wire marks itself specified.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)225)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_Sync_GuildBaseData
	{
		private bool GuildIdHasVal = false;
		public long _GuildId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long GuildId
		{
			get { return _GuildId; }
			set { _GuildId = value;GuildIdHasVal = true; }
		}
		public bool GuildIdSpecified
		{
			get { return (this.GuildId != null && GuildIdHasVal); }
		}

		private bool GuildNameHasVal = false;
		public string _GuildName;
		/// <summary>
		/// For this string the Specified check also needs a non-null value, so setting GuildName to
		/// null leaves GuildNameSpecified false even though the flag is raised.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public string GuildName
		{
			get { return _GuildName; }
			set { _GuildName = value;GuildNameHasVal = true; }
		}
		public bool GuildNameSpecified
		{
			get { return (this.GuildName != null && GuildNameHasVal); }
		}

		private bool GuildPositionHasVal = false;
		public int _GuildPosition;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int GuildPosition
		{
			get { return _GuildPosition; }
			set { _GuildPosition = value;GuildPositionHasVal = true; }
		}
		public bool GuildPositionSpecified
		{
			get { return (this.GuildPosition != null && GuildPositionHasVal); }
		}

		private bool GuildSceneInstIdHasVal = false;
		public int _GuildSceneInstId;
		/// <summary>
		/// Shares its name and int type with CG_EnterGuildScene.GuildSceneInstId, but sits at field
		/// 4 here rather than 2.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int GuildSceneInstId
		{
			get { return _GuildSceneInstId; }
			set { _GuildSceneInstId = value;GuildSceneInstIdHasVal = true; }
		}
		public bool GuildSceneInstIdSpecified
		{
			get { return (this.GuildSceneInstId != null && GuildSceneInstIdHasVal); }
		}

		private bool GuildAlertHasVal = false;
		public SMDGuildAlert _GuildAlert;
		/// <summary>
		/// protobuf-net encodes the nested SMDGuildAlert as a sub-message; as with the string, a
		/// null value makes GuildAlertSpecified false.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public SMDGuildAlert GuildAlert
		{
			get { return _GuildAlert; }
			set { _GuildAlert = value;GuildAlertHasVal = true; }
		}
		public bool GuildAlertSpecified
		{
			get { return (this.GuildAlert != null && GuildAlertHasVal); }
		}

		private bool CurContributeHasVal = false;
		public int _CurContribute;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public int CurContribute
		{
			get { return _CurContribute; }
			set { _CurContribute = value;CurContributeHasVal = true; }
		}
		public bool CurContributeSpecified
		{
			get { return (this.CurContribute != null && CurContributeHasVal); }
		}

		private bool FrozenContributeHasVal = false;
		public int _FrozenContribute;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
		public int FrozenContribute
		{
			get { return _FrozenContribute; }
			set { _FrozenContribute = value;FrozenContributeHasVal = true; }
		}
		public bool FrozenContributeSpecified
		{
			get { return (this.FrozenContribute != null && FrozenContributeHasVal); }
		}

		private bool GuildLevelHasVal = false;
		public int _GuildLevel;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true)]
		public int GuildLevel
		{
			get { return _GuildLevel; }
			set { _GuildLevel = value;GuildLevelHasVal = true; }
		}
		public bool GuildLevelSpecified
		{
			get { return (this.GuildLevel != null && GuildLevelHasVal); }
		}

		private bool DataTypeHasVal = false;
		public int _DataType;
		/// <summary>
		/// Read and written as a plain int; nothing in this class limits its range or maps it to
		/// named cases.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = true)]
		public int DataType
		{
			get { return _DataType; }
			set { _DataType = value;DataTypeHasVal = true; }
		}
		public bool DataTypeSpecified
		{
			get { return (this.DataType != null && DataTypeHasVal); }
		}

		private bool GuildCapitalHasVal = false;
		/// <summary>
		/// Like the other int fields, IsRequired makes protobuf-net write it even when it is 0.
		/// </summary>
		public int _GuildCapital;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true)]
		public int GuildCapital
		{
			get { return _GuildCapital; }
			set { _GuildCapital = value;GuildCapitalHasVal = true; }
		}
		public bool GuildCapitalSpecified
		{
			get { return (this.GuildCapital != null && GuildCapitalHasVal); }
		}

	}
}
