/*
 * Defines three protobuf-net message contracts with int members; the last also has an optional int
 * and an optional string. Each member uses the same pattern as the other messages: a setter raises
 * a private HasVal flag, and a read-only Specified property returns it for protobuf-net to check
 * before writing. The string member's Specified property additionally requires a non-null value,
 * so a null string is never written even after assignment.
 */
namespace Shark
{
	using global::System;
	using global::System.Collections.Generic;
	using ProtoBuf;
	using global::ProtoBuf.Meta;

[MessageAttribute((ushort)35)]
[ProtoContract]
public class CG_SKILL_USE
	{
		
		private bool skillIdHasVal = false;
		public int _skillId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int skillId
		{
			get { return _skillId; }
			set { _skillId = value; skillIdHasVal=true;}
		}
		public bool skillIdSpecified
		{
			get { int a = this.skillId; return skillIdHasVal; }
		}

		/// <summary>
		/// Required at tag 2. Assigning 0 through the property still marks it specified, so the 0
		/// is written.
		/// </summary>
		private bool targetIdHasVal = false;
		public int _targetId = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int targetId
		{
			get { return _targetId; }
			set { _targetId = value; targetIdHasVal=true;}
		}
		public bool targetIdSpecified
		{
			get { int a = this.targetId; return targetIdHasVal; }
		}
	}
[MessageAttribute((ushort)36)]
[ProtoContract]
public class GC_CDTIME_UPDATE
	{
		
		private bool CDTimeIdHasVal = false;
		public int _CDTimeId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int CDTimeId
		{
			get { return _CDTimeId; }
			set { _CDTimeId = value; CDTimeIdHasVal=true;}
		}
		public bool CDTimeIdSpecified
		{
			get { int a = this.CDTimeId; return CDTimeIdHasVal; }
		}

		/// <summary>
		/// An int at tag 2. No unit or range is applied here, and a negative value is stored and
		/// written as given.
		/// </summary>
		private bool CDTimeHasVal = false;
		public int _CDTime = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int CDTime
		{
			get { return _CDTime; }
			set { _CDTime = value; CDTimeHasVal=true;}
		}
		public bool CDTimeSpecified
		{
			get { int a = this.CDTime; return CDTimeHasVal; }
		}
	}
[MessageAttribute((ushort)37)]
[ProtoContract]
public class GC_RET_USE_SKILL
	{
		
		private bool skillIdHasVal = false;
		public int _skillId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int skillId
		{
			get { return _skillId; }
			set { _skillId = value; skillIdHasVal=true;}
		}
		public bool skillIdSpecified
		{
			get { int a = this.skillId; return skillIdHasVal; }
		}

		private bool senderIdHasVal = false;
		public int _senderId = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int senderId
		{
			get { return _senderId; }
			set { _senderId = value; senderIdHasVal=true;}
		}
		public bool senderIdSpecified
		{
			get { int a = this.senderId; return senderIdHasVal; }
		}

		/// <summary>
		/// Spelled TargetId with a capital T, unlike targetId in CG_SKILL_USE, so code copying
		/// between the two must map the names by hand. Both use the int type.
		/// </summary>
		private bool TargetIdHasVal = false;
		public int _TargetId = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int TargetId
		{
			get { return _TargetId; }
			set { _TargetId = value; TargetIdHasVal=true;}
		}
		public bool TargetIdSpecified
		{
			get { int a = this.TargetId; return TargetIdHasVal; }
		}

		/// <summary>
		/// Optional at tag 4. Left unassigned, it stays out of the message and decodes as 0 with
		/// skillfailTypeSpecified false, which separates a missing value from a sent 0.
		/// </summary>
		private bool skillfailTypeHasVal = false;
		public int _skillfailType = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false)]
		public int skillfailType
		{
			get { return _skillfailType; }
			set { _skillfailType = value; skillfailTypeHasVal=true;}
		}
		public bool skillfailTypeSpecified
		{
			get { int a = this.skillfailType; return skillfailTypeHasVal; }
		}

		private bool skillnameHasVal = false;
		/// <summary>
		/// default(string) is null, so on a new instance skillnameSpecified returns false.
		/// </summary>
		public string _skillname = default(string);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false)]
		public string skillname
		{
			get { return _skillname; }
			set { _skillname = value; skillnameHasVal=true;}
		}
		/// <summary>
		/// Checks both conditions: skillname = null sets the flag, but this still returns false, so
		/// tag 5 is skipped. Only a non-null value that was assigned through the setter is written.
		/// </summary>
		public bool skillnameSpecified {
			get { return skillname != null && skillnameHasVal; }
		}
	}
}
