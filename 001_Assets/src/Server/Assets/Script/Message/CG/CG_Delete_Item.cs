/*
 * Defines one protobuf-net message with a required long at tag 1 and an optional int at tag 2.
 * Each property setter raises a private flag, and the matching Specified property returns that
 * flag, which protobuf-net checks before writing the member.
 */
namespace Shark
{
	using global::System;
	using global::System.Collections.Generic;
	using ProtoBuf;
	using global::ProtoBuf.Meta;

[MessageAttribute((ushort)40)]
[ProtoContract]
public class CG_Delete_ITEM
	{
		
		private bool itemguidHasVal = false;
		/// <summary>
		/// Assigning this public field directly skips the flag, so itemguidSpecified stays false
		/// and tag 1 is not written.
		/// </summary>
		public long _itemguid = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long itemguid
		{
			get { return _itemguid; }
			set { _itemguid = value; itemguidHasVal=true;}
		}
		public bool itemguidSpecified
		{
			get { long a = this.itemguid; return itemguidHasVal; }
		}

		private bool delcountHasVal = false;
		public int _delcount = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public int delcount
		{
			get { return _delcount; }
			set { _delcount = value; delcountHasVal=true;}
		}
		public bool delcountSpecified
		{
			get { int a = this.delcount; return delcountHasVal; }
		}
	}
}
