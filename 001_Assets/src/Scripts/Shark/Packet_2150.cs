/*
 * Describes one status entry with five required ints, Id, Type, Progress, Target and Status, used
 * as the element type of several lists in SMDTreasureHuntData and SMDBlackCardData. Each int is
 * stored in a public field, and its setter also raises a private flag that the Specified getter
 * returns.
 */
using ProtoBuf;
using System;
namespace Shark
{
[global::MessageAttribute((ushort)2150)]
[global::ProtoBuf.ProtoContract()]
    public partial class SMDBonusStatus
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

        /// <summary>
        /// Example: on a new instance Type is 0 and TypeSpecified is false; after Type = 0 the
        /// value is still 0 but TypeSpecified turns true.
        /// </summary>
        private bool TypeHasVal = default(bool);
        
        public int _Type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
                TypeHasVal = true;
            }
        }
        
        public bool TypeSpecified
        {
            get { var o = this.Type; return TypeHasVal; }
        }

        /// <summary>
        /// Progress and Target are independent ints; nothing here keeps Progress at or below Target
        /// or rejects negatives.
        /// </summary>
        private bool ProgressHasVal = default(bool);
        
        public int _Progress;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int Progress
        {
            get { return _Progress; }
            set
            {
                _Progress = value;
                ProgressHasVal = true;
            }
        }
        
        public bool ProgressSpecified
        {
            get { var o = this.Progress; return ProgressHasVal; }
        }

        private bool TargetHasVal = default(bool);
        
        public int _Target;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int Target
        {
            get { return _Target; }
            set
            {
                _Target = value;
                TargetHasVal = true;
            }
        }
        
        public bool TargetSpecified
        {
            get { var o = this.Target; return TargetHasVal; }
        }

        /// <summary>
        /// Status is a plain int; the class defines no set of allowed values for it, so any int is
        /// stored as given.
        /// </summary>
        private bool StatusHasVal = default(bool);
        
        public int _Status;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public int Status
        {
            get { return _Status; }
            set
            {
                _Status = value;
                StatusHasVal = true;
            }
        }
        
        public bool StatusSpecified
        {
            get { var o = this.Status; return StatusHasVal; }
        }

    }
}
