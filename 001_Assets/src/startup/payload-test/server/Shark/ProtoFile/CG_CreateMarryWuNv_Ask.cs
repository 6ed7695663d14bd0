/*
 * A message tagged 1051 carrying one required int Id. IdSpecified reports whether the Id setter
 * has run, so Id = 0 still counts as set.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1051)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_CreateMarryWuNv_Ask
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
        public bool IdSpecified
        {
            get
            {
                int Id= this.Id;
                return this.IdHasVal;
            }
        }
    }
}
