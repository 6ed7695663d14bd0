/*
 * Message 565 carrying a scene id, a 2D point as Posx and Posz floats, a search object type and a
 * server id, all required. Every property goes through a setter that writes a public backing field
 * and raises a private HasVal flag, and the Specified properties return those flags. The backing
 * fields are declared together, and the properties follow in field-number order from 1 to 5.
 */
using ProtoBuf;

namespace Shark
{
    /// <summary>
    /// TellAutoSearch 通知客户端自动寻路类型
    /// </summary>
    [global::Message(565)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_TellAutoSearch
    {
        public int _SceneId;
        /// <summary>
        /// Only X and Z are carried, with no height: Posx is field 2 and Posz is field 3.
        /// </summary>
        public float _Posx;
        public float _Posz;
        /// <summary>
        /// SearchObjType is a plain int that this class maps to nothing.
        /// </summary>
        public int _SearchObjType;
        public int _ServerId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SceneId
        {
            get { return _SceneId; }
            set 
            {
                _SceneId = value;
                SceneIdHasVal = true;
            }
        }
        public bool SceneIdSpecified
        {
            get { var value = SceneId; return SceneIdHasVal; }
        }

        bool SceneIdHasVal;

        /// <summary>
        /// FixedSize writes each float as four bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Posx", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float Posx
        {
            get { return _Posx; }
            set 
            {
                _Posx = value;
                PosxHasVal = true;
            }
        }
        public bool PosxSpecified
        {
            get { var value = Posx; return PosxHasVal; }
        }

        bool PosxHasVal;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Posz", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float Posz
        {
            get { return _Posz; }
            set 
            {
                _Posz = value;
                PoszHasVal = true;
            }
        }
        public bool PoszSpecified
        {
            get { var value = Posz; return PoszHasVal; }
        }

        bool PoszHasVal;

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"SearchObjType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SearchObjType
        {
            get { return _SearchObjType; }
            set
            {
                _SearchObjType = value;
                SearchObjTypeHasVal = true;
            }
        }
        public bool SearchObjTypeSpecified
        {
            get { var value = SearchObjType; return SearchObjTypeHasVal; }
        }

        bool SearchObjTypeHasVal;

        /// <summary>
        /// ServerId is field 5. Like the others it is required, so IsRequired asks protobuf-net to
        /// write it even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"ServerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ServerId
        {
            get { return _ServerId; }
            set
            {
                _ServerId = value;
                ServerIdHasVal = true;
            }
        }
        public bool ServerIdSpecified
        {
            get { var value = ServerId; return ServerIdHasVal; }
        }

        bool ServerIdHasVal;

    }
}
