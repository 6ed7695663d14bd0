/*
 * Serializable record holding an int Id, a long ExpireTime and a list of SMDAvatarPartUnit
 * entries. Each scalar tracks whether it was ever assigned, so its Specified property can report
 * it.
 */
using System.Collections.Generic;
using ProtoBuf;
using Shark;
//SMDAvatarData


namespace Shark
{
	[Message(1906)]
	[ProtoContract]
		public class SMDAvatarUnit 
	{
			
		
		/// <summary>
		/// Stays false until the Id setter runs. Writing _Id directly bypasses it.
		/// </summary>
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
			get { var __val = Id; return IdHasVal; }
		}
		
		
		private bool ExpireTimeHasVal = false;
		public long _ExpireTime = default(long);
		[ProtoMember(2, IsRequired = true)]
		public long ExpireTime
		{
			get {  return _ExpireTime; }
			set { _ExpireTime = value; ExpireTimeHasVal=true;}
		}
							
		public bool ExpireTimeSpecified
		{
			get { var __val = ExpireTime; return ExpireTimeHasVal; }
		}
		

		[ProtoMember(3, TypeName="Shark.SMDAvatarPartUnit")]
		public List<SMDAvatarPartUnit> AvatarPartUnit = new List<SMDAvatarPartUnit>();
		
	}

}
