/*
 * Message 573 wrapping one SMDWingUnit object as required field 1. The setter raises a private
 * flag, and the Specified property checks it together with null.
 */
using ProtoBuf;

namespace Shark
{
    /// <summary>
    /// 更新翅膀信息
    /// </summary>
    [global::Message(573)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_UpdateWingUnit
    {
        public SMDWingUnit _WingUnit = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"WingUnit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SMDWingUnit WingUnit
        {
            get { return _WingUnit; }
            set 
            {
                _WingUnit = value;
                WingUnitHasVal = true;
            }
        }
        /// <summary>
        /// Needs both a non-null value and the flag. Setting WingUnit = null raises WingUnitHasVal,
        /// but WingUnitSpecified still returns false.
        /// </summary>
        public bool WingUnitSpecified
        {
            get { return WingUnit != null && WingUnitHasVal; }
        }

        bool WingUnitHasVal;

    }
}
