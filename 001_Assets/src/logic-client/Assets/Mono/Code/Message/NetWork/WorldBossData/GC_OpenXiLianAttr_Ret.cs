/*
 * Server-to-client message with three required ints: RetType at tag 1, Component at tag 2 and
 * Index at tag 3. CG_LockXiLianAttr_Ask carries Component and Index at tags 1 and 2, so the tag
 * numbers differ between the two classes even though the names match. Each property raises a
 * private flag from its setter, and the matching Specified property returns that flag.
 */
namespace Shark
{
    using System;
    using System.ComponentModel;
    using ProtoBuf;

    // S->C
    /// <summary>
    /// 打开洗练属性出去是否成功
    /// </summary>
    [MessageAttribute((UInt16)683)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_OpenXiLianAttr_Ret
    {
        public GC_OpenXiLianAttr_Ret() {}
        
        /// <summary>
        /// Raised only by the RetType setter; writing _RetType directly leaves RetTypeSpecified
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
        /// Component follows the same rule at tag 2.
        /// </summary>
        private bool ComponentHasVal = false;
        public int _Component = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Component
        {
            get { return _Component; }
            set {
                  _Component = value;
                  ComponentHasVal = true;
            }
        }
        
        public bool ComponentSpecified
        {
            get { var dummy = Component; return ComponentHasVal; }
        }
        /// <summary>
        /// Index is at tag 3; IndexSpecified reads this flag after a meaningless read of Index.
        /// </summary>
        private bool IndexHasVal = false;
        public int _Index = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int Index
        {
            get { return _Index; }
            set {
                  _Index = value;
                  IndexHasVal = true;
            }
        }
        
        public bool IndexSpecified
        {
            get { var dummy = this.Index; return IndexHasVal; }
        }
    }
}
