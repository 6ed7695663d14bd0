/*
 * Defines message 1000, a drop notice that pairs a DropItemNotice with a ChatShowEquip and adds an
 * IsTop bool, a NoticeType int and a WorldServerType int. Each member keeps its own has-value
 * flag, set only through its property setter.
 */
using ProtoBuf;

namespace Shark
{
	[MessageAttribute((ushort)1000)]
	[ProtoContract()]
	public  class SS_WorldDropNotice
	{
		private bool NoticeHasVal = false;
		public  DropItemNotice _Notice;
		[ProtoMember(1,IsRequired = true)]
		public  DropItemNotice Notice
		{
			get {return _Notice;}
			set{
				_Notice = value;
				NoticeHasVal = true;
			}
		}
		public bool NoticeSpecified
		{
			// Notice and ChatEquip are the two object members. Each reports false when null,
			// whatever its flag says.
			get { return Notice != null && NoticeHasVal;}
		}
		private bool ChatEquipHasVal = false;
		public  ChatShowEquip _ChatEquip;
		[ProtoMember(2,IsRequired = true)]
		public  ChatShowEquip ChatEquip
		{
			get {return _ChatEquip;}
			set{
				_ChatEquip = value;
				ChatEquipHasVal = true;
			}
		}
		public bool ChatEquipSpecified
		{
			get { return ChatEquip != null && ChatEquipHasVal;}
		}
		private bool IsTopHasVal = false;
		public  bool _IsTop;
		[ProtoMember(3,IsRequired = true)]
		public  bool IsTop
		{
			get {return _IsTop;}
			set{
				_IsTop = value;
				IsTopHasVal = true;
			}
		}
		public bool IsTopSpecified
		{
			// IsTop = false assigned through the setter reports true. An untouched IsTop also
			// reads false but reports false.
			get { var tmp = IsTop; return IsTopHasVal;}
		}
		private bool NoticeTypeHasVal = false;
		public  int _NoticeType;
		[ProtoMember(4,IsRequired = true)]
		public  int NoticeType
		{
			get {return _NoticeType;}
			set{
				_NoticeType = value;
				NoticeTypeHasVal = true;
			}
		}
		public bool NoticeTypeSpecified
		{
			// NoticeType is a raw int; the code places no limit on its values.
			get { var tmp = NoticeType; return NoticeTypeHasVal;}
		}
		private bool WorldServerTypeHasVal = false;
		public  int _WorldServerType;
		[ProtoMember(5,IsRequired = true)]
		public  int WorldServerType
		{
			get {return _WorldServerType;}
			set{
				_WorldServerType = value;
				WorldServerTypeHasVal = true;
			}
		}
		public bool WorldServerTypeSpecified
		{
			get { var tmp = WorldServerType; return WorldServerTypeHasVal;}
		}
		
	}
}
