/*
 * Groups an int Index with a list of SMDEquipItem messages; the list is created empty, has no
 * Specified flag, and writes nothing when empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public class SMDEquipFavUnit
	{
		public int _Index;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Index
		{
			get { return _Index; }
			set
			{
				_Index = value;
				IndexHasVal = true;
			}
		}
		public bool IndexSpecified
		{
			get { return IndexHasVal; }
		}
		internal bool IndexHasVal;
		/// <summary>
		/// Each element is encoded as its own nested, length-delimited entry under tag 2.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"EquipList", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDEquipItem")]
		public List<SMDEquipItem> EquipList = new List<SMDEquipItem>();
	}
}
