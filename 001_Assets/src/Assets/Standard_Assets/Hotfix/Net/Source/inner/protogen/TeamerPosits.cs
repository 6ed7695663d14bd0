/*
 * Describes one teammate as protobuf fields 1 to 5 under message number 492: a long user guid, a
 * leader flag, a scene id and an X and Z float position. GC_RetTeamerPosits carries a list of
 * these. Every member is required, and each Specified property returns a flag that only its setter
 * raises.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)492)]
	[global::ProtoBuf.ProtoContract()]
	public class TeamerPosits
	{
		private bool UserGuidHasVal;
		public long _UserGuid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "UserGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long UserGuid
		{
			get { return this._UserGuid; }
			set {UserGuidHasVal = true;  this._UserGuid = value; }
		}
		public bool UserGuidSpecified
		{
			get { bool ret = ((long)this.UserGuid!=default(long)); return UserGuidHasVal;  }
		}
		private bool IsLeaderHasVal;
		public bool _IsLeader;
		/// <summary>
		/// A bool is written as a one-byte varint, 0 or 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "IsLeader", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool IsLeader
		{
			get { return this._IsLeader; }
			set {IsLeaderHasVal = true;  this._IsLeader = value; }
		}
		public bool IsLeaderSpecified
		{
			// Returns the flag, so an IsLeader set to false still reports true here.
			get { bool ret = ((bool)this.IsLeader!=default(bool)); return IsLeaderHasVal;  }
		}
		private bool SceneIdHasVal;
		public int _SceneId;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "SceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int SceneId
		{
			get { return this._SceneId; }
			set {SceneIdHasVal = true;  this._SceneId = value; }
		}
		public bool SceneIdSpecified
		{
			get { bool ret = ((int)this.SceneId!=default(int)); return SceneIdHasVal;  }
		}
		private bool XHasVal;
		public float _X;
		/// <summary>
		/// X and Z are FixedSize floats, four bytes each, after tag bytes 0x25 and 0x2D.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "X", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float X
		{
			get { return this._X; }
			set {XHasVal = true;  this._X = value; }
		}
		public bool XSpecified
		{
			get { bool ret = ((float)this.X!=default(float)); return XHasVal;  }
		}
		private bool ZHasVal;
		public float _Z;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "Z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float Z
		{
			get { return this._Z; }
			set {ZHasVal = true;  this._Z = value; }
		}
		public bool ZSpecified
		{
			get { bool ret = ((float)this.Z!=default(float)); return ZHasVal;  }
		}
	}
}
