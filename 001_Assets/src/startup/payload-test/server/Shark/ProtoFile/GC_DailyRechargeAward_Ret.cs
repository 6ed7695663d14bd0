/*
 * A message tagged 1059 with no fields; only its tag identifies it.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1059)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_DailyRechargeAward_Ret
    {
    }
}
