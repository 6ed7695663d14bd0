/*
 * Holds a Level and Exp pair as required fields 1 and 2, and a BloodMixList of SMDBloodMixUnit
 * entries at field 3.
 */
using System.Collections.Generic;
using ProtoBuf;
using Shark;


namespace Shark
{
	[Message(1896)]
	[ProtoContract]
		public class SMDBloodData 
	{
			
		
		private bool LevelHasVal = false;
		public int _Level = default(int);
		[ProtoMember(1, IsRequired = true)]
		public int Level
		{
			get {  return _Level; }
			set { _Level = value; LevelHasVal=true;}
		}
							
		public bool LevelSpecified
		{
			get { var __val = Level; return LevelHasVal; }
		}
		
		
		private bool ExpHasVal = false;
		public int _Exp = default(int);
		[ProtoMember(2, IsRequired = true)]
		public int Exp
		{
			get {  return _Exp; }
			set { _Exp = value; ExpHasVal=true;}
		}
							
		public bool ExpSpecified
		{
			get { var __val = Exp; return ExpHasVal; }
		}
		

		/// <summary>
		/// Starts empty. An empty list writes no field-3 entries, and each decoded element is added
		/// to it.
		/// </summary>
		[ProtoMember(3, TypeName="Shark.SMDBloodMixUnit")]
		public List<SMDBloodMixUnit> BloodMixList = new List<SMDBloodMixUnit>();
		
	}

}
