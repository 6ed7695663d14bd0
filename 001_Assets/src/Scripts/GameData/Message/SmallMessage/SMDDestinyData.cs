/*
 * Bundles two repeated sub-message lists and three optional int status fields into one
 * protobuf-net message. The lists, under tags 1 and 3, are created empty and have no Specified
 * flag: an empty list writes nothing, and decoding appends each element it receives. The int
 * fields, under tags 2, 4 and 5, set their flag in the setter, so their Specified properties stay
 * false until they are assigned.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public class SMDDestinyData
	{
		/// <summary>
		/// Because the initializer creates the list, code can add to it right away without a null
		/// check, as long as nothing assigns null to it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"DestinyLevelUpData", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDDestinyLevelUpData")]
		public List<SMDDestinyLevelUpData> DestinyLevelUpData = new List<SMDDestinyLevelUpData>();
		public int _DestinyMovStatus;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"DestinyMovStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int DestinyMovStatus
		{
			get { return _DestinyMovStatus; }
			set
			{
				_DestinyMovStatus = value;
				DestinyMovStatusHasVal = true;
			}
		}
		public bool DestinyMovStatusSpecified
		{
			get { return DestinyMovStatusHasVal; }
		}
		internal bool DestinyMovStatusHasVal;
		[global::ProtoBuf.ProtoMember(3, Name=@"NewBloodData", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDNewBloodData")]
		public List<SMDNewBloodData> NewBloodData = new List<SMDNewBloodData>();
		public int _StarArrayMovStatus;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"StarArrayMovStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int StarArrayMovStatus
		{
			get { return _StarArrayMovStatus; }
			set
			{
				_StarArrayMovStatus = value;
				StarArrayMovStatusHasVal = true;
			}
		}
		public bool StarArrayMovStatusSpecified
		{
			get { return StarArrayMovStatusHasVal; }
		}
		internal bool StarArrayMovStatusHasVal;
		public int _YuanShenMovStatus;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"YuanShenMovStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int YuanShenMovStatus
		{
			get { return _YuanShenMovStatus; }
			set
			{
				_YuanShenMovStatus = value;
				YuanShenMovStatusHasVal = true;
			}
		}
		public bool YuanShenMovStatusSpecified
		{
			get { return YuanShenMovStatusHasVal; }
		}
		internal bool YuanShenMovStatusHasVal;
	}
}
