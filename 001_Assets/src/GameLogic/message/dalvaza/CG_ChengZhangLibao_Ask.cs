/*
 * Protobuf contract tagged as message 1666, carrying one required integer, IdData, at tag 1.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(1666)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_ChengZhangLibao_Ask
    {

        private bool IdDataHasVal = false;
        public int _IdData;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"IdData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int IdData
        {
            get { return _IdData; }
            set { IdDataHasVal = true; _IdData = value; }
        }
        /// <summary>
        /// IdDataSpecified becomes true once the setter runs, even for 0. Assigning _IdData
        /// directly leaves it false.
        /// </summary>
        public bool IdDataSpecified { get { int val = IdData; return IdDataHasVal; } }
    }

}
