/*
 * Empty server-to-client message, so the type and its MessageAttribute value are its whole
 * content.
 */
namespace Shark
{
    using System;
    using ProtoBuf;

    [MessageAttribute((UInt16)667)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_LevelRewardRet
    {
        public GC_LevelRewardRet() {}
    }
}
