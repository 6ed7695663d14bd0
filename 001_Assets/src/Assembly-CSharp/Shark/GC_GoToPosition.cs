/*
 * Message giving a scene id, a scene instance id and a float X and Z position, all required. Each
 * property setter stores its value and raises a private flag that the matching Specified property
 * returns.
 */
using ProtoBuf;

namespace Shark
{
	[Message(984)]
	[ProtoContract]
	public class GC_GoToPosition
	{
		private bool SceneIdHasVal = false;
		
		public int _SceneId;
		
		[ProtoMember(1, IsRequired = true)]
		public int SceneId
		{
			get { return this._SceneId; }
			set
			{
				this._SceneId = value;
				this.SceneIdHasVal = true;
			}
		}
		
		public bool SceneIdSpecified
		{
			get { int a = this.SceneId; return (this.SceneIdHasVal); }
		}
		
		private bool SceneInstIdHasVal = false;
		
		public int _SceneInstId;
		
		[ProtoMember(2, IsRequired = true)]
		public int SceneInstId
		{
			get { return this._SceneInstId; }
			set
			{
				this._SceneInstId = value;
				this.SceneInstIdHasVal = true;
			}
		}
		
		public bool SceneInstIdSpecified
		{
			get { int a = this.SceneInstId; return (this.SceneInstIdHasVal); }
		}
		
		private bool PosXHasVal = false;
		
		/// <summary>
		/// Public backing field; writing it directly skips the flag, so PosXSpecified stays false
		/// even though a value is stored.
		/// </summary>
		public float _PosX;
		
		[ProtoMember(3, IsRequired = true)]
		public float PosX
		{
			get { return this._PosX; }
			set
			{
				this._PosX = value;
				this.PosXHasVal = true;
			}
		}
		
		public bool PosXSpecified
		{
			get { float a = this.PosX; return (this.PosXHasVal); }
		}
		
		private bool PosZHasVal = false;
		
		public float _PosZ;
		
		/// <summary>
		/// Field 4 here, one higher than PosZ in the go-to request, because the two scene ids take
		/// fields 1 and 2.
		/// </summary>
		[ProtoMember(4, IsRequired = true)]
		public float PosZ
		{
			get { return this._PosZ; }
			set
			{
				this._PosZ = value;
				this.PosZHasVal = true;
			}
		}
		
		public bool PosZSpecified
		{
			get { float a = this.PosZ; return (this.PosZHasVal); }
		}
		
	}
	
}
