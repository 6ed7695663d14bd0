/*
 * Client request message 568 carrying a mission id and an index, both required ints. The setters
 * raise private HasVal flags that the Specified properties return.
 */
using System;
using ProtoBuf;

namespace Shark
{
    /// <summary>
    /// 客户端发起-跳过任务
    /// </summary>
    [global::Message(568)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_MissionSkip
    {
        public int _MissionId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"MissionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MissionId
        {
            get { return _MissionId; }
            set 
            {
                _MissionId = value;
                MissionIdHasVal = true;
            }
        }
        public bool MissionIdSpecified
        {
            get { var value = MissionId; return MissionIdHasVal; }
        }

        bool MissionIdHasVal;
        public int _Index;
        /// <summary>
        /// IndexSpecified tells a value of 0 apart from a value that was never set. A new object
        /// gives false, while setting Index = 0 gives true.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Index
        {
            get { return _Index; }
            set 
            {
                _Index = value;
                IndexHasVal = true;
            }
        }
        public bool IndexSpecified
        {
            get { var value = Index; return IndexHasVal; }
        }

        bool IndexHasVal;

    }
}
