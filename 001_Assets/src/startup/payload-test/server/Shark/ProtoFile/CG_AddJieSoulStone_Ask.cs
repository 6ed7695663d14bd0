/*
 * A protobuf-net message tagged 1088 by MessageAttribute, carrying an int Id and a bool IsAll.
 * Each setter raises a private flag, and the matching Specified property returns it, so an
 * explicit assignment can be told from the untouched default.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1088)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_AddJieSoulStone_Ask
    {
        private bool IdHasVal;
        public int _Id =default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Id
        {
      get { return _Id; }
      set {
        _Id = value;
        IdHasVal=true;
      }
        }
        /// <summary>
        /// Returns true once Id has been assigned, even to 0. Writing _Id directly leaves this
        /// false.
        /// </summary>
        public bool IdSpecified
        {
            get
            {
                int Id= this.Id;
                return this.IdHasVal;
            }
        }
        private bool IsAllHasVal;
        public bool _IsAll =default(bool);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public bool IsAll
        {
      get { return _IsAll; }
      set {
        _IsAll = value;
        IsAllHasVal=true;
      }
        }
        public bool IsAllSpecified
        {
            get
            {
                bool IsAll= this.IsAll;
                return this.IsAllHasVal;
            }
        }
    }
}
