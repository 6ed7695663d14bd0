/*
 * Returns the selected mount index as message 348. It has one required int member, Index, numbered
 * as in the matching request.
 */
using System;
using ProtoBuf;

namespace Shark
{
    //该类修改时应保证每次更改Message类型时增量添加数据，而非修改以前数据。
    //服务器返回客户端的设置选中坐骑序号返回
    [global::MessageAttribute(348)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_PetSetSelMountIdx_Ret
    {
        private bool IndexHasVal;
        public int _Index;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Index", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int Index
        {
            get { return this._Index; }
            set { this._Index = value; IndexHasVal = true; }
        }
        public bool IndexSpecified
        {
            // True only once Index has been set through the property, including index 0.
            get { var discard = this.Index; return IndexHasVal; }
        }
    }
}
