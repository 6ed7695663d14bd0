/*
 * Protobuf contract of a required Type and RecGuid, an optional Message string, and two repeated
 * int lists. Scalar members use the pattern in which the setter sets the flag; the lists are plain
 * public fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(368)]
	[ProtoContract]
	public class CG_SendItemToFriend
	{
		public int _Type;

		private bool TypeHasVal;

		public long _RecGuid;

		private bool RecGuidHasVal;

		public string _Message;

		private bool MessageHasVal;
		
		[ProtoMember(1, IsRequired = true)]
		public int Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				this._Type = value;
				this.TypeHasVal = true;
			}
		}

		public bool TypeSpecified
		{
			get
			{
				int type = this.Type;
				return this.TypeHasVal;
			}
		}

		[ProtoMember(2, IsRequired = true)]
		public long RecGuid
		{
			get
			{
				return this._RecGuid;
			}
			set
			{
				this._RecGuid = value;
				this.RecGuidHasVal = true;
			}
		}

		public bool RecGuidSpecified
		{
			get
			{
				long recGuid = this.RecGuid;
				return this.RecGuidHasVal;
			}
		}

		/// <summary>
		/// Tag 5, declared before the list fields at tags 3 and 4; tags, not declaration order,
		/// identify fields on the wire.
		/// </summary>
		[ProtoMember(5, IsRequired = false)]
		public string Message
		{
			get
			{
				return this._Message;
			}
			set
			{
				this._Message = value;
				this.MessageHasVal = true;
			}
		}

		public bool MessageSpecified
		{
			get
			{
				return this.Message != null && this.MessageHasVal;
			}
		}

		/// <summary>
		/// Starts empty and is never null after construction; nothing here ties its length to that
		/// of ItemCountList.
		/// </summary>
		[ProtoMember(3, TypeName = "Shark.int")]
		public List<int> ItemIdList = new List<int>();

		[ProtoMember(4, TypeName = "Shark.int")]
		public List<int> ItemCountList = new List<int>();
		
	}
}
