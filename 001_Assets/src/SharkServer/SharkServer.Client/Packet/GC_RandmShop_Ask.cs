/*
 * Protobuf-net contract for message 120 with a required integer ReqType and two repeated lists of
 * SMDRandomShopData.
 */
using System.Collections.Generic;
using Common;

namespace Shark
{
    [Message(120)]
    [ProtoBuf.ProtoContract]
    public class GC_RandmShop_Ask
    {
        /// <summary>
        /// Both lists start empty and are written as members 2 and 3. The list field
        /// SMDRandomShopData has the same name as its element type.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.SMDRandomShopData")]
        public List<SMDRandomShopData> SMDRandomShopData = new List<SMDRandomShopData>();

        [global::ProtoBuf.ProtoMember(3, TypeName = "Shark.SMDRandomShopData")]
        public List<SMDRandomShopData> PurchaseInfo = new List<SMDRandomShopData>();

        private bool ReqTypeHasVal = false;
        public int _ReqType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int ReqType
        {
            get { return _ReqType; }
            set { _ReqType = value; ReqTypeHasVal = true; }
        }
        public bool ReqTypeSpecified
        {
            get { var r = ReqType; return ReqTypeHasVal; }
        }
    }
}
