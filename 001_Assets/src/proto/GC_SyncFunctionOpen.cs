/*
 * Protobuf-net message with a required byte array, a repeated int list, and optional
 * SpecialFuncId, IntParam and IsCloseChangeJob fields. Each non-list member pairs a public field,
 * a private flag raised by the setter, and a Specified property. The list starts empty and carries
 * no flag.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace Shark
{
	[global::MessageAttribute(530)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_SyncFunctionOpen
	{
		/// <summary>
		/// The setter stores the array reference as given, so later writes to the caller's array
		/// also show up here.
		/// </summary>
		public byte[] _FunctionOpenData;
		private bool FunctionOpenDataHasVal = false;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public byte[] FunctionOpenData
		{
			get { return _FunctionOpenData; } 
			set { _FunctionOpenData = value; FunctionOpenDataHasVal = true; } 
		}
		/// <summary>
		/// A null array fails this check even after assignment, while an empty array passes it.
		/// </summary>
		public bool FunctionOpenDataSpecified { get { var value = FunctionOpenData; return FunctionOpenData != null && FunctionOpenDataHasVal; } }
		[global::ProtoBuf.ProtoMember(2, TypeName = "Shark.int")]
		public List<int> FunctionIdList = new List<int>();
		public int _SpecialFuncId;
		private bool SpecialFuncIdHasVal = false;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false)]
		public int SpecialFuncId
		{
			get { return _SpecialFuncId; } 
			set { _SpecialFuncId = value; SpecialFuncIdHasVal = true; } 
		}
		public bool SpecialFuncIdSpecified { get { var value = SpecialFuncId; return SpecialFuncIdHasVal; } }
		public int _IntParam;
		private bool IntParamHasVal = false;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false)]
		public int IntParam
		{
			get { return _IntParam; } 
			set { _IntParam = value; IntParamHasVal = true; } 
		}
		public bool IntParamSpecified { get { var value = IntParam; return IntParamHasVal; } }
		/// <summary>
		/// Optional bool: when unset it reads false and IsCloseChangeJobSpecified is false, so an
		/// explicit false is visible only through the flag.
		/// </summary>
		public bool _IsCloseChangeJob;
		private bool IsCloseChangeJobHasVal = false;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false)]
		public bool IsCloseChangeJob
		{
			get { return _IsCloseChangeJob; } 
			set { _IsCloseChangeJob = value; IsCloseChangeJobHasVal = true; } 
		}
		public bool IsCloseChangeJobSpecified { get { var value = IsCloseChangeJob; return IsCloseChangeJobHasVal; } }
	}
}
