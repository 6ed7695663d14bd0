/*
 * Message 1664 as a protobuf contract whose only field, rewardStatus at tag 1, starts as an empty
 * integer list rather than null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(1664)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_ChengZhanLibao_Ret
    {

        [global::ProtoBuf.ProtoMember(1, Name = @"rewardStatus", TypeName = "Shark.int", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<int> rewardStatus = new List<int>();
    }

}
