/*
 * One entry of SMDBloodData's BloodMixList: an Id and a Level as required proto fields 1 and 2,
 * each with a flag set only through its setter.
 */
using ProtoBuf;
using Shark;


namespace Shark
{
	[Message(1897)]
	[ProtoContract]
		public class SMDBloodMixUnit 
	{
			
		
		private bool IdHasVal = false;
		public int _Id = default(int);
		[ProtoMember(1, IsRequired = true)]
		public int Id
		{
			get {  return _Id; }
			set { _Id = value; IdHasVal=true;}
		}
							
		public bool IdSpecified
		{
			// Reading Id into __val has no effect, so the result is the flag alone.
			get { var __val = Id; return IdHasVal; }
		}
		
		
		private bool LevelHasVal = false;
		public int _Level = default(int);
		[ProtoMember(2, IsRequired = true)]
		public int Level
		{
			get {  return _Level; }
			set { _Level = value; LevelHasVal=true;}
		}
							
		public bool LevelSpecified
		{
			get { var __val = Level; return LevelHasVal; }
		}
		
	}

}
