/*
 * Protobuf contract with a required SearchType and two optional keys, a long Guid and a string
 * Name, each tracked by a presence flag that its setter sets.
 */
using System;
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(364)]
	[ProtoContract]
	public class CG_SearchFriend_Ask
	{
		public string _Name;

		private bool NameHasVal;

		public int _SearchType;

		private bool SearchTypeHasVal;

		public long _Guid;

		private bool GuidHasVal;
		
		[ProtoMember(1, IsRequired = true)]
		public int SearchType
		{
			get
			{
				return this._SearchType;
			}
			set
			{
				this._SearchType = value;
				this.SearchTypeHasVal = true;
			}
		}

		public bool SearchTypeSpecified
		{
			get
			{
				int searchType = this.SearchType;
				return this.SearchTypeHasVal;
			}
		}

		[ProtoMember(2, IsRequired = false)]
		public long Guid
		{
			get
			{
				return this._Guid;
			}
			set
			{
				this._Guid = value;
				this.GuidHasVal = true;
			}
		}

		public bool GuidSpecified
		{
			get
			{
				long guid = this.Guid;
				return this.GuidHasVal;
			}
		}

		[ProtoMember(3, IsRequired = false)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				this._Name = value;
				this.NameHasVal = true;
			}
		}

		/// <summary>
		/// Unlike the int and long members, Name also needs a non-null value. Setting Name to null
		/// leaves NameHasVal true, yet this property returns false.
		/// </summary>
		public bool NameSpecified
		{
			get
			{
				return this.Name != null && this.NameHasVal;
			}
		}
		
	}
}
