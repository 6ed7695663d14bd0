/*
 * Server-to-client message in which only CsEndTime, a long at tag 1, is required. IsLeaveCs,
 * IsOnlySynTime and IsOpenCountDown are optional bools. CopySceneStage is an optional int,
 * TotalDamage is an optional long, and CopySceneParam is an int list at tag 3. Each scalar has a
 * private flag that only its setter raises. After decoding, the optional fields that were not sent
 * keep their defaults with their Specified properties false, so receivers should check those
 * properties before using the values.
 */
namespace Shark
{
    using System;
    using System.Collections.Generic;
    using ProtoBuf;

    /// <summary>
    /// 服务端给客户端的副本时间数据
    /// </summary>
    [MessageAttribute((UInt16)689)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_SynCsData_Ask
    {
        public GC_SynCsData_Ask() {}
        
        /// <summary>
        /// Raised only by the CsEndTime setter; a new instance reads CsEndTime as 0L with the flag
        /// false.
        /// </summary>
        private bool CsEndTimeHasVal = false;
        public long _CsEndTime = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long CsEndTime
        {
            get { return _CsEndTime; }
            set {
                  _CsEndTime = value;
                  CsEndTimeHasVal = true;
            }
        }
        
        public bool CsEndTimeSpecified
        {
            get { var dummy = CsEndTime; return CsEndTimeHasVal; }
        }
        
        /// <summary>
        /// Optional at tag 2; if the field is absent, IsLeaveCs reads false and IsLeaveCsSpecified
        /// is also false.
        /// </summary>
        private bool IsLeaveCsHasVal = false;
        public bool _IsLeaveCs = default(bool);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public bool IsLeaveCs
        {
            get { return _IsLeaveCs; }
            set {
                  _IsLeaveCs = value;
                  IsLeaveCsHasVal = true;
            }
        }
        
        public bool IsLeaveCsSpecified
        {
            get { var dummy = IsLeaveCs; return IsLeaveCsHasVal; }
        }
        /// <summary>
        /// Starts empty and non-null; an empty list adds nothing to the encoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, TypeName = "Shark.int")]
        public List<int> CopySceneParam = new List<int>();
        
        /// <summary>
        /// Optional at tag 4; check IsOnlySynTimeSpecified to tell a sent false from an absent
        /// field.
        /// </summary>
        private bool IsOnlySynTimeHasVal = false;
        public bool _IsOnlySynTime = default(bool);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public bool IsOnlySynTime
        {
            get { return _IsOnlySynTime; }
            set {
                  _IsOnlySynTime = value;
                  IsOnlySynTimeHasVal = true;
            }
        }
        
        public bool IsOnlySynTimeSpecified
        {
            get { var dummy = IsOnlySynTime; return IsOnlySynTimeHasVal; }
        }
        /// <summary>
        /// Optional int at tag 5; a stage of 0 and a missing stage look alike except through this
        /// flag.
        /// </summary>
        private bool CopySceneStageHasVal = false;
        public int _CopySceneStage = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false)]
        public int CopySceneStage
        {
            get { return _CopySceneStage; }
            set {
                  _CopySceneStage = value;
                  CopySceneStageHasVal = true;
            }
        }
        
        public bool CopySceneStageSpecified
        {
            get { var dummy = this.CopySceneStage; return CopySceneStageHasVal; }
        }
        /// <summary>
        /// Optional bool at tag 6 that follows the same absent-or-false rule as the other optional
        /// flags.
        /// </summary>
        private bool IsOpenCountDownHasVal = false;
        public bool _IsOpenCountDown = default(bool);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false)]
        public bool IsOpenCountDown
        {
            get { return _IsOpenCountDown; }
            set {
                  _IsOpenCountDown = value;
                  IsOpenCountDownHasVal = true;
            }
        }
        
        public bool IsOpenCountDownSpecified
        {
            get { var dummy = IsOpenCountDown; return IsOpenCountDownHasVal; }
        }
        /// <summary>
        /// Optional long at tag 7; TotalDamageSpecified is false unless the field was decoded or
        /// set through the property.
        /// </summary>
        private bool TotalDamageHasVal = false;
        public long _TotalDamage = default(long);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false)]
        public long TotalDamage
        {
            get { return _TotalDamage; }
            set {
                  _TotalDamage = value;
                  TotalDamageHasVal = true;
            }
        }
        
        public bool TotalDamageSpecified
        {
            get { var dummy = TotalDamage; return TotalDamageHasVal; }
        }
    }
}
