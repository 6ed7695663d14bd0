/*
 * Protobuf contract carrying one int, Index, at tag 2; no member uses tag 1, and IndexSpecified
 * turns true only through the setter.
 */
using System;
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(350)]
	[ProtoContract]
	public class CG_PetRideMount_Ask
	{
		public int _Index;

		private bool IndexHasVal;
		
		[ProtoMember(2, IsRequired = true)]
		public int Index
		{
			get
			{
				return this._Index;
			}
			set
			{
				this._Index = value;
				this.IndexHasVal = true;
			}
		}

		public bool IndexSpecified
		{
			get
			{
				int index = this.Index;
				return this.IndexHasVal;
			}
		}
		
	}
}
