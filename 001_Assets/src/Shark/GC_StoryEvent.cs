/*
 * Protobuf contract of nine optional members: StoryAnimationId, ObjId, NpcPaoPaoId,
 * NpcAnimationId, ClientStoryId, EffectId and ObjRoleBaseId as ints, plus the floats EffectPosX
 * and EffectPosZ. All nine use IsRequired = false. Each has a private presence flag that only its
 * setter sets. After protobuf-net decodes a message through the setters, a true Specified value
 * means that member was on the wire, while an unsent member reads as 0 with Specified false.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(360)]
	[ProtoContract]
	public class GC_StoryEvent
	{
		/// <summary>
		/// Public backing field. Writing it directly skips StoryAnimationIdHasVal, so
		/// StoryAnimationIdSpecified would still report false.
		/// </summary>
		public int _StoryAnimationId;

		private bool StoryAnimationIdHasVal;

		public int _ObjId;

		private bool ObjIdHasVal;

		public int _NpcPaoPaoId;

		private bool NpcPaoPaoIdHasVal;

		public int _NpcAnimationId;

		private bool NpcAnimationIdHasVal;

		public int _ClientStoryId;

		private bool ClientStoryIdHasVal;

		public int _EffectId;

		private bool EffectIdHasVal;

		/// <summary>
		/// Only X and Z are carried; this message has no Y coordinate member.
		/// </summary>
		public float _EffectPosX;

		private bool EffectPosXHasVal;

		public float _EffectPosZ;

		private bool EffectPosZHasVal;

		public int _ObjRoleBaseId;

		private bool ObjRoleBaseIdHasVal;
		
		/// <summary>
		/// Tag 1. Like every member here it is optional, so the getter returns 0 when the value was
		/// never set.
		/// </summary>
		[ProtoMember(1, IsRequired = false)]
		public int StoryAnimationId
		{
			get
			{
				return this._StoryAnimationId;
			}
			set
			{
				this._StoryAnimationId = value;
				this.StoryAnimationIdHasVal = true;
			}
		}

		public bool StoryAnimationIdSpecified
		{
			get
			{
				int storyAnimationId = this.StoryAnimationId;
				return this.StoryAnimationIdHasVal;
			}
		}

		[ProtoMember(2, IsRequired = false)]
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

		[ProtoMember(3, IsRequired = false)]
		public int NpcPaoPaoId
		{
			get
			{
				return this._NpcPaoPaoId;
			}
			set
			{
				this._NpcPaoPaoId = value;
				this.NpcPaoPaoIdHasVal = true;
			}
		}

		public bool NpcPaoPaoIdSpecified
		{
			get
			{
				int npcPaoPaoId = this.NpcPaoPaoId;
				return this.NpcPaoPaoIdHasVal;
			}
		}

		[ProtoMember(4, IsRequired = false)]
		public int NpcAnimationId
		{
			get
			{
				return this._NpcAnimationId;
			}
			set
			{
				this._NpcAnimationId = value;
				this.NpcAnimationIdHasVal = true;
			}
		}

		public bool NpcAnimationIdSpecified
		{
			get
			{
				int npcAnimationId = this.NpcAnimationId;
				return this.NpcAnimationIdHasVal;
			}
		}

		[ProtoMember(5, IsRequired = false)]
		public int ClientStoryId
		{
			get
			{
				return this._ClientStoryId;
			}
			set
			{
				this._ClientStoryId = value;
				this.ClientStoryIdHasVal = true;
			}
		}

		public bool ClientStoryIdSpecified
		{
			get
			{
				int clientStoryId = this.ClientStoryId;
				return this.ClientStoryIdHasVal;
			}
		}

		[ProtoMember(6, IsRequired = false)]
		public int EffectId
		{
			get
			{
				return this._EffectId;
			}
			set
			{
				this._EffectId = value;
				this.EffectIdHasVal = true;
			}
		}

		public bool EffectIdSpecified
		{
			get
			{
				int effectId = this.EffectId;
				return this.EffectIdHasVal;
			}
		}

		/// <summary>
		/// EffectPosX and EffectPosZ have separate flags, so one can be present without the other.
		/// </summary>
		[ProtoMember(7, IsRequired = false)]
		public float EffectPosX
		{
			get
			{
				return this._EffectPosX;
			}
			set
			{
				this._EffectPosX = value;
				this.EffectPosXHasVal = true;
			}
		}

		/// <summary>
		/// A float set to 0f or NaN through the setter still reports present, since only the flag
		/// is returned.
		/// </summary>
		public bool EffectPosXSpecified
		{
			get
			{
				float effectPosX = this.EffectPosX;
				return this.EffectPosXHasVal;
			}
		}

		[ProtoMember(8, IsRequired = false)]
		public float EffectPosZ
		{
			get
			{
				return this._EffectPosZ;
			}
			set
			{
				this._EffectPosZ = value;
				this.EffectPosZHasVal = true;
			}
		}

		public bool EffectPosZSpecified
		{
			get
			{
				float effectPosZ = this.EffectPosZ;
				return this.EffectPosZHasVal;
			}
		}

		/// <summary>
		/// Tag 9, the highest in this contract; each of tags 1 to 9 is used exactly once.
		/// </summary>
		[ProtoMember(9, IsRequired = false)]
		public int ObjRoleBaseId
		{
			get
			{
				return this._ObjRoleBaseId;
			}
			set
			{
				this._ObjRoleBaseId = value;
				this.ObjRoleBaseIdHasVal = true;
			}
		}

		/// <summary>
		/// The same flag-only check as the other eight Specified properties.
		/// </summary>
		public bool ObjRoleBaseIdSpecified
		{
			get
			{
				int objRoleBaseId = this.ObjRoleBaseId;
				return this.ObjRoleBaseIdHasVal;
			}
		}
		
	}
}
