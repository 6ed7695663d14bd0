/*
 * Protobuf-net contract, marked with MessageAttribute 56, carrying objId, two repeated lists, a
 * float X and Z position, LeftTime, MonObjId and an optional IsNeedPlayAnim flag. Each scalar
 * member pairs a public backing field with a private flag that only the property setter raises,
 * and the matching Specified property reads that flag back. The lists carry no such flag and start
 * empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(56)]
    [ProtoBuf.ProtoContract()]
    public class GC_DROPITEM_INFO {
        /// <summary>
        /// ownerGuid uses tag 2 even though it is declared first. Protobuf matches members by tag
        /// number, not by declaration order, so reordering the fields changes nothing on the wire,
        /// but renumbering a tag breaks agreement with whichever side reads the message.
        /// </summary>
        [ProtoBuf.ProtoMember(2, TypeName = "Shark.long")]
        public List<long> ownerGuid = new List<long>();
        private bool objIdHasVal = false;
        public int _objId = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int objId
        {
            get { return _objId; }
            set {
                _objId = value;
                objIdHasVal = true;
            }
        }
        public bool objIdSpecified { get { { var _ = objId; } return objIdHasVal;} }
        /// <summary>
        /// dropItemIds is a separate list from ownerGuid; nothing in this class ties their lengths
        /// or positions together.
        /// </summary>
        [ProtoBuf.ProtoMember(3, TypeName = "Shark.int")]
        public List<int> dropItemIds = new List<int>();
        private bool pos_xHasVal = false;
        public float _pos_x = default(float);
        [ProtoBuf.ProtoMember(4, IsRequired = true)]
        public float pos_x
        {
            get { return _pos_x; }
            set {
                _pos_x = value;
                pos_xHasVal = true;
            }
        }
        public bool pos_xSpecified { get { { var _ = pos_x; } return pos_xHasVal;} }
        private bool pos_zHasVal = false;
        public float _pos_z = default(float);
        [ProtoBuf.ProtoMember(5, IsRequired = true)]
        public float pos_z
        {
            get { return _pos_z; }
            set {
                _pos_z = value;
                pos_zHasVal = true;
            }
        }
        public bool pos_zSpecified { get { { var _ = pos_z; } return pos_zHasVal;} }
        private bool LeftTimeHasVal = false;
        public int _LeftTime = default(int);
        [ProtoBuf.ProtoMember(6, IsRequired = true)]
        public int LeftTime
        {
            get { return _LeftTime; }
            set {
                _LeftTime = value;
                LeftTimeHasVal = true;
            }
        }
        public bool LeftTimeSpecified { get { { var _ = LeftTime; } return LeftTimeHasVal;} }
        private bool MonObjIdHasVal = false;
        public int _MonObjId = default(int);
        [ProtoBuf.ProtoMember(7, IsRequired = true)]
        public int MonObjId
        {
            get { return _MonObjId; }
            set {
                _MonObjId = value;
                MonObjIdHasVal = true;
            }
        }
        public bool MonObjIdSpecified { get { { var _ = MonObjId; } return MonObjIdHasVal;} }
        /// <summary>
        /// This is the only optional scalar here. A message that never sets it reports
        /// IsNeedPlayAnimSpecified false and IsNeedPlayAnim false.
        /// </summary>
        private bool IsNeedPlayAnimHasVal = false;
        public bool _IsNeedPlayAnim = default(bool);
        [ProtoBuf.ProtoMember(8, IsRequired = false)]
        public bool IsNeedPlayAnim
        {
            get { return _IsNeedPlayAnim; }
            set {
                _IsNeedPlayAnim = value;
                IsNeedPlayAnimHasVal = true;
            }
        }
        public bool IsNeedPlayAnimSpecified { get { { var _ = IsNeedPlayAnim; } return IsNeedPlayAnimHasVal;} }
    }
}
