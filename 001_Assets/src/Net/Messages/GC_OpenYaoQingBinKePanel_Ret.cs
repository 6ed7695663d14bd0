/*
 * Message 2267 has the same field layout as message 2262: a wedding id, a maximum count, and two
 * repeated player lists.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	// 打开邀请宾客界面
	[global::MessageAttribute((ushort)2267)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_OpenYaoQingBinKePanel_Ret
	{
		private bool HunLiIdHasVal;
		public int _HunLiId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int HunLiId
		{
			get {return _HunLiId;}
			set {_HunLiId = value;
			HunLiIdHasVal = true;}
		}
		public bool HunLiIdSpecified { get {_ = HunLiId; return HunLiIdHasVal;} }

		private bool MaxNumHasVal;
		public int _MaxNum;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int MaxNum
		{
			get {return _MaxNum;}
			set {_MaxNum = value;
			MaxNumHasVal = true;}
		}
		public bool MaxNumSpecified { get {_ = MaxNum; return MaxNumHasVal;} }

		/// <summary>
		/// The lists are public fields with no setter, so they have no Specified flag. Each begins
		/// as an empty list that protobuf-net fills while decoding.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, TypeName = "Shark.SMDMarryPlayerInfo")]
		public List<SMDMarryPlayerInfo> ApplyList = new List<SMDMarryPlayerInfo>();

		[global::ProtoBuf.ProtoMember(4, TypeName = "Shark.SMDMarryPlayerInfo")]
		public List<SMDMarryPlayerInfo> BinKeList = new List<SMDMarryPlayerInfo>();
	}
}
