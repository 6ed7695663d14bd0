/*
 * Message id 1362 wrapping one optional SMDEquipFusionData. EquipFusionDataSpecified is true only
 * when the setter was used and the value is not null.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)1362)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_EquipFusion
	{
		private bool EquipFusionDataHasVal;
		public SMDEquipFusionData _EquipFusionData;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
		public SMDEquipFusionData EquipFusionData
		{
			get { return _EquipFusionData;}
			set { _EquipFusionData=value;EquipFusionDataHasVal=true;}
		}
		public bool EquipFusionDataSpecified
		{
			get { return EquipFusionData != null && EquipFusionDataHasVal; }
		}
	}

}
