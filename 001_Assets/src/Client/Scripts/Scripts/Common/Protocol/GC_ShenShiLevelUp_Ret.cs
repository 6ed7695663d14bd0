/*
 * Reply message with five required int fields: Id, Level, UsedPoint, ShenShiSystemId and
 * ShenShiSystemPoint, as members 1 to 5. Every property setter raises its own private flag, and
 * every ...Specified getter returns that flag. A fresh instance therefore reports all five members
 * as unspecified until each is assigned through its property.
 */
using ProtoBuf;

namespace Shark
{
    [Message(1605)]
    [ProtoContract]
    public class GC_ShenShiLevelUp_Ret
    {
        private bool IdHasVal = false;
        /// <summary>
        /// Public backing field; assigning _Id directly skips IdHasVal, so IdSpecified stays false.
        /// </summary>
        public int _Id;
        [ProtoMember(1, IsRequired = true)]
        public int Id
        {
            get { return _Id; }
            set { IdHasVal=true; _Id = value; }
        }
        public bool IdSpecified
        {
            get { int obj_Id = Id; return IdHasVal; }
        }
        private bool LevelHasVal = false;
        public int _Level;
        [ProtoMember(2, IsRequired = true)]
        public int Level
        {
            get { return _Level; }
            set { LevelHasVal=true; _Level = value; }
        }
        public bool LevelSpecified
        {
            get { int obj_Level = Level; return LevelHasVal; }
        }
        private bool UsedPointHasVal = false;
        /// <summary>
        /// UsedPoint is member 3 here and member 1 in GC_ResetShenShi_Ret; each class numbers its
        /// members on its own.
        /// </summary>
        public int _UsedPoint;
        [ProtoMember(3, IsRequired = true)]
        public int UsedPoint
        {
            get { return _UsedPoint; }
            set { UsedPointHasVal=true; _UsedPoint = value; }
        }
        public bool UsedPointSpecified
        {
            get { int obj_UsedPoint = UsedPoint; return UsedPointHasVal; }
        }
        private bool ShenShiSystemIdHasVal = false;
        public int _ShenShiSystemId;
        [ProtoMember(4, IsRequired = true)]
        public int ShenShiSystemId
        {
            get { return _ShenShiSystemId; }
            set { ShenShiSystemIdHasVal=true; _ShenShiSystemId = value; }
        }
        public bool ShenShiSystemIdSpecified
        {
            get { int obj_ShenShiSystemId = ShenShiSystemId; return ShenShiSystemIdHasVal; }
        }
        private bool ShenShiSystemPointHasVal = false;
        public int _ShenShiSystemPoint;
        [ProtoMember(5, IsRequired = true)]
        public int ShenShiSystemPoint
        {
            get { return _ShenShiSystemPoint; }
            set { ShenShiSystemPointHasVal=true; _ShenShiSystemPoint = value; }
        }
        public bool ShenShiSystemPointSpecified
        {
            // Example: after ShenShiSystemPoint = 0 this returns true, although 0 is also the
            // default.
            get { int obj_ShenShiSystemPoint = ShenShiSystemPoint; return ShenShiSystemPointHasVal; }
        }
    }
}
