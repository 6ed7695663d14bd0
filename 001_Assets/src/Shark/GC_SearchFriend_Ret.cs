/*
 * Protobuf contract carrying a required SearchType at tag 2 and a repeated SearchUnit list at tag
 * 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(366)]
	[ProtoContract]
	public class GC_SearchFriend_Ret
	{
		public int _SearchType;

		private bool SearchTypeHasVal;
		
		[ProtoMember(2, IsRequired = true)]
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

		/// <summary>
		/// Created empty, so readers can iterate it without a null check.
		/// </summary>
		[ProtoMember(1, TypeName = "Shark.SearchUnit")]
		public List<SearchUnit> SearchUnits = new List<SearchUnit>();
		
	}
}
