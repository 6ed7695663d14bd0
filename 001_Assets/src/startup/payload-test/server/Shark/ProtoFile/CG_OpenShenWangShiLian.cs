/*
 * A protobuf-net message tagged 1068 carrying a required int SendType and an int Index. Each has a
 * flag raised by its setter and a Specified property that returns that flag.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1068)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_OpenShenWangShiLian
    {
        private bool SendTypeHasVal;
        public int _SendType =default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int SendType
        {
      get { return _SendType; }
      set {
        _SendType = value;
        SendTypeHasVal=true;
      }
        }
        public bool SendTypeSpecified
        {
            get
            {
                int SendType= this.SendType;
                return this.SendTypeHasVal;
            }
        }
        private bool IndexHasVal;
        public int _Index =default(int);
        /// <summary>
        /// Index is the only member in these messages marked IsRequired = false, so a sender may
        /// leave it unassigned. In that case IndexSpecified stays false and Index reads 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int Index
        {
      get { return _Index; }
      set {
        _Index = value;
        IndexHasVal=true;
      }
        }
        public bool IndexSpecified
        {
            get
            {
                int Index= this.Index;
                return this.IndexHasVal;
            }
        }
    }
}
