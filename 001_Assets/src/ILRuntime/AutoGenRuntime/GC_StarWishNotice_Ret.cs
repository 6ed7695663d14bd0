using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    // 最新信息
    // 1397_最新信息
    [global::MessageAttribute(1397)]
    [ProtoContract()]
    public class GC_StarWishNotice_Ret
    {
        #region duang
        #endregion

        // properties
        [global::ProtoBuf.ProtoMember(1, Name = @"GlobalList", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.StarWishNotice")]
        public List<StarWishNotice> GlobalList = new List<StarWishNotice>();
    }
}
