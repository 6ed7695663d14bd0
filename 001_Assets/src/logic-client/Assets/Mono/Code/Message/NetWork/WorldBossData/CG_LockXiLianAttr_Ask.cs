/*
 * Client-to-server message with three required fields: Component and Index as ints at tags 1 and
 * 2, and IsLock as a bool at tag 3. Each property writes its public backing field and raises a
 * private flag, and the matching Specified property returns that flag. A freshly constructed
 * instance therefore reports all three fields as unset until each one is assigned through its
 * property. Assigning the underscore fields directly skips the flags.
 */
namespace Shark
{
    using System;
    using System.ComponentModel;
    using ProtoBuf;

    /// <summary>
    /// 锁定洗练
    /// </summary>
    [MessageAttribute((UInt16)685)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_LockXiLianAttr_Ask
    {
        public CG_LockXiLianAttr_Ask() {}
        
        /// <summary>
        /// Only the Component setter raises this, so it is the only way to tell an assigned 0 from
        /// the default 0.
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
        /// The same rule applies to Index: set it through the property, or IndexSpecified stays
        /// false.
        /// </summary>
        private bool IndexHasVal = false;
        public int _Index = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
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
        /// <summary>
        /// IsLock defaults to false, so IsLockSpecified is the only way to tell an explicit unlock
        /// request from an untouched field.
        /// </summary>
        private bool IsLockHasVal = false;
        public bool _IsLock = default(bool);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public bool IsLock
        {
            get { return _IsLock; }
            set {
                  _IsLock = value;
                  IsLockHasVal = true;
            }
        }
        
        public bool IsLockSpecified
        {
            get { var dummy = IsLock; return IsLockHasVal; }
        }
    }
}
