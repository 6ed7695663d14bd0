/*
 * Declares a protobuf contract with no members, so it encodes to nothing.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public class SMDHunJiangItemUnit
	{
	}
}
