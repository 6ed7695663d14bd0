/*
 * A message tagged 1082 carrying one required int Id. IdSpecified is true only after the Id setter
 * has run, never after a direct write to _Id.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1082)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_ShengLingUnLock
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
