using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    // 登陆给玩家天赐鸿福红包数据
    // 1389_登陆给玩家天赐鸿福红包数据
    [global::MessageAttribute(1389)]
    [ProtoContract()]
    public class GC_TianCiHongFuLogin
    {
        #region duang
        #endregion

        // properties
        [global::ProtoBuf.ProtoMember(1, Name = @"TianCiHongFuDataList", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDTianCiHongFuData")]
        public List<SMDTianCiHongFuData> TianCiHongFuDataList = new List<SMDTianCiHongFuData>();
    }
}
