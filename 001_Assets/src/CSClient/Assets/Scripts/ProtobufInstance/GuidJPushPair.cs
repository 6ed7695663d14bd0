/*
 * Holds a long Charguid and a string JPushId as required proto fields 1 and 2. SMDJPushData
 * carries a list of these in DataList.
 */
using ProtoBuf;
using Shark;
//SMDJPushData


namespace Shark
{
	[Message(1901)]
	[ProtoContract]
		public class GuidJPushPair 
	{
			
		
		private bool CharguidHasVal = false;
		public long _Charguid = default(long);
		[ProtoMember(1, IsRequired = true)]
		public long Charguid
		{
			get {  return _Charguid; }
			set { _Charguid = value; CharguidHasVal=true;}
		}
							
		public bool CharguidSpecified
		{
			get { var __val = Charguid; return CharguidHasVal; }
		}
		
		
		private bool JPushIdHasVal = false;
		public string _JPushId = default(string);
		[ProtoMember(2, IsRequired = true)]
		public string JPushId
		{
			get {  return _JPushId; }
			set { _JPushId = value; JPushIdHasVal=true;}
		}
							
		public bool JPushIdSpecified
		{
			// Unlike the value fields, this also needs a non-null string: after JPushId = null the
			// flag is set but this still reports false.
			get { return JPushId != null && JPushIdHasVal; }
		}
		
	}

}
