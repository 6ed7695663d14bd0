/*
 * Message id 1357 with one required SMDGuildWarehouse. GuildWarehouseSpecified needs both a setter
 * call and a non-null value before protobuf-net writes it.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)1357)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_GuildWarehouseAutoDelete_Ret
	{
		private bool GuildWarehouseHasVal;
		public SMDGuildWarehouse _GuildWarehouse;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public SMDGuildWarehouse GuildWarehouse
		{
			get { return _GuildWarehouse;}
			set { _GuildWarehouse=value;GuildWarehouseHasVal=true;}
		}
		public bool GuildWarehouseSpecified
		{
			get { return GuildWarehouse != null && GuildWarehouseHasVal; }
		}
	}

}
