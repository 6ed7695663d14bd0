/*
 * Carries a team invitation as a protobuf-net contract of ten optional fields. Each value lives in
 * a public field. Its property setter stores the value and raises a matching internal flag, and
 * the read-only Specified property reports that flag, which protobuf-net takes as the cue to write
 * the member. A value never assigned is left out of the message, while one assigned zero is still
 * sent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	// An invitation into a team (TeamManager.ShowInviteBoard, InviteItem): from a team member, SenderGuid set and
	// UserGuid/UserName the player he wants to bring in; else from team TeamId, with the inviter's UserGuid, UserName,
	// Level, MenPai, Sex and the team's target with its level limits (UserName carries the copy scene id when the
	// invitation comes from a copy scene).
	// No file of the tree gives its message id: it takes the next id above GC_RealmPromote_Ret's (2229).
	[global::Message(2230)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_TeamInvite
	{
		/// <summary>
		/// A new instance has every flag false, so it encodes to an empty message until properties
		/// are assigned. Decoding goes through the setters, so each field that arrives is marked as
		/// present.
		/// </summary>
		public GC_TeamInvite()
		{
		}

		/// <summary>
		/// Assigning this public field directly skips the setter, so the flag stays false and the
		/// value is not written; assign the property instead. The same holds for every underscored
		/// field below.
		/// </summary>
		public int _TeamId;
		/// <summary>
		/// TwosComplement encodes as a plain varint: a small positive id takes one or two bytes,
		/// while any negative value takes ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"TeamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TeamId
		{
			get { return _TeamId; }
			set
			{
				_TeamId = value;
				TeamIdHasVal = true;
			}
		}
		public bool TeamIdSpecified
		{
			get { return TeamIdHasVal; }
		}
		/// <summary>
		/// The flag is only ever raised, never cleared by the code shown, so once set on an
		/// instance the member keeps being written; use a new instance to send a message without
		/// it.
		/// </summary>
		internal bool TeamIdHasVal;
		public long _UserGuid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"UserGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long UserGuid
		{
			get { return _UserGuid; }
			set
			{
				_UserGuid = value;
				UserGuidHasVal = true;
			}
		}
		public bool UserGuidSpecified
		{
			get { return UserGuidHasVal; }
		}
		internal bool UserGuidHasVal;
		public string _UserName;
		/// <summary>
		/// A string assigned null still raises the flag; the assignment, not the value, decides
		/// whether the member counts as present.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"UserName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string UserName
		{
			get { return _UserName; }
			set
			{
				_UserName = value;
				UserNameHasVal = true;
			}
		}
		public bool UserNameSpecified
		{
			get { return UserNameHasVal; }
		}
		internal bool UserNameHasVal;
		public long _SenderGuid;
		/// <summary>
		/// SenderGuid is declared after UserName but has its own number, 4. The numbers, not
		/// declaration order, fix the wire layout, so they must not change while peers rely on
		/// them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"SenderGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long SenderGuid
		{
			get { return _SenderGuid; }
			set
			{
				_SenderGuid = value;
				SenderGuidHasVal = true;
			}
		}
		public bool SenderGuidSpecified
		{
			get { return SenderGuidHasVal; }
		}
		internal bool SenderGuidHasVal;
		public int _Level;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Level
		{
			get { return _Level; }
			set
			{
				_Level = value;
				LevelHasVal = true;
			}
		}
		public bool LevelSpecified
		{
			get { return LevelHasVal; }
		}
		internal bool LevelHasVal;
		public int _MenPai;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"MenPai", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MenPai
		{
			get { return _MenPai; }
			set
			{
				_MenPai = value;
				MenPaiHasVal = true;
			}
		}
		public bool MenPaiSpecified
		{
			get { return MenPaiHasVal; }
		}
		internal bool MenPaiHasVal;
		public int _Sex;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Sex
		{
			get { return _Sex; }
			set
			{
				_Sex = value;
				SexHasVal = true;
			}
		}
		public bool SexSpecified
		{
			get { return SexHasVal; }
		}
		internal bool SexHasVal;
		public int _TeamTargetId;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"TeamTargetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TeamTargetId
		{
			get { return _TeamTargetId; }
			set
			{
				_TeamTargetId = value;
				TeamTargetIdHasVal = true;
			}
		}
		public bool TeamTargetIdSpecified
		{
			get { return TeamTargetIdHasVal; }
		}
		internal bool TeamTargetIdHasVal;
		public int _MinLimit;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"MinLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MinLimit
		{
			get { return _MinLimit; }
			set
			{
				_MinLimit = value;
				MinLimitHasVal = true;
			}
		}
		public bool MinLimitSpecified
		{
			get { return MinLimitHasVal; }
		}
		internal bool MinLimitHasVal;
		public int _MaxLimit;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"MaxLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MaxLimit
		{
			get { return _MaxLimit; }
			set
			{
				_MaxLimit = value;
				MaxLimitHasVal = true;
			}
		}
		public bool MaxLimitSpecified
		{
			get { return MaxLimitHasVal; }
		}
		internal bool MaxLimitHasVal;
	}
}
