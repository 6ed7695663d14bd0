/*
 * One drop record, message number 803, with nine required fields in tags 1 to 9 and two optional
 * ints in tags 10 and 11. GC_DropNotice_Ret and GC_WorldDropNotice_Ret both carry lists of these
 * records, so a change to its tags changes both replies. The value fields take their Specified
 * result from the setter flag alone, while the two strings also need a non-null value.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)803)]
	[global::ProtoBuf.ProtoContract()]
	public class DropItemNotice
	{
		/// <summary>
		/// Time is a long, so its varint can take up to ten bytes; as an example, tag 1 holding the
		/// value 5 encodes as the two bytes 0x08 0x05.
		/// </summary>
		private bool TimeHasVal;
		public long _Time;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long Time
		{
			get {return _Time;}
			set {_Time = value;
			TimeHasVal = true;}
		}
		public bool TimeSpecified { get {_ = Time; return TimeHasVal;} }

		private bool UserNameHasVal;
		public string _UserName;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public string UserName
		{
			get {return _UserName;}
			set {_UserName = value;
			UserNameHasVal = true;}
		}
		/// <summary>
		/// False when UserName is null even if null was assigned through the setter; UserName =
		/// null raises the flag, but this still returns false.
		/// </summary>
		public bool UserNameSpecified { get {return UserName != null && UserNameHasVal;} }

		private bool UserGuidHasVal;
		public long _UserGuid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public long UserGuid
		{
			get {return _UserGuid;}
			set {_UserGuid = value;
			UserGuidHasVal = true;}
		}
		public bool UserGuidSpecified { get {_ = UserGuid; return UserGuidHasVal;} }

		private bool SceneIdHasVal;
		public int _SceneId;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int SceneId
		{
			get {return _SceneId;}
			set {_SceneId = value;
			SceneIdHasVal = true;}
		}
		public bool SceneIdSpecified { get {_ = SceneId; return SceneIdHasVal;} }

		/// <summary>
		/// MonsterName follows the same null rule as UserName: both the raised flag and a non-null
		/// value are needed for MonsterNameSpecified to be true.
		/// </summary>
		private bool MonsterNameHasVal;
		public string _MonsterName;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public string MonsterName
		{
			get {return _MonsterName;}
			set {_MonsterName = value;
			MonsterNameHasVal = true;}
		}
		public bool MonsterNameSpecified { get {return MonsterName != null && MonsterNameHasVal;} }

		private bool DropTypeHasVal;
		public int _DropType;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public int DropType
		{
			get {return _DropType;}
			set {_DropType = value;
			DropTypeHasVal = true;}
		}
		public bool DropTypeSpecified { get {_ = DropType; return DropTypeHasVal;} }

		private bool FindIDHasVal;
		public long _FindID;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
		public long FindID
		{
			get {return _FindID;}
			set {_FindID = value;
			FindIDHasVal = true;}
		}
		public bool FindIDSpecified { get {_ = FindID; return FindIDHasVal;} }

		private bool ItemCountHasVal;
		public int _ItemCount;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true)]
		public int ItemCount
		{
			get {return _ItemCount;}
			set {_ItemCount = value;
			ItemCountHasVal = true;}
		}
		public bool ItemCountSpecified { get {_ = ItemCount; return ItemCountHasVal;} }

		private bool ItemIdHasVal;
		public int _ItemId;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true)]
		public int ItemId
		{
			get {return _ItemId;}
			set {_ItemId = value;
			ItemIdHasVal = true;}
		}
		public bool ItemIdSpecified { get {_ = ItemId; return ItemIdHasVal;} }

		/// <summary>
		/// WorldServerType and NoticeType are the only optional members; on a record read from a
		/// payload without tags 10 or 11, they keep 0 and their flags stay false.
		/// </summary>
		private bool WorldServerTypeHasVal;
		public int _WorldServerType;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false)]
		public int WorldServerType
		{
			get {return _WorldServerType;}
			set {_WorldServerType = value;
			WorldServerTypeHasVal = true;}
		}
		public bool WorldServerTypeSpecified { get {_ = WorldServerType; return WorldServerTypeHasVal;} }

		private bool NoticeTypeHasVal;
		public int _NoticeType;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false)]
		public int NoticeType
		{
			get {return _NoticeType;}
			set {_NoticeType = value;
			NoticeTypeHasVal = true;}
		}
		public bool NoticeTypeSpecified { get {_ = NoticeType; return NoticeTypeHasVal;} }

	}

}
