/*
 * Protobuf message for one player entry: a long UserGuid, a UserName, three int lists, a bool
 * IsGet, five required ints (MenPai through level) and a ColorEggIndex int list. Each non-list
 * property sets a private flag in its setter and reports it through a Specified property. The
 * Specified check for the string property also requires a non-null value.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
	[global::MessageAttribute(1928)]
	[ProtoContract()]
	public class SMDYunGouPlayerData
	{
		[ProtoMember(1, IsRequired = true)]
		public long UserGuid
		{
			get
			{
				return _UserGuid;
			}
			set
			{
				_UserGuid = value;
				UserGuidHasVal = true;
			}
		}
		public bool UserGuidSpecified
		{
			get
			{
				var _ = UserGuid;
				return UserGuidHasVal;
			}
		}
		private bool UserGuidHasVal;
		public long _UserGuid;
		[ProtoMember(2, IsRequired = true)]
		public string UserName
		{
			get
			{
				return _UserName;
			}
			set
			{
				_UserName = value;
				UserNameHasVal = true;
			}
		}
		/// <summary>
		/// After UserName = null the flag is set, but this returns false.
		/// </summary>
		public bool UserNameSpecified
		{
			get
			{
				return UserName != null && UserNameHasVal;
			}
		}
		private bool UserNameHasVal;
		public string _UserName;
		/// <summary>
		/// BuyIndex, CurItemId and CurItemCount at tags 3 to 5 are separate lists; nothing in this
		/// class keeps their lengths equal.
		/// </summary>
		[ProtoMember(3, TypeName = "Shark.int")]
		public List<int> BuyIndex = new List<int>();
		[ProtoMember(4, TypeName = "Shark.int")]
		public List<int> CurItemId = new List<int>();
		[ProtoMember(5, TypeName = "Shark.int")]
		public List<int> CurItemCount = new List<int>();
		/// <summary>
		/// Once IsGet = false is assigned, IsGetSpecified still becomes true, which the bare bool
		/// could not show.
		/// </summary>
		[ProtoMember(6, IsRequired = true)]
		public bool IsGet
		{
			get
			{
				return _IsGet;
			}
			set
			{
				_IsGet = value;
				IsGetHasVal = true;
			}
		}
		public bool IsGetSpecified
		{
			get
			{
				var _ = IsGet;
				return IsGetHasVal;
			}
		}
		private bool IsGetHasVal;
		public bool _IsGet;
		[ProtoMember(7, IsRequired = true)]
		public int MenPai
		{
			get
			{
				return _MenPai;
			}
			set
			{
				_MenPai = value;
				MenPaiHasVal = true;
			}
		}
		public bool MenPaiSpecified
		{
			get
			{
				var _ = MenPai;
				return MenPaiHasVal;
			}
		}
		private bool MenPaiHasVal;
		public int _MenPai;
		[ProtoMember(8, IsRequired = true)]
		public int BigGiftItemId
		{
			get
			{
				return _BigGiftItemId;
			}
			set
			{
				_BigGiftItemId = value;
				BigGiftItemIdHasVal = true;
			}
		}
		public bool BigGiftItemIdSpecified
		{
			get
			{
				var _ = BigGiftItemId;
				return BigGiftItemIdHasVal;
			}
		}
		private bool BigGiftItemIdHasVal;
		public int _BigGiftItemId;
		[ProtoMember(9, IsRequired = true)]
		public int Sex
		{
			get
			{
				return _Sex;
			}
			set
			{
				_Sex = value;
				SexHasVal = true;
			}
		}
		public bool SexSpecified
		{
			get
			{
				var _ = Sex;
				return SexHasVal;
			}
		}
		private bool SexHasVal;
		public int _Sex;
		/// <summary>
		/// vip and level use lowercase names, so their flags and Specified properties are
		/// vipHasVal, vipSpecified, levelHasVal and levelSpecified; renaming a property means
		/// renaming its Specified partner to match.
		/// </summary>
		[ProtoMember(10, IsRequired = true)]
		public int vip
		{
			get
			{
				return _vip;
			}
			set
			{
				_vip = value;
				vipHasVal = true;
			}
		}
		public bool vipSpecified
		{
			get
			{
				var _ = vip;
				return vipHasVal;
			}
		}
		private bool vipHasVal;
		public int _vip;
		[ProtoMember(11, IsRequired = true)]
		public int level
		{
			get
			{
				return _level;
			}
			set
			{
				_level = value;
				levelHasVal = true;
			}
		}
		public bool levelSpecified
		{
			get
			{
				var _ = level;
				return levelHasVal;
			}
		}
		private bool levelHasVal;
		public int _level;
		/// <summary>
		/// ColorEggIndex is the last member, at tag 12, and like the other lists it starts empty.
		/// </summary>
		[ProtoMember(12, TypeName = "Shark.int")]
		public List<int> ColorEggIndex = new List<int>();
	}
}
