/*
 * Message number 799 with three required ints: Type in tag 1, Index in tag 2 and RetType in tag 3.
 * Type and Index share names and tags with CG_ShenQiRenZhu_Ask, and RetType is added in tag 3.
 */
using System;
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)799)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_ShenQiRenZhu_Ret
	{
		private bool TypeHasVal;
		public int _Type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Type
		{
			get {return _Type;}
			set {_Type = value;
			TypeHasVal = true;}
		}
		public bool TypeSpecified { get {_ = Type; return TypeHasVal;} }

		private bool IndexHasVal;
		public int _Index;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int Index
		{
			get {return _Index;}
			set {_Index = value;
			IndexHasVal = true;}
		}
		/// <summary>
		/// The read of this.Index is discarded; only IndexHasVal decides the result.
		/// </summary>
		public bool IndexSpecified { get {_ = this.Index; return IndexHasVal;} }

		private bool RetTypeHasVal;
		public int _RetType;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int RetType
		{
			get {return _RetType;}
			set {_RetType = value;
			RetTypeHasVal = true;}
		}
		public bool RetTypeSpecified { get {_ = RetType; return RetTypeHasVal;} }

	}

}
