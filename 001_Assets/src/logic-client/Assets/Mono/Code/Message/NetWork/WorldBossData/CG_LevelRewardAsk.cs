/*
 * Empty client-to-server message, so the type and its MessageAttribute value are the whole
 * request.
 */
namespace Shark
{
    using System;
    using ProtoBuf;

    [MessageAttribute((UInt16)666)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_LevelRewardAsk
    {
        public CG_LevelRewardAsk() {}
    }
}
