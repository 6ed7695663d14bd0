/*
 * Carries one mail as a protobuf-net contract. It holds receiver and mail identifiers, send and
 * validity times, three text fields, an NPC id, state and type codes, level bounds, a score limit
 * and a list of SMDMailAttachment entries. Scalars and strings follow the value-plus-flag pattern,
 * with Specified reporting whether the setter ran and, for strings, whether the value is non-null.
 * The Attachments list has no flag: it starts empty and holds whatever entries are added or
 * decoded. SMDMails gathers a list of these mails.
 */
namespace Shark
{
	using lprocessing;
	using datetime;
	using System.Collections.Generic;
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


	[global::Message((ushort)1854)]
	[global::ProtoBuf.ProtoContract]
	public class SMDMailData 
	{
		private bool ReceiverGuidHasVal; public long _ReceiverGuid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long ReceiverGuid
		{
			get { return _ReceiverGuid; }
			set { _ReceiverGuid = value; ReceiverGuidHasVal = true; }
		}
		public bool ReceiverGuidSpecified
		{
			get { var __ = this.ReceiverGuid; return this.ReceiverGuidHasVal; }
		}

		private bool SendTimeHasVal; public long _SendTime;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public long SendTime
		{
			get { return _SendTime; }
			set { _SendTime = value; SendTimeHasVal = true; }
		}
		public bool SendTimeSpecified
		{
			get { var __ = this.SendTime; return this.SendTimeHasVal; }
		}

		/// <summary>
		/// Desc = null raises DescHasVal, but DescSpecified stays false because a null string is
		/// never counted as specified.
		/// </summary>
		private bool DescHasVal; public string _Desc;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public string Desc
		{
			get { return _Desc; }
			set { _Desc = value; DescHasVal = true; }
		}
		public bool DescSpecified
		{
			get { return DescHasVal && Desc!=null; }
		}

		/// <summary>
		/// Inside this class, the name Title means this string property, not the Resource.Title
		/// type brought in by the using alias.
		/// </summary>
		private bool TitleHasVal; public string _Title;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public string Title
		{
			get { return _Title; }
			set { _Title = value; TitleHasVal = true; }
		}
		public bool TitleSpecified
		{
			get { return TitleHasVal && Title!=null; }
		}

		private bool ContentHasVal; public string _Content;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public string Content
		{
			get { return _Content; }
			set { _Content = value; ContentHasVal = true; }
		}
		public bool ContentSpecified
		{
			get { return ContentHasVal && Content!=null; }
		}
		/// <summary>
		/// Attachments is tag 8 even though it is declared between tags 5 and 6. The tag, not the
		/// declaration order, places it on the wire. The list is created empty, so it is never null
		/// on a new object.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, TypeName = "Shark.SMDMailAttachment")]
		public List<SMDMailAttachment> Attachments = new List<SMDMailAttachment>();

		private bool NpcIdHasVal; public int _NpcId;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public int NpcId
		{
			get { return _NpcId; }
			set { _NpcId = value; NpcIdHasVal = true; }
		}
		public bool NpcIdSpecified
		{
			get { var __ = this.NpcId; return this.NpcIdHasVal; }
		}

		/// <summary>
		/// AttachmentNum is stored on its own, and nothing in this class keeps it equal to
		/// Attachments.Count.
		/// </summary>
		private bool AttachmentNumHasVal; public int _AttachmentNum;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
		public int AttachmentNum
		{
			get { return _AttachmentNum; }
			set { _AttachmentNum = value; AttachmentNumHasVal = true; }
		}
		public bool AttachmentNumSpecified
		{
			get { var __ = this.AttachmentNum; return this.AttachmentNumHasVal; }
		}

		private bool MailStateHasVal; public int _MailState;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true)]
		public int MailState
		{
			get { return _MailState; }
			set { _MailState = value; MailStateHasVal = true; }
		}
		public bool MailStateSpecified
		{
			get { var __ = this.MailState; return this.MailStateHasVal; }
		}

		private bool MailTypeHasVal; public int _MailType;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true)]
		public int MailType
		{
			get { return _MailType; }
			set { _MailType = value; MailTypeHasVal = true; }
		}
		public bool MailTypeSpecified
		{
			get { var __ = this.MailType; return this.MailTypeHasVal; }
		}

		private bool MailGuidHasVal; public long _MailGuid;
		[global::ProtoBuf.ProtoMember(11, IsRequired = true)]
		public long MailGuid
		{
			get { return _MailGuid; }
			set { _MailGuid = value; MailGuidHasVal = true; }
		}
		public bool MailGuidSpecified
		{
			get { var __ = this.MailGuid; return this.MailGuidHasVal; }
		}

		/// <summary>
		/// ValidateTime and the three members after it are marked IsRequired = false. When any of
		/// them is absent from a message, it stays 0 and its Specified property stays false.
		/// </summary>
		private bool ValidateTimeHasVal; public long _ValidateTime;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false)]
		public long ValidateTime
		{
			get { return _ValidateTime; }
			set { _ValidateTime = value; ValidateTimeHasVal = true; }
		}
		public bool ValidateTimeSpecified
		{
			get { var __ = this.ValidateTime; return this.ValidateTimeHasVal; }
		}

		/// <summary>
		/// No rule here keeps LevelStart at or below LevelEnd; both are stored exactly as given.
		/// </summary>
		private bool LevelStartHasVal; public int _LevelStart;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false)]
		public int LevelStart
		{
			get { return _LevelStart; }
			set { _LevelStart = value; LevelStartHasVal = true; }
		}
		public bool LevelStartSpecified
		{
			get { var __ = this.LevelStart; return this.LevelStartHasVal; }
		}

		private bool LevelEndHasVal; public int _LevelEnd;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false)]
		public int LevelEnd
		{
			get { return _LevelEnd; }
			set { _LevelEnd = value; LevelEndHasVal = true; }
		}
		public bool LevelEndSpecified
		{
			get { var __ = this.LevelEnd; return this.LevelEndHasVal; }
		}

		private bool StarCarftScoreLimitHasVal; public int _StarCarftScoreLimit;
		[global::ProtoBuf.ProtoMember(15, IsRequired = false)]
		public int StarCarftScoreLimit
		{
			get { return _StarCarftScoreLimit; }
			set { _StarCarftScoreLimit = value; StarCarftScoreLimitHasVal = true; }
		}
		public bool StarCarftScoreLimitSpecified
		{
			get { var __ = this.StarCarftScoreLimit; return this.StarCarftScoreLimitHasVal; }
		}
	}
}
