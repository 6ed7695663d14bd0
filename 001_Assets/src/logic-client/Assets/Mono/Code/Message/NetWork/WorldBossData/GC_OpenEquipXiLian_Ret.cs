/*
 * Server-to-client message with two required ints: RetType at tag 1 and OpenPoint at tag 2.
 * CG_OpenEquipXiLian_Ask carries OpenPoint at tag 1 instead, so the tags must not be copied
 * between the two classes. Each value has a private flag that its setter raises and its Specified
 * property returns.
 */
namespace Shark
{
    using System;
    using ProtoBuf;

    /// <summary>
    /// 返回打开洗练属性是否成功
    /// </summary>
    [MessageAttribute((UInt16)679)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_OpenEquipXiLian_Ret
    {
        public GC_OpenEquipXiLian_Ret() {}
        
        /// <summary>
        /// Raised only by the RetType setter; a new instance reads RetType as 0 with the flag
        /// false.
        /// </summary>
        private bool RetTypeHasVal = false;
        public int _RetType = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int RetType
        {
            get { return _RetType; }
            set {
                  _RetType = value;
                  RetTypeHasVal = true;
            }
        }
        
        public bool RetTypeSpecified
        {
            get { var dummy = RetType; return RetTypeHasVal; }
        }
        /// <summary>
        /// OpenPoint is at tag 2 here; its flag follows the same setter-only rule.
        /// </summary>
        private bool OpenPointHasVal = false;
        public int _OpenPoint = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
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
