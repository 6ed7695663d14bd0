/*
 * Client-to-server message carrying one required int, OpenPoint, at protobuf tag 1, with a flag
 * recording whether it was assigned.
 */
namespace Shark
{
    using System;
    using ProtoBuf;

    /// <summary>
    /// 请求打开装备洗练属性
    /// </summary>
    [MessageAttribute((UInt16)680)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_OpenEquipXiLian_Ask
    {
        public CG_OpenEquipXiLian_Ask() {}
        
        /// <summary>
        /// Raised only by the OpenPoint setter, so OpenPointSpecified stays false until the
        /// property is assigned; writing _OpenPoint directly skips it.
        /// </summary>
        private bool OpenPointHasVal = false;
        public int _OpenPoint = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int OpenPoint
        {
            get { return _OpenPoint; }
            set {
                  _OpenPoint = value;
                  OpenPointHasVal = true;
            }
        }
        
        public bool OpenPointSpecified
        {
            get { var dummy = OpenPoint; return OpenPointHasVal; }
        }
    }
}
