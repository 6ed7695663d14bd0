/*
 * Client-to-server message that carries only a list of long item guids at protobuf tag 1.
 */
namespace Shark
{
    using System;
    using System.Collections.Generic;
    using ProtoBuf;

    /// <summary>
    /// 装备吞噬(客户端计算吞噬对服务器发)
    /// </summary>
    [MessageAttribute((UInt16)686)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_EquipTunShi_Ask
    {
        public CG_EquipTunShi_Ask() {}
        
        /// <summary>
        /// Starts empty and non-null, so callers can append guids straight away.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.long")]
        public List<long> ItemGuid = new List<long>();
    }
}
