/*
 * One avatar part: AvatarId, PartId and SelectIndex as required ints 1 to 3, plus a repeated
 * Colors list at field 4. SMDAvatarUnit collects these, and each part carries its own
 * SMDAvatarPartColor entries.
 */
using System.Collections.Generic;
using ProtoBuf;
using Shark;
//SMDAvatarPartColor


namespace Shark
{
	[Message(1907)]
	[ProtoContract]
		public class SMDAvatarPartUnit 
	{
			
		
		private bool AvatarIdHasVal = false;
		public int _AvatarId = default(int);
		[ProtoMember(1, IsRequired = true)]
		public int AvatarId
		{
			get {  return _AvatarId; }
			set { _AvatarId = value; AvatarIdHasVal=true;}
		}
							
		public bool AvatarIdSpecified
		{
			get { var __val = AvatarId; return AvatarIdHasVal; }
		}
		
		
		private bool PartIdHasVal = false;
		public int _PartId = default(int);
		[ProtoMember(2, IsRequired = true)]
		public int PartId
		{
			get {  return _PartId; }
			set { _PartId = value; PartIdHasVal=true;}
		}
							
		public bool PartIdSpecified
		{
			get { var __val = PartId; return PartIdHasVal; }
		}
		
		
		private bool SelectIndexHasVal = false;
		/// <summary>
		/// Nothing here checks SelectIndex against the Colors count or against any other range.
		/// </summary>
		public int _SelectIndex = default(int);
		[ProtoMember(3, IsRequired = true)]
		public int SelectIndex
		{
			get {  return _SelectIndex; }
			set { _SelectIndex = value; SelectIndexHasVal=true;}
		}
							
		public bool SelectIndexSpecified
		{
			get { var __val = SelectIndex; return SelectIndexHasVal; }
		}
		

		/// <summary>
		/// A new instance starts with an empty list, not null.
		/// </summary>
		[ProtoMember(4, TypeName="Shark.SMDAvatarPartColor")]
		public List<SMDAvatarPartColor> Colors = new List<SMDAvatarPartColor>();
		
	}

}
