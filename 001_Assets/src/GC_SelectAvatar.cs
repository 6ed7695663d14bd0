/*
 * Message 577 with one required Id int. The setter raises a private flag that IdSpecified returns.
 */
using ProtoBuf;

namespace Shark
{
    /// <summary>
    /// 选中形象 
    /// </summary>
    [global::Message(577)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_SelectAvatar
    {
        public int _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Id
        {
            get { return _Id; }
            set 
            {
                _Id = value;
                IdHasVal = true;
            }
        }
        public bool IdSpecified
        {
            get { var value = Id; return IdHasVal; }
        }

        /// <summary>
        /// Private, so only the Id setter raises it. A new instance reports IdSpecified false even
        /// though Id reads 0.
        /// </summary>
        bool IdHasVal;

    }
}
