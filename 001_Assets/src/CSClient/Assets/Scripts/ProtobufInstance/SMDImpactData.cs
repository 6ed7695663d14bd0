/*
 * One impact record: an ImpactId, a StartTime and a Duration as longs, an OverLayCount, and a
 * repeated int Attrs list, as proto fields 1 to 5. The units of the time fields are not defined
 * here, and no end time is computed from them.
 */
using System.Collections.Generic;
using ProtoBuf;
using Shark;


namespace Shark
{
	[Message(1895)]
	[ProtoContract]
		public class SMDImpactData 
	{
			
		
		private bool ImpactIdHasVal = false;
		public int _ImpactId = default(int);
		[ProtoMember(1, IsRequired = true)]
		public int ImpactId
		{
			get {  return _ImpactId; }
			set { _ImpactId = value; ImpactIdHasVal=true;}
		}
							
		public bool ImpactIdSpecified
		{
			get { var __val = ImpactId; return ImpactIdHasVal; }
		}
		
		
		private bool StartTimeHasVal = false;
		public long _StartTime = default(long);
		[ProtoMember(2, IsRequired = true)]
		public long StartTime
		{
			get {  return _StartTime; }
			set { _StartTime = value; StartTimeHasVal=true;}
		}
							
		public bool StartTimeSpecified
		{
			get { var __val = StartTime; return StartTimeHasVal; }
		}
		
		
		private bool DurationHasVal = false;
		public long _Duration = default(long);
		[ProtoMember(3, IsRequired = true)]
		public long Duration
		{
			get {  return _Duration; }
			set { _Duration = value; DurationHasVal=true;}
		}
							
		public bool DurationSpecified
		{
			get { var __val = Duration; return DurationHasVal; }
		}
		
		
		private bool OverLayCountHasVal = false;
		public int _OverLayCount = default(int);
		/// <summary>
		/// Plain int with no bound enforced, so negative or zero values pass through unchanged.
		/// </summary>
		[ProtoMember(4, IsRequired = true)]
		public int OverLayCount
		{
			get {  return _OverLayCount; }
			set { _OverLayCount = value; OverLayCountHasVal=true;}
		}
							
		public bool OverLayCountSpecified
		{
			get { var __val = OverLayCount; return OverLayCountHasVal; }
		}
		

		/// <summary>
		/// Starts empty, and decoding appends each incoming value. The meaning or pairing of
		/// entries is not defined here.
		/// </summary>
		[ProtoMember(5, TypeName="Shark.int")]
		public List<int> Attrs = new List<int>();
		
	}

}
