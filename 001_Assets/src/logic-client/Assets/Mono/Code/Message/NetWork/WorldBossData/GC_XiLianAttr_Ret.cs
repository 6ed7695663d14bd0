/*
 * Server-to-client message with a required int RetType at tag 1, an optional int Component at tag
 * 2, a long list AttrAndValueList at tag 3 and an int list IndexList at tag 4. The scalars have
 * setter-raised flags; the lists have none and start empty.
 */
namespace Shark
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ProtoBuf;

    // S->C
    /// <summary>
    /// 洗练属性
    /// </summary>
    [MessageAttribute((UInt16)681)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_XiLianAttr_Ret
    {
        public GC_XiLianAttr_Ret() {}
        
        /// <summary>
        /// Raised only by the RetType setter; a new instance reads 0 with the flag false.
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
        /// Optional here, unlike in CG_XiLianAttr_Ask; if it is absent, ComponentSpecified stays
        /// false and Component reads 0.
        /// </summary>
        private bool ComponentHasVal = false;
        public int _Component = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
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
        /// Starts empty and non-null; its elements are longs, unlike the int IndexList.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, TypeName = "Shark.long")]
        public List<long> AttrAndValueList = new List<long>();
        
        [global::ProtoBuf.ProtoMember(4, TypeName = "Shark.int")]
        public List<int> IndexList = new List<int>();
    }
}
