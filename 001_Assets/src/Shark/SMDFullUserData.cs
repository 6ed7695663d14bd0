/*
 * Message 1804 that bundles seven required sub-objects, from basedata to friend, as protobuf
 * fields 1 to 7. Every property setter marks a private flag. Each Specified property is true only
 * when that flag is set and the current value is not null.
 */
using ProtoBuf;

namespace Shark
{
	/// <summary>
	/// 玩家全部数据
	/// </summary>
	[global::MessageAttribute((ushort)1804)]
	[global::ProtoBuf.ProtoContract()]
	public class SMDFullUserData 
	{

        private bool basedataHasVal;
		/// <summary>
		/// Public field; writing it directly skips the flag, so basedataSpecified stays false even
		/// for a non-null value.
		/// </summary>
		public SMDBaseData _basedata;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true)]
		public SMDBaseData basedata
		{
			get {return _basedata;}
			set {_basedata = value;basedataHasVal = true;}
		}
		/// <summary>
		/// Assigning null still sets the flag, yet this returns false: after basedata = null,
		/// basedataHasVal is true but the basedata != null check fails.
		/// </summary>
		public bool basedataSpecified
		{
			get {
			 return basedata != null && basedataHasVal;}
		}

        private bool bytesdataHasVal;
		public SMDBytesData _bytesdata;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true)]
		public SMDBytesData bytesdata
		{
			get {return _bytesdata;}
			set {_bytesdata = value;bytesdataHasVal = true;}
		}
		public bool bytesdataSpecified
		{
			get {
			 return bytesdata != null && bytesdataHasVal;}
		}

        private bool missionHasVal;
		public SMDMission _mission;
		[global::ProtoBuf.ProtoMember(3, IsRequired=true)]
		public SMDMission mission
		{
			get {return _mission;}
			set {_mission = value;missionHasVal = true;}
		}
		public bool missionSpecified
		{
			get {
			 return mission != null && missionHasVal;}
		}

        private bool bagHasVal;
		public SMDComItemBag _bag;
		[global::ProtoBuf.ProtoMember(4, IsRequired=true)]
		public SMDComItemBag bag
		{
			get {return _bag;}
			set {_bag = value;bagHasVal = true;}
		}
		public bool bagSpecified
		{
			get {
			 return bag != null && bagHasVal;}
		}

        private bool binarydataHasVal;
		public SMDUserBinaryData _binarydata;
		[global::ProtoBuf.ProtoMember(5, IsRequired=true)]
		public SMDUserBinaryData binarydata
		{
			get {return _binarydata;}
			set {_binarydata = value;binarydataHasVal = true;}
		}
		public bool binarydataSpecified
		{
			get {
			 return binarydata != null && binarydataHasVal;}
		}

        private bool auctionHasVal;
		public SMDAuction _auction;
		[global::ProtoBuf.ProtoMember(6, IsRequired=true)]
		public SMDAuction auction
		{
			get {return _auction;}
			set {_auction = value;auctionHasVal = true;}
		}
		public bool auctionSpecified
		{
			get {
			 return auction != null && auctionHasVal;}
		}

        private bool friendHasVal;
		public SMDFriend _friend;
		[global::ProtoBuf.ProtoMember(7, IsRequired=true)]
		public SMDFriend friend
		{
			get {return _friend;}
			set {_friend = value;friendHasVal = true;}
		}
		/// <summary>
		/// Follows the same null-and-flag rule as the other six sub-objects. An instance built with
		/// no assignments reports false for all seven.
		/// </summary>
		public bool friendSpecified
		{
			get {
			 return friend != null && friendHasVal;}
		}
	}
}
