/*
 * Pairs an int Index with a bool IsActive as a two-field protobuf-net message; each field is
 * marked present only once it is assigned through its property.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public class SMDEquipFavActiveUnit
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
		/// Setting IsActive = false still flips IsActiveSpecified to true, which separates an
		/// explicit false from a field that never arrived.
		/// </summary>
		public bool _IsActive;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"IsActive", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool IsActive
		{
			get { return _IsActive; }
			set
			{
				_IsActive = value;
				IsActiveHasVal = true;
			}
		}
		public bool IsActiveSpecified
		{
			get { return IsActiveHasVal; }
		}
		internal bool IsActiveHasVal;
	}
}
