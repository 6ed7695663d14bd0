/*
 * A protobuf-net contract that holds only a list of strings, created empty so callers can add to
 * it without a null check.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [Message(1915)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDWarehouseData
    {
        public SMDWarehouseData()
        {
        }
		    
		[global::ProtoBuf.ProtoMember(1, TypeName = "Shark.string")]
		public List<string> Name = new List<string>();
    }
}
