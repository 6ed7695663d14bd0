/*
 * Request message giving an int BossId and a float X and Z position. Each is held in a public
 * backing field with a private flag that only the property setter raises.
 */
using ProtoBuf;

namespace Shark
{
	[Message(983)]
	[ProtoContract]
	public class CG_GoToPosition
	{
		private bool BossIdHasVal = false;
		
		public int _BossId;
		
		[ProtoMember(1, IsRequired = true)]
		public int BossId
		{
			get { return this._BossId; }
			set
			{
				this._BossId = value;
				this.BossIdHasVal = true;
			}
		}
		
		public bool BossIdSpecified
		{
			get { int a = this.BossId; return (this.BossIdHasVal); }
		}
		
		private bool PosXHasVal = false;
		
		public float _PosX;
		
		[ProtoMember(2, IsRequired = true)]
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
			// A position of 0f still counts as specified once assigned, so the flag, not the
			// value, separates the origin from an unset coordinate.
			get { float a = this.PosX; return (this.PosXHasVal); }
		}
		
		private bool PosZHasVal = false;
		
		public float _PosZ;
		
		[ProtoMember(3, IsRequired = true)]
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
