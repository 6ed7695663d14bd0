/*
 * Holds a single scene buff id for protobuf-net as field 1, tagged with message number 500, and
 * records whether the id was ever set through the property.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)500)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_ActiveSceneBuff
	{
		private bool SceneBuffIdHasVal;
		public int _SceneBuffId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "SceneBuffId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int SceneBuffId
		{
			get { return this._SceneBuffId; }
			set {SceneBuffIdHasVal = true;  this._SceneBuffId = value; }
		}
		public bool SceneBuffIdSpecified
		{
			get { bool ret = ((int)this.SceneBuffId!=default(int)); return SceneBuffIdHasVal;  }
		}
	}
}
