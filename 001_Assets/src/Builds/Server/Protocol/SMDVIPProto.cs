/*
 * Carries eight numbered VIP values in one protobuf-net contract. Each setter writes its public
 * backing field and raises a private flag that the matching Specified property returns, so a field
 * counts as present only after its property has been assigned. VIPInvestType is the only member
 * marked IsRequired = false; the other seven are marked required.
 */
namespace Shark
{
    //VIP信息
    [Message(1948)]
    [ProtoBuf.ProtoContract]
    public class SMDVIPInfo
    {
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int VIPLvl
        {
            get { return this._VIPLvl; }
            set { this._VIPLvl = value; VIPLvlHasVal = true; }
        }
        private bool VIPLvlHasVal;
        public bool VIPLvlSpecified { get { _ = VIPLvl; return this.VIPLvlHasVal; } }
        public int _VIPLvl;

        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int VIPExp
        {
            get { return this._VIPExp; }
            set { this._VIPExp = value; VIPExpHasVal = true; }
        }
        private bool VIPExpHasVal;
        public bool VIPExpSpecified { get { _ = VIPExp; return this.VIPExpHasVal; } }
        public int _VIPExp;

        /// <summary>
        /// VIPTime is the only long in this class; the other seven values are int.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = true)]
        public long VIPTime
        {
            get { return this._VIPTime; }
            set { this._VIPTime = value; VIPTimeHasVal = true; }
        }
        private bool VIPTimeHasVal;
        public bool VIPTimeSpecified { get { _ = VIPTime; return this.VIPTimeHasVal; } }
        public long _VIPTime;

        /// <summary>
        /// VIPInvestStartTime is held as an int, unlike VIPTime, so it cannot hold a value outside
        /// the int range.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int VIPInvestStartTime
        {
            get { return this._VIPInvestStartTime; }
            set { this._VIPInvestStartTime = value; VIPInvestStartTimeHasVal = true; }
        }
        private bool VIPInvestStartTimeHasVal;
        public bool VIPInvestStartTimeSpecified { get { _ = VIPInvestStartTime; return this.VIPInvestStartTimeHasVal; } }
        /// <summary>
        /// Assigning _VIPInvestStartTime directly bypasses the flag and leaves
        /// VIPInvestStartTimeSpecified false.
        /// </summary>
        public int _VIPInvestStartTime;

        /// <summary>
        /// VIPInvestType is optional, unlike its neighbours. A new object reports
        /// VIPInvestTypeSpecified false with VIPInvestType 0, and assigning 0 turns the flag on
        /// without changing the value.
        /// </summary>
        [ProtoBuf.ProtoMember(5, IsRequired = false)]
        public int VIPInvestType
        {
            get { return this._VIPInvestType; }
            set { this._VIPInvestType = value; VIPInvestTypeHasVal = true; }
        }
        private bool VIPInvestTypeHasVal;
        /// <summary>
        /// The discard evaluates the getter and drops the result; only VIPInvestTypeHasVal decides
        /// what is returned.
        /// </summary>
        public bool VIPInvestTypeSpecified { get { _ = VIPInvestType; return this.VIPInvestTypeHasVal; } }
        public int _VIPInvestType;

        [ProtoBuf.ProtoMember(6, IsRequired = true)]
        public int InvestTags
        {
            get { return this._InvestTags; }
            set { this._InvestTags = value; InvestTagsHasVal = true; }
        }
        private bool InvestTagsHasVal;
        public bool InvestTagsSpecified { get { _ = InvestTags; return this.InvestTagsHasVal; } }
        public int _InvestTags;

        [ProtoBuf.ProtoMember(7, IsRequired = true)]
        public int ResidueInvestDays
        {
            get { return this._ResidueInvestDays; }
            set { this._ResidueInvestDays = value; ResidueInvestDaysHasVal = true; }
        }
        private bool ResidueInvestDaysHasVal;
        public bool ResidueInvestDaysSpecified { get { _ = ResidueInvestDays; return this.ResidueInvestDaysHasVal; } }
        public int _ResidueInvestDays;

        /// <summary>
        /// RefreshType is the last of the required members and follows the same pattern:
        /// RefreshTypeSpecified turns true on the first assignment and never turns back to false,
        /// because nothing here clears the flag.
        /// </summary>
        [ProtoBuf.ProtoMember(8, IsRequired = true)]
        public int RefreshType
        {
            get { return this._RefreshType; }
            set { this._RefreshType = value; RefreshTypeHasVal = true; }
        }
        private bool RefreshTypeHasVal;
        public bool RefreshTypeSpecified { get { _ = RefreshType; return this.RefreshTypeHasVal; } }
        public int _RefreshType;


    }

}
