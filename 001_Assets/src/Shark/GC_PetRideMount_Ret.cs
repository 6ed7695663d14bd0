/*
 * Protobuf contract with two required ints, ObjId and CharMountId, and an optional float,
 * MoveSpeed. Each is stored in a public field beside a private presence flag.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(351)]
	[ProtoContract]
	public class GC_PetRideMount_Ret
	{
		public int _ObjId;

		private bool ObjIdHasVal;

		public int _CharMountId;

		private bool CharMountIdHasVal;

		public float _MoveSpeed;

		private bool MoveSpeedHasVal;
		
		[ProtoMember(1, IsRequired = true)]
		public int ObjId
		{
			get
			{
				return this._ObjId;
			}
			set
			{
				this._ObjId = value;
				this.ObjIdHasVal = true;
			}
		}

		public bool ObjIdSpecified
		{
			get
			{
				int objId = this.ObjId;
				return this.ObjIdHasVal;
			}
		}

		[ProtoMember(2, IsRequired = true)]
		public int CharMountId
		{
			get
			{
				return this._CharMountId;
			}
			set
			{
				this._CharMountId = value;
				this.CharMountIdHasVal = true;
			}
		}

		public bool CharMountIdSpecified
		{
			get
			{
				int charMountId = this.CharMountId;
				return this.CharMountIdHasVal;
			}
		}

		/// <summary>
		/// Optional: a sender that never calls this setter leaves MoveSpeedSpecified false, so
		/// protobuf-net can omit the member.
		/// </summary>
		[ProtoMember(3, IsRequired = false)]
		public float MoveSpeed
		{
			get
			{
				return this._MoveSpeed;
			}
			set
			{
				this._MoveSpeed = value;
				this.MoveSpeedHasVal = true;
			}
		}

		/// <summary>
		/// Returns only the flag, so a speed explicitly set to 0f still reports present.
		/// </summary>
		public bool MoveSpeedSpecified
		{
			get
			{
				float moveSpeed = this.MoveSpeed;
				return this.MoveSpeedHasVal;
			}
		}
		
	}
}
