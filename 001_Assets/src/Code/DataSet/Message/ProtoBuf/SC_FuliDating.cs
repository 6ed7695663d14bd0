/*
 * Defines the fuli dating messages (ids 1006 to 1008): a list of ints sent to the client, a reward
 * request with an Id and an optional bool, and a reply that echoes an Id.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[MessageAttribute((ushort)1006)]
	[ProtoContract()]
	public  class GC_FuLiDaTingData
	{
		/// <summary>
		/// A repeated member with no flag, created empty.
		/// </summary>
		[ProtoMember(1, TypeName = "Shark.int")]
		public List<int> List = new List<int>();
	}
	[MessageAttribute((ushort)1007)]
	[ProtoContract()]
	public  class CG_RequestFuLiDaTingReward
	{
		private bool IdHasVal = false;
		public  int _Id;
		[ProtoMember(1,IsRequired = true)]
		public  int Id
		{
			get {return _Id;}
			set{
				_Id = value;
				IdHasVal = true;
			}
		}
		public bool IdSpecified
		{
			get { var tmp = Id; return IdHasVal;}
		}
		private bool isUseBindYuanBaoHasVal = false;
		public  bool _isUseBindYuanBao;
		/// <summary>
		/// This is the only member in this file with IsRequired = false.
		/// </summary>
		[ProtoMember(2,IsRequired = false)]
		public  bool isUseBindYuanBao
		{
			get {return _isUseBindYuanBao;}
			set{
				_isUseBindYuanBao = value;
				isUseBindYuanBaoHasVal = true;
			}
		}
		public bool isUseBindYuanBaoSpecified
		{
			// Returns the flag alone. When the setter never ran, isUseBindYuanBao reads false and
			// this also reports false.
			get { var tmp = isUseBindYuanBao; return isUseBindYuanBaoHasVal;}
		}
		
	}
	[MessageAttribute((ushort)1008)]
	[ProtoContract()]
	public  class GC_ReceiveFuLiDaTingReward
	{
		private bool IdHasVal = false;
		public  int _Id;
		[ProtoMember(1,IsRequired = true)]
		public  int Id
		{
			get {return _Id;}
			set{
				_Id = value;
				IdHasVal = true;
			}
		}
		public bool IdSpecified
		{
			get { var tmp = Id; return IdHasVal;}
		}
		
	}
}
