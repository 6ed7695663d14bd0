using Lidgren.Network;
using ProtoBuf;
namespace Shark
{
    //CG端战甲模型
    [global::MessageAttribute((ushort)1441)]
    [global::ProtoBuf.ProtoContract]
    public class CG_ZhanJiaMov
    {
    }
}
