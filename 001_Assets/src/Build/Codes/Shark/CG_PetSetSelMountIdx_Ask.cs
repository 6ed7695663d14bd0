/*
 * Sends the client's request to select a mount by index as message 347. It has one required int
 * member, Index.
 */
using System;
using ProtoBuf;

namespace Shark
{
    //该类修改时应保证每次更改Message类型时增量添加数据，而非修改以前数据。
    //客户端向服务器发送的设置选中坐骑序号请求
    [global::MessageAttribute(347)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_PetSetSelMountIdx_Ask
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
            // True once Index has been assigned through its property; index 0 counts.
            get { var discard = this.Index; return IndexHasVal; }
        }
    }
}
