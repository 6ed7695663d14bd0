using ProtoBuf;

namespace Shark
{
    /// <summary>
    /// 服务器通知技能读条结束
    /// </summary>
    [global::Message(572)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_SkillProgressBarFinish
    {
    }
}
