using Lidgren.Network;
using ProtoBuf;
namespace Shark
{
    //CG端使用战宠技能
    [global::MessageAttribute((ushort)1463)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_UseWarPetSkill
    {
    }
}
