/*
 * Protobuf message carrying a long UserGuid and a ScheduleId string, each with a flag recording
 * whether its setter has run.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(1931)]
	[ProtoContract()]
	public class SMDClearPushData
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
		public string ScheduleId
		{
			get
			{
				return _ScheduleId;
			}
			set
			{
				_ScheduleId = value;
				ScheduleIdHasVal = true;
			}
		}
		/// <summary>
		/// False if ScheduleId was never assigned through the property or currently holds null;
		/// both conditions are checked on every read.
		/// </summary>
		public bool ScheduleIdSpecified
		{
			get
			{
				return ScheduleId != null && ScheduleIdHasVal;
			}
		}
		private bool ScheduleIdHasVal;
		public string _ScheduleId;
	}
}
