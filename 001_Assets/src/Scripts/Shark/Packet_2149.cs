/*
 * Defines the largest contract in this group: a required string Phone, required bools Recharge,
 * VipCard, TicketEnd, BonusEnd, FreeSpecial and PaySpecial, a repeated SMDBonusStatus list
 * TicketBonus, and repeated int lists FreeBonus, PayBonus and LoginDays. Each scalar pairs a
 * public backing field with a private flag the setter raises and a Specified getter; the lists
 * start empty. Tags run 1 to 11 in declaration order, mixing scalars and lists.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace Shark
{
[global::MessageAttribute((ushort)2149)]
[global::ProtoBuf.ProtoContract()]
    public partial class SMDBlackCardData
    {
        private bool PhoneHasVal = default(bool);
        
        public string _Phone;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public string Phone
        {
            get { return _Phone; }
            set
            {
                _Phone = value;
                PhoneHasVal = true;
            }
        }
        
        public bool PhoneSpecified
        {
            // Returns true only when Phone was assigned and is not null; Phone = null leaves the
            // flag raised but this false.
            get { return Phone != null && PhoneHasVal; }
        }

        /// <summary>
        /// For the bool members the flag is what tells an assigned false from an untouched field,
        /// since both read false.
        /// </summary>
        private bool RechargeHasVal = default(bool);
        
        public bool _Recharge;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public bool Recharge
        {
            get { return _Recharge; }
            set
            {
                _Recharge = value;
                RechargeHasVal = true;
            }
        }
        
        public bool RechargeSpecified
        {
            get { var o = this.Recharge; return RechargeHasVal; }
        }

        private bool VipCardHasVal = default(bool);
        
        public bool _VipCard;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public bool VipCard
        {
            get { return _VipCard; }
            set
            {
                _VipCard = value;
                VipCardHasVal = true;
            }
        }
        
        public bool VipCardSpecified
        {
            get { var o = this.VipCard; return VipCardHasVal; }
        }

        
        /// <summary>
        /// Reuses SMDBonusStatus, the same element type as the lists in SMDTreasureHuntData, so a
        /// change to that class alters this list's encoding too.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, DataFormat = global::ProtoBuf.DataFormat.Default, TypeName="Shark.SMDBonusStatus")]
        public List<global::Shark.SMDBonusStatus> TicketBonus = new List<global::Shark.SMDBonusStatus>();

        /// <summary>
        /// FreeBonus, PayBonus and LoginDays are plain int lists with no length, order or range
        /// rule in this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, DataFormat = global::ProtoBuf.DataFormat.Default, TypeName="Shark.int")]
        public List<int> FreeBonus = new List<int>();

        [global::ProtoBuf.ProtoMember(6, DataFormat = global::ProtoBuf.DataFormat.Default, TypeName="Shark.int")]
        public List<int> PayBonus = new List<int>();

        [global::ProtoBuf.ProtoMember(7, DataFormat = global::ProtoBuf.DataFormat.Default, TypeName="Shark.int")]
        public List<int> LoginDays = new List<int>();

        /// <summary>
        /// TicketEnd and BonusEnd come after the lists at tags 8 and 9; a new member needs a fresh
        /// tag from 12 up, since reusing a tag breaks decoding of older messages.
        /// </summary>
        private bool TicketEndHasVal = default(bool);
        
        public bool _TicketEnd;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true)]
        public bool TicketEnd
        {
            get { return _TicketEnd; }
            set
            {
                _TicketEnd = value;
                TicketEndHasVal = true;
            }
        }
        
        public bool TicketEndSpecified
        {
            get { var o = this.TicketEnd; return TicketEndHasVal; }
        }

        private bool BonusEndHasVal = default(bool);
        
        public bool _BonusEnd;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true)]
        public bool BonusEnd
        {
            get { return _BonusEnd; }
            set
            {
                _BonusEnd = value;
                BonusEndHasVal = true;
            }
        }
        
        public bool BonusEndSpecified
        {
            get { var o = this.BonusEnd; return BonusEndHasVal; }
        }

        /// <summary>
        /// FreeSpecial and PaySpecial (tags 10 and 11) follow the same pattern; writing
        /// _FreeSpecial or _PaySpecial directly leaves their Specified getters false on a new
        /// instance.
        /// </summary>
        private bool FreeSpecialHasVal = default(bool);
        
        public bool _FreeSpecial;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true)]
        public bool FreeSpecial
        {
            get { return _FreeSpecial; }
            set
            {
                _FreeSpecial = value;
                FreeSpecialHasVal = true;
            }
        }
        
        public bool FreeSpecialSpecified
        {
            get { var o = this.FreeSpecial; return FreeSpecialHasVal; }
        }

        private bool PaySpecialHasVal = default(bool);
        
        public bool _PaySpecial;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true)]
        public bool PaySpecial
        {
            get { return _PaySpecial; }
            set
            {
                _PaySpecial = value;
                PaySpecialHasVal = true;
            }
        }
        
        public bool PaySpecialSpecified
        {
            get { var o = this.PaySpecial; return PaySpecialHasVal; }
        }

    }
}
