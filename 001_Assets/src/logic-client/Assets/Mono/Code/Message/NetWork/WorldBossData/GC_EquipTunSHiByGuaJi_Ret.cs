/*
 * Server-to-client message with five required values and one optional one. OldLvl, CurLvl and
 * EquipCount are ints at tags 1 to 3, TunShiExp and CurExp are longs at tags 4 and 5, and
 * bSendMessage is an optional bool at tag 6. Every member pairs a public backing field with a
 * private flag that the setter raises, and the matching Specified property returns that flag.
 * After decoding, a Specified property is true only for fields whose setter ran, which matters
 * most for the optional bSendMessage.
 */
namespace Shark
{
    using System;
    using ProtoBuf;

    /// <summary>
    /// 装备吞噬返回
    /// </summary>
    [MessageAttribute((UInt16)688)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_EquipTunSHiByGuaJi_Ret
    {
        public GC_EquipTunSHiByGuaJi_Ret() {}
        
        /// <summary>
        /// Raised only through the OldLvl setter; a new instance reads OldLvl as 0 with
        /// OldLvlSpecified false.
        /// </summary>
        private bool OldLvlHasVal = false;
        public int _OldLvl = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int OldLvl
        {
            get { return _OldLvl; }
            set {
                  _OldLvl = value;
                  OldLvlHasVal = true;
            }
        }
        
        public bool OldLvlSpecified
        {
            get { var dummy = OldLvl; return OldLvlHasVal; }
        }
        /// <summary>
        /// Same rule as OldLvl: the value lives in _CurLvl, but only the setter raises the flag.
        /// </summary>
        private bool CurLvlHasVal = false;
        public int _CurLvl = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int CurLvl
        {
            get { return _CurLvl; }
            set {
                  _CurLvl = value;
                  CurLvlHasVal = true;
            }
        }
        
        public bool CurLvlSpecified
        {
            get { var dummy = CurLvl; return CurLvlHasVal; }
        }
        /// <summary>
        /// The value is an int count at tag 3, and its flag stays false until the EquipCount setter
        /// runs.
        /// </summary>
        private bool EquipCountHasVal = false;
        public int _EquipCount = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int EquipCount
        {
            get { return _EquipCount; }
            set {
                  _EquipCount = value;
                  EquipCountHasVal = true;
            }
        }
        
        public bool EquipCountSpecified
        {
            get { var dummy = EquipCount; return EquipCountHasVal; }
        }
        /// <summary>
        /// Stored as a long; a new instance holds 0L with TunShiExpSpecified false.
        /// </summary>
        private bool TunShiExpHasVal = false;
        public long _TunShiExp = default(long);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public long TunShiExp
        {
            get { return _TunShiExp; }
            set {
                  _TunShiExp = value;
                  TunShiExpHasVal = true;
            }
        }
        
        public bool TunShiExpSpecified
        {
            get { var dummy = TunShiExp; return TunShiExpHasVal; }
        }
        /// <summary>
        /// Also a long, at tag 5, with the same setter-raised flag.
        /// </summary>
        private bool CurExpHasVal = false;
        public long _CurExp = default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public long CurExp
        {
            get { return _CurExp; }
            set {
                  _CurExp = value;
                  CurExpHasVal = true;
            }
        }
        
        public bool CurExpSpecified
        {
            get { var dummy = CurExp; return CurExpHasVal; }
        }
        /// <summary>
        /// Unlike tags 1 to 5, this member is marked IsRequired = false. If the field is absent
        /// from the decoded data, the setter never runs and bSendMessageSpecified stays false. That
        /// is how a receiver can tell an explicit false from a field that was not sent.
        /// </summary>
        private bool bSendMessageHasVal = false;
        public bool _bSendMessage = default(bool);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false)]
        public bool bSendMessage
        {
            get { return _bSendMessage; }
            set {
                  _bSendMessage = value;
                  bSendMessageHasVal = true;
            }
        }
        
        public bool bSendMessageSpecified
        {
            get { var dummy = bSendMessage; return bSendMessageHasVal; }
        }
    }
}
