/*
 * Defines a protobuf-net message tagged with Message number 581. It carries a required confirm
 * type and up to three optional integer parameters. Each property setter stores the value in a
 * public backing field and raises a matching HasVal flag. Each Specified property returns that
 * flag, so a value counts as present only after it has gone through the setter.
 */
using ProtoBuf;

namespace Shark
{
	[global::Message(581)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_ComfirmOperation
	{
		/// <summary>
		/// Writing these public fields directly skips the HasVal flags, so the matching Specified
		/// property stays false.
		/// </summary>
		public int _ConfirmType;
		public int _Param1;
		public int _Param2;
		public int _Param3;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ConfirmType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ConfirmType
		{
			get { return _ConfirmType; }
			set 
			{
				_ConfirmType = value;
				ConfirmTypeHasVal = true;
			}
		}
		public bool ConfirmTypeSpecified
		{
			// The read of ConfirmType has no effect on the result; only the flag decides it.
			get { var value = ConfirmType; return ConfirmTypeHasVal; }
		}
		internal bool ConfirmTypeHasVal;
		/// <summary>
		/// Param1 to Param3 are optional fields 2 to 4. TwosComplement writes them as varints, so a
		/// negative value takes ten bytes on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Param1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Param1
		{
			get { return _Param1; }
			set 
			{
				_Param1 = value;
				Param1HasVal = true;
			}
		}
		public bool Param1Specified
		{
			get { var value = Param1; return Param1HasVal; }
		}
		internal bool Param1HasVal;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Param2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Param2
		{
			get { return _Param2; }
			set 
			{
				_Param2 = value;
				Param2HasVal = true;
			}
		}
		public bool Param2Specified
		{
			get { var value = Param2; return Param2HasVal; }
		}
		internal bool Param2HasVal;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Param3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Param3
		{
			get { return _Param3; }
			set 
			{
				_Param3 = value;
				Param3HasVal = true;
			}
		}
		public bool Param3Specified
		{
			get { var value = Param3; return Param3HasVal; }
		}
		internal bool Param3HasVal;
	}
}
