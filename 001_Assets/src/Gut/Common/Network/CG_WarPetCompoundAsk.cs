/*
 * Message body with required ints Type and ZiType, an optional bool IsPatch, and two repeated int
 * lists, ItemIdList and ItemCountList. The scalars are written only once their setters have run,
 * and the lists start empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace Shark
{
	[Message(1502)]
	[ProtoContract]
	public class CG_WarPetCompoundAsk
	{
		private bool TypeHasVal = false;
		public int _Type;
		[ProtoMember(1, IsRequired = true)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value;TypeHasVal = true; }
		}
		public bool TypeSpecified { get { int __dummy = this.Type;return TypeHasVal; } }
		/// <summary>
		/// Nothing here ties the two lists' lengths together, so any pairing by index must be kept
		/// by the code that fills them.
		/// </summary>
		[ProtoMember(2, TypeName = "Shark.int", DataFormat = DataFormat.Default)]
		public List<int> ItemIdList = new List<int>();
		[ProtoMember(3, TypeName = "Shark.int", DataFormat = DataFormat.Default)]
		public List<int> ItemCountList = new List<int>();
		private bool ZiTypeHasVal = false;
		public int _ZiType;
		[ProtoMember(4, IsRequired = true)]
		public int ZiType
		{
			get { return _ZiType; }
			set { _ZiType = value;ZiTypeHasVal = true; }
		}
		public bool ZiTypeSpecified { get { int __dummy = this.ZiType;return ZiTypeHasVal; } }
		private bool IsPatchHasVal = false;
		public bool _IsPatch;
		/// <summary>
		/// Setting IsPatch to false still marks it present.
		/// </summary>
		[ProtoMember(5, IsRequired = false)]
		public bool IsPatch
		{
			get { return _IsPatch; }
			set { _IsPatch = value;IsPatchHasVal = true; }
		}
		public bool IsPatchSpecified { get { bool __dummy = this.IsPatch;return IsPatchHasVal; } }
	}
}
