/*
 * Client-to-server message carrying one required int, Component, at protobuf tag 1, with a private
 * flag that its setter raises.
 */
namespace Shark
{
    using System;
    using System.ComponentModel;
    using ProtoBuf;

    /// <summary>
    /// 打开洗练属性
    /// </summary>
    [MessageAttribute((UInt16)684)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_OpenXiLianAttr_Ask
    {
        public CG_OpenXiLianAttr_Ask() {}
        
        /// <summary>
        /// Stays false if only _Component is written, so ComponentSpecified would report an
        /// assigned value as missing.
        /// </summary>
        private bool ComponentHasVal = false;
        public int _Component = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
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
    }
}
