/*
 * Message body with two optional nested values, vMissionData and vPropData. Each is written only
 * when it has been assigned and is non-null.
 */
using ProtoBuf;


namespace Shark
{
	[Message(1476)]
	[ProtoContract]
	public class GC_UpdateWanGuData
	{
		/// <summary>
		/// Either field may be absent when a body is received, so check vMissionDataSpecified or
		/// null before reading its contents.
		/// </summary>
		private bool vMissionDataHasVal = false;
		public SMDWanGuQiBaoMissionData _vMissionData;
		[ProtoMember(1, IsRequired = false)]
		public SMDWanGuQiBaoMissionData vMissionData
		{
			get { return _vMissionData; }
			set { _vMissionData = value;vMissionDataHasVal = true; }
		}
		public bool vMissionDataSpecified { get { return vMissionData != null && vMissionDataHasVal;} }
		private bool vPropDataHasVal = false;
		public SMDWanGuQiBaoPropData _vPropData;
		[ProtoMember(2, IsRequired = false)]
		public SMDWanGuQiBaoPropData vPropData
		{
			get { return _vPropData; }
			set { _vPropData = value;vPropDataHasVal = true; }
		}
		public bool vPropDataSpecified { get { return vPropData != null && vPropDataHasVal;} }
	}
}
