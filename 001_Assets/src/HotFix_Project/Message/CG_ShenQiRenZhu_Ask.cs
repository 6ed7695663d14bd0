/*
 * Message number 798 with two required ints, Type in tag 1 and Index in tag 2, each tracked by a
 * flag that only its property setter raises.
 */
using System;
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)798)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_ShenQiRenZhu_Ask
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
		/// Reading this.Index first does not change the result; the returned value is the flag
		/// alone.
		/// </summary>
		public bool IndexSpecified { get {_ = this.Index; return IndexHasVal;} }

	}

}
