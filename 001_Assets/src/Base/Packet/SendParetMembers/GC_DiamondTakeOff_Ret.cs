/*
 * Carries four ints as required protobuf-net fields 1 to 4 of message number 209, named result,
 * equipPoint, slotIndex and diamondId. Each setter raises a private flag that the Specified
 * property exposes. Decoding goes through the setters, so a decoded instance reports all four as
 * specified.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)209)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_DiamondTakeOff_Ret
	{
		/// <summary>
		/// Starts false on every new instance and is raised by the result setter, never lowered.
		/// </summary>
		private bool resultHasVal = false;
		public int _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int result
		{
			get { return _result; }
			set { _result = value;resultHasVal = true; }
		}
		public bool resultSpecified
		{
			get { return (this.result != null && resultHasVal); }
		}

		private bool equipPointHasVal = false;
		public int _equipPoint;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int equipPoint
		{
			get { return _equipPoint; }
			set { _equipPoint = value;equipPointHasVal = true; }
		}
		public bool equipPointSpecified
		{
			get { return (this.equipPoint != null && equipPointHasVal); }
		}

		private bool slotIndexHasVal = false;
		public int _slotIndex;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int slotIndex
		{
			get { return _slotIndex; }
			set { _slotIndex = value;slotIndexHasVal = true; }
		}
		public bool slotIndexSpecified
		{
			get { return (this.slotIndex != null && slotIndexHasVal); }
		}

		private bool diamondIdHasVal = false;
		public int _diamondId;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int diamondId
		{
			get { return _diamondId; }
			set { _diamondId = value;diamondIdHasVal = true; }
		}
		public bool diamondIdSpecified
		{
			get { return (this.diamondId != null && diamondIdHasVal); }
		}

	}
}
