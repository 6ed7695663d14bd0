/*
 * Protobuf-net contract holding an int Type and up to three int parameters: Type and nParam1 are
 * required, while nParam2 and nParam3 are optional. Each setter raises a private flag that its
 * Specified property returns, so presence is tracked separately from the value.
 * GC_ActiveRewardJudge uses the same Type/nParam1/nParam2 layout but has no nParam3.
 */
using System;
using ProtoBuf;
namespace Shark
{
	[global::MessageAttribute(515)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_RewardType
	{
		public int _Type;
		private bool TypeHasVal = false;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Type
		{
			get { return _Type; } 
			set { _Type = value; TypeHasVal = true; } 
		}
		public bool TypeSpecified { get { var value = Type; return TypeHasVal; } }
		public int _nParam1;
		private bool nParam1HasVal = false;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int nParam1
		{
			get { return _nParam1; } 
			set { _nParam1 = value; nParam1HasVal = true; } 
		}
		public bool nParam1Specified { get { var value = nParam1; return nParam1HasVal; } }
		public int _nParam2;
		private bool nParam2HasVal = false;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false)]
		public int nParam2
		{
			get { return _nParam2; } 
			set { _nParam2 = value; nParam2HasVal = true; } 
		}
		public bool nParam2Specified { get { var value = nParam2; return nParam2HasVal; } }
		public int _nParam3;
		private bool nParam3HasVal = false;
		/// <summary>
		/// Left unassigned, nParam3 reads 0 and nParam3Specified is false; assigning 0 makes the
		/// flag true.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false)]
		public int nParam3
		{
			get { return _nParam3; } 
			set { _nParam3 = value; nParam3HasVal = true; } 
		}
		public bool nParam3Specified { get { var value = nParam3; return nParam3HasVal; } }
	}
}
