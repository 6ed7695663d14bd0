/*
 * Message 567 reporting a result. It carries four required scalars (Point, AddExp, RewardExp and
 * KillCount), two int lists and two optional longs. Every scalar goes through a setter that raises
 * a private HasVal flag, and its Specified property returns that flag. The backing fields are
 * public, so writing one directly leaves its flag false. The lists are created with the object,
 * and protobuf-net appends decoded entries to them.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    /// <summary>
    /// 活动结算
    /// </summary>
    [global::Message(567)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_GuildDefenceBattleEnd
    {
        public GC_GuildDefenceBattleEnd() 
        {
        }

        /// <summary>
        /// The backing fields for fields 1 to 4 sit together here, and their properties follow
        /// below in field-number order.
        /// </summary>
        public int _Point;
        public long _AddExp;
        public long _RewardExp;
        public int _KillCount;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Point
        {
            get { return _Point; }
            set 
            {
                _Point = value;
                PointHasVal = true;
            }
        }
        public bool PointSpecified
        {
            get { var value = Point; return PointHasVal; }
        }

        bool PointHasVal;

        /// <summary>
        /// AddExp and RewardExp are longs encoded as varints by TwosComplement. Small positive
        /// values take few bytes, and negatives take ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"AddExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long AddExp
        {
            get { return _AddExp; }
            set 
            {
                _AddExp = value;
                AddExpHasVal = true;
            }
        }
        public bool AddExpSpecified
        {
            get { var value = AddExp; return AddExpHasVal; }
        }

        bool AddExpHasVal;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"RewardExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long RewardExp
        {
            get { return _RewardExp; }
            set 
            {
                _RewardExp = value;
                RewardExpHasVal = true;
            }
        }
        public bool RewardExpSpecified
        {
            get { var value = RewardExp; return RewardExpHasVal; }
        }

        bool RewardExpHasVal;

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"KillCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int KillCount
        {
            get { return _KillCount; }
            set 
            {
                _KillCount = value;
                KillCountHasVal = true;
            }
        }
        public bool KillCountSpecified
        {
            get { var value = KillCount; return KillCountHasVal; }
        }

        bool KillCountHasVal;

        /// <summary>
        /// ItemId (field 5) and ItemCount (field 6) are separate repeated fields. Nothing in this
        /// class keeps them the same length, so a reader that pairs them by index must check both
        /// counts.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"ItemId", TypeName = @"Shark.int")]
        public List<int> ItemId = new List<int>();

        [global::ProtoBuf.ProtoMember(6, Name=@"ItemCount", TypeName = @"Shark.int")]
        public List<int> ItemCount = new List<int>();

        /// <summary>
        /// Fields 7 and 8 are optional. If a sender omits them, AddYuanShenExpSpecified and
        /// RewardYuanShenExpSpecified stay false on the decoded object, and the getters return 0.
        /// </summary>
        public long _AddYuanShenExp;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"AddYuanShenExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long AddYuanShenExp
        {
            get { return _AddYuanShenExp; }
            set 
            {
                _AddYuanShenExp = value;
                AddYuanShenExpHasVal = true;
            }
        }
        public bool AddYuanShenExpSpecified
        {
            get { var value = AddYuanShenExp; return AddYuanShenExpHasVal; }
        }

        bool AddYuanShenExpHasVal;

        public long _RewardYuanShenExp;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"RewardYuanShenExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long RewardYuanShenExp
        {
            get { return _RewardYuanShenExp; }
            set 
            {
                _RewardYuanShenExp = value;
                RewardYuanShenExpHasVal = true;
            }
        }
        public bool RewardYuanShenExpSpecified
        {
            get { var value = RewardYuanShenExp; return RewardYuanShenExpHasVal; }
        }

        bool RewardYuanShenExpHasVal;

    }
}
