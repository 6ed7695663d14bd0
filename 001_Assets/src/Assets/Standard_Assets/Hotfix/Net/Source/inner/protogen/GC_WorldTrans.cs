/*
 * Carries one scene id as protobuf field 1 under message number 489, with the same layout as
 * CG_WorldTrans, so both decode the same bytes the same way.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)489)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_WorldTrans
	{
		private bool SceneIdHasVal;
		public int _SceneId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "SceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int SceneId
		{
			get { return this._SceneId; }
			set {SceneIdHasVal = true;  this._SceneId = value; }
		}
		public bool SceneIdSpecified
		{
			get { bool ret = ((int)this.SceneId!=default(int)); return SceneIdHasVal;  }
		}
	}
}
