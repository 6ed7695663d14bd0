/*
 * Carries one teleporter id as protobuf field 1 under message number 507.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)507)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_ActiveTeleporter
	{
		/// <summary>
		/// Starts false and only the setter raises it, so a fresh instance reports
		/// SceneTeleporterIdSpecified as false even though the id reads 0.
		/// </summary>
		private bool SceneTeleporterIdHasVal;
		public int _SceneTeleporterId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "SceneTeleporterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int SceneTeleporterId
		{
			get { return this._SceneTeleporterId; }
			set {SceneTeleporterIdHasVal = true;  this._SceneTeleporterId = value; }
		}
		public bool SceneTeleporterIdSpecified
		{
			get { bool ret = ((int)this.SceneTeleporterId!=default(int)); return SceneTeleporterIdHasVal;  }
		}
	}
}
