/*
 * Carries a name string and a list of ints. NameSpecified is true only after Name is assigned a
 * non-null value, and the list starts empty with no flag of its own.
 */
using System.Collections.Generic;

namespace Shark
{
    //切换神通
    [Message(1958)]
    [ProtoBuf.ProtoContract]
    public class SMDChangeShenTongInfo
    {
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; NameHasVal = true; }
        }
        private bool NameHasVal;
        public bool NameSpecified { get { return this.Name != null && this.NameHasVal; } }
        public string _Name;

        [ProtoBuf.ProtoMember(2, TypeName = "Shark.int")]
        public List<int> ActiveSkill = new List<int>();

    }

}
