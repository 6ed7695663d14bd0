/*
 * Returns an optional int Status and an optional SMDTianCiHongFuData object as protobuf fields 1
 * and 2 under MessageAttribute 1391. Both setters raise presence flags.
 */
using ProtoBuf;

namespace Shark
{
    // 请求加入天赐鸿福活动返回
    // 1391_请求加入天赐鸿福活动返回
    [global::MessageAttribute(1391)]
    [ProtoContract()]
    public class GC_AddRedPackage
    {
        #region duang
        private bool StatusHasVal;
        public int _Status;
        private bool TianCiHongFuDataHasVal;
        /// <summary>
        /// A reference member, so it stays null until it is assigned or read through the property
        /// setter.
        /// </summary>
        public SMDTianCiHongFuData _TianCiHongFuData;
        #endregion

        // properties
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"Status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Status
        {
            get { return _Status; }
            set
            {
                _Status = value;
                StatusHasVal = true;
            }
        }
        public bool StatusSpecified => (Status != null) && StatusHasVal;

        // properties
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"TianCiHongFuData")]
        public SMDTianCiHongFuData TianCiHongFuData
        {
            get { return _TianCiHongFuData; }
            set
            {
                _TianCiHongFuData = value;
                TianCiHongFuDataHasVal = true;
            }
        }
        /// <summary>
        /// Unlike the Status check, this null test matters. Assigning null still raises the flag,
        /// yet this property reports false.
        /// </summary>
        public bool TianCiHongFuDataSpecified => (TianCiHongFuData != null) && TianCiHongFuDataHasVal;
    }
}
