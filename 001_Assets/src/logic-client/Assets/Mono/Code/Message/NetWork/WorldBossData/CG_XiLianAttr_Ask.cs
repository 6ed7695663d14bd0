/*
 * Client-to-server message with a required int Component at tag 1, a list of int nIndex at tag 2
 * and a required int XiLianType at tag 3. Both scalars pair a public backing field with a private
 * flag that their setters raise and their Specified properties return. The list has no such flag.
 */
namespace Shark
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ProtoBuf;

    // C->S
    /// <summary>
    /// 装备洗练
    /// </summary>
    [MessageAttribute((UInt16)682)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_XiLianAttr_Ask
    {
        public CG_XiLianAttr_Ask() {}
        
        /// <summary>
        /// Raised only by the Component setter; writing _Component directly leaves
        /// ComponentSpecified false.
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
        /// <summary>
        /// Starts empty and non-null; an empty list adds nothing to the encoded message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.int")]
        public List<int> nIndex = new List<int>();
        
        /// <summary>
        /// Follows the same flag rule as Component, so assign XiLianType through the property.
        /// </summary>
        private bool XiLianTypeHasVal = false;
        public int _XiLianType = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int XiLianType
        {
            get { return _XiLianType; }
            set {
                  _XiLianType = value;
                  XiLianTypeHasVal = true;
            }
        }
        
        public bool XiLianTypeSpecified
        {
            get { var dummy = XiLianType; return XiLianTypeHasVal; }
        }
    }
}
