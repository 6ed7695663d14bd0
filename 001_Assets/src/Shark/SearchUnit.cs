/*
 * Protobuf contract combining a required SMDFriendMember, a required int, RecommendType, and an
 * optional SMDQQGameData, each paired with a presence flag set by its setter. It is the element
 * type of GC_SearchFriend_Ret.SearchUnits.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(365)]
	[ProtoContract]
	public class SearchUnit
	{
		public SMDFriendMember _FriendMember;

		private bool FriendMemberHasVal;

		public int _RecommendType;

		private bool RecommendTypeHasVal;

		/// <summary>
		/// Explicitly starts null, so QQDataSpecified is false until a non-null value is assigned
		/// through QQData.
		/// </summary>
		public SMDQQGameData _QQData = null;

		private bool QQDataHasVal;
		
		[ProtoMember(1, IsRequired = true)]
		public SMDFriendMember FriendMember
		{
			get
			{
				return this._FriendMember;
			}
			set
			{
				this._FriendMember = value;
				this.FriendMemberHasVal = true;
			}
		}

		/// <summary>
		/// Both reference members need a non-null value and a setter call to count as present.
		/// </summary>
		public bool FriendMemberSpecified
		{
			get
			{
				return this.FriendMember != null && this.FriendMemberHasVal;
			}
		}

		[ProtoMember(2, IsRequired = true)]
		public int RecommendType
		{
			get
			{
				return this._RecommendType;
			}
			set
			{
				this._RecommendType = value;
				this.RecommendTypeHasVal = true;
			}
		}

		public bool RecommendTypeSpecified
		{
			get
			{
				int recommendType = this.RecommendType;
				return this.RecommendTypeHasVal;
			}
		}

		[ProtoMember(3, IsRequired = false)]
		public SMDQQGameData QQData
		{
			get
			{
				return this._QQData;
			}
			set
			{
				this._QQData = value;
				this.QQDataHasVal = true;
			}
		}

		public bool QQDataSpecified
		{
			get
			{
				return this.QQData != null && this.QQDataHasVal;
			}
		}
		
	}
}
