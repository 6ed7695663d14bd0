/*
 * Defines a request message and a reply message for protobuf-net, each with three required members
 * at tags 1 to 3. Every property setter also sets a private HasVal flag, and the paired read-only
 * Specified property returns it; protobuf-net checks that property before writing the member. A
 * new instance therefore writes nothing until its properties are assigned. The reply repeats
 * ItemGuid and ItemNum at the same tags as the request.
 */
namespace Shark
{
	using global::System;
	using global::System.Collections.Generic;
	using ProtoBuf;
	using global::ProtoBuf.Meta;

[MessageAttribute((ushort)38)]
[ProtoContract]
public class CG_USE_ITEM
	{
		
		/// <summary>
		/// Starts false, only the ItemGuid setter turns it on, and nothing here resets it.
		/// </summary>
		private bool ItemGuidHasVal = false;
		public long _ItemGuid = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long ItemGuid
		{
			get { return _ItemGuid; }
			set { _ItemGuid = value; ItemGuidHasVal=true;}
		}
		public bool ItemGuidSpecified
		{
			get { long a = this.ItemGuid; return ItemGuidHasVal; }
		}

		private bool ItemNumHasVal = false;
		public int _ItemNum = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int ItemNum
		{
			get { return _ItemNum; }
			set { _ItemNum = value; ItemNumHasVal=true;}
		}
		public bool ItemNumSpecified
		{
			get { int a = this.ItemNum; return ItemNumHasVal; }
		}

		private bool IsConfirmedHasVal = false;
		public bool _IsConfirmed = default(bool);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public bool IsConfirmed
		{
			get { return _IsConfirmed; }
			// Setting IsConfirmed to false still marks it as specified, so false is written rather
			// than left out.
			set { _IsConfirmed = value; IsConfirmedHasVal=true;}
		}
		public bool IsConfirmedSpecified
		{
			get { bool a = this.IsConfirmed; return IsConfirmedHasVal; }
		}
	}
[MessageAttribute((ushort)39)]
[ProtoContract]
public class GC_USE_ITEM_RET
	{
		
		private bool ItemGuidHasVal = false;
		public long _ItemGuid = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long ItemGuid
		{
			get { return _ItemGuid; }
			set { _ItemGuid = value; ItemGuidHasVal=true;}
		}
		public bool ItemGuidSpecified
		{
			get { long a = this.ItemGuid; return ItemGuidHasVal; }
		}

		private bool ItemNumHasVal = false;
		public int _ItemNum = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int ItemNum
		{
			get { return _ItemNum; }
			set { _ItemNum = value; ItemNumHasVal=true;}
		}
		public bool ItemNumSpecified
		{
			get { int a = this.ItemNum; return ItemNumHasVal; }
		}

		/// <summary>
		/// The spelling Resoult is part of the public member name. Renaming it changes callers but
		/// not the wire format, which is keyed on tag 3.
		/// </summary>
		private bool ResoultHasVal = false;
		public int _Resoult = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int Resoult
		{
			get { return _Resoult; }
			set { _Resoult = value; ResoultHasVal=true;}
		}
		public bool ResoultSpecified
		{
			get { int a = this.Resoult; return ResoultHasVal; }
		}
	}
}
