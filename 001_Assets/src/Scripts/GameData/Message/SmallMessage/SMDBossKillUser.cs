/*
 * Protobuf message naming one entry in a kill list: a long Guid and a UserName, each tracked by a
 * set-flag.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(1935)]
	[ProtoContract()]
	public class SMDBossKillUser
	{
		[ProtoMember(1, IsRequired = true)]
		public long Guid
		{
			get
			{
				return _Guid;
			}
			set
			{
				_Guid = value;
				GuidHasVal = true;
			}
		}
		public bool GuidSpecified
		{
			get
			{
				var _ = Guid;
				return GuidHasVal;
			}
		}
		private bool GuidHasVal;
		public long _Guid;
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
		/// Requires a non-null UserName as well as a prior setter call; assigning _UserName
		/// directly leaves it false.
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
	}
}
