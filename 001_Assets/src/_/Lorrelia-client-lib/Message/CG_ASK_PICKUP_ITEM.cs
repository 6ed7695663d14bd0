/*
 * Protobuf-net contract, marked with MessageAttribute 58, that carries objId, index and pickupAll
 * as required members at tags 1 to 3. Each member pairs a public backing field with a private flag
 * that only the property setter raises, and the matching Specified property returns that flag.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(58)]
    [ProtoBuf.ProtoContract()]
    public class CG_ASK_PICKUP_ITEM {
        /// <summary>
        /// Stays false until objId is assigned through the property, so writing _objId directly
        /// leaves objIdSpecified false. Setting objId to 0 still makes it true.
        /// </summary>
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
        private bool indexHasVal = false;
        public int _index = default(int);
        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int index
        {
            get { return _index; }
            set {
                _index = value;
                indexHasVal = true;
            }
        }
        public bool indexSpecified { get { { var _ = index; } return indexHasVal;} }
        private bool pickupAllHasVal = false;
        public bool _pickupAll = default(bool);
        [ProtoBuf.ProtoMember(3, IsRequired = true)]
        public bool pickupAll
        {
            get { return _pickupAll; }
            set {
                _pickupAll = value;
                pickupAllHasVal = true;
            }
        }
        public bool pickupAllSpecified { get { { var _ = pickupAll; } return pickupAllHasVal;} }
    }
}
