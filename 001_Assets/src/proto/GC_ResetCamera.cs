/*
 * Protobuf-net message with one optional int Type. When unset, Type reads 0 and TypeSpecified is
 * false, which distinguishes it from an explicit 0.
 */
using System;
using ProtoBuf;
namespace Shark
{
	[global::MessageAttribute(511)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_ResetCamera
	{
		public int _Type;
		private bool TypeHasVal = false;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
		public int Type
		{
			get { return _Type; } 
			set { _Type = value; TypeHasVal = true; } 
		}
		public bool TypeSpecified { get { var value = Type; return TypeHasVal; } }
	}
}
