/*
 * Defines SMDShopStatus, used in SMDTreasureHuntData.ShopBonus: three required ints Id, Sold and
 * Soldout. Each has a public backing field, a setter that also raises a private has-value flag,
 * and a Specified getter returning that flag.
 */
using ProtoBuf;
namespace Shark
{
[global::MessageAttribute((ushort)2146)]
[global::ProtoBuf.ProtoContract()]
    public partial class SMDShopStatus
    {
        private bool IdHasVal = default(bool);
        
        public int _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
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
            get { var o = this.Id; return IdHasVal; }
        }

        private bool SoldHasVal = default(bool);
        
        /// <summary>
        /// Writing _Sold directly changes the value without raising SoldHasVal, so SoldSpecified
        /// stays false on a new instance.
        /// </summary>
        public int _Sold;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Sold
        {
            get { return _Sold; }
            set
            {
                _Sold = value;
                SoldHasVal = true;
            }
        }
        
        public bool SoldSpecified
        {
            get { var o = this.Sold; return SoldHasVal; }
        }

        /// <summary>
        /// Soldout is an int, not a bool, and nothing here ties it to Sold; both are stored exactly
        /// as assigned.
        /// </summary>
        private bool SoldoutHasVal = default(bool);
        
        public int _Soldout;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int Soldout
        {
            get { return _Soldout; }
            set
            {
                _Soldout = value;
                SoldoutHasVal = true;
            }
        }
        
        public bool SoldoutSpecified
        {
            get { var o = this.Soldout; return SoldoutHasVal; }
        }

    }
}
