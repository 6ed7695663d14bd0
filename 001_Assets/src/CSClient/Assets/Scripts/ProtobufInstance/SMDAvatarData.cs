/*
 * Avatar state: a list of SMDAvatarUnit entries, plus a show flag, selected model, weapon and hair
 * ids, and a level and experience pair. Each SMDAvatarUnit has its own SMDAvatarPartUnit list,
 * which in turn holds SMDAvatarPartColor entries. The scalars are required proto fields 2 to 7,
 * and the list is field 1. Each scalar pairs a public backing field with a private has-value flag
 * that only its property setter raises.
 */
using System.Collections.Generic;
using ProtoBuf;
using Shark;


namespace Shark
{
	[Message(1905)]
	[ProtoContract]
		public class SMDAvatarData 
	{
			

		/// <summary>
		/// Starts empty rather than null, so callers can Add to it or iterate it without a null
		/// check unless the field is reassigned. An empty list puts nothing for field 1 on the
		/// wire.
		/// </summary>
		[ProtoMember(1, TypeName="Shark.SMDAvatarUnit")]
		public List<SMDAvatarUnit> AvatarUnits = new List<SMDAvatarUnit>();
		
		private bool IsShowAvatarHasVal = false;
		public bool _IsShowAvatar = default(bool);
		[ProtoMember(2, IsRequired = true)]
		public bool IsShowAvatar
		{
			get {  return _IsShowAvatar; }
			set { _IsShowAvatar = value; IsShowAvatarHasVal=true;}
		}
							
		public bool IsShowAvatarSpecified
		{
			// An explicit IsShowAvatar = false still reports true here.
			get { var __val = IsShowAvatar; return IsShowAvatarHasVal; }
		}
		
		
		private bool SelectModelIdHasVal = false;
		public int _SelectModelId = default(int);
		[ProtoMember(3, IsRequired = true)]
		public int SelectModelId
		{
			get {  return _SelectModelId; }
			set { _SelectModelId = value; SelectModelIdHasVal=true;}
		}
							
		public bool SelectModelIdSpecified
		{
			get { var __val = SelectModelId; return SelectModelIdHasVal; }
		}
		
		
		private bool SelectWeaponIdHasVal = false;
		public int _SelectWeaponId = default(int);
		[ProtoMember(4, IsRequired = true)]
		public int SelectWeaponId
		{
			get {  return _SelectWeaponId; }
			set { _SelectWeaponId = value; SelectWeaponIdHasVal=true;}
		}
							
		public bool SelectWeaponIdSpecified
		{
			get { var __val = SelectWeaponId; return SelectWeaponIdHasVal; }
		}
		
		
		private bool AvatarLevelHasVal = false;
		/// <summary>
		/// Level and experience are stored separately, and nothing here ties one to the other.
		/// </summary>
		public int _AvatarLevel = default(int);
		[ProtoMember(5, IsRequired = true)]
		public int AvatarLevel
		{
			get {  return _AvatarLevel; }
			set { _AvatarLevel = value; AvatarLevelHasVal=true;}
		}
							
		public bool AvatarLevelSpecified
		{
			get { var __val = AvatarLevel; return AvatarLevelHasVal; }
		}
		
		
		private bool AvatarExpHasVal = false;
		public int _AvatarExp = default(int);
		[ProtoMember(6, IsRequired = true)]
		public int AvatarExp
		{
			get {  return _AvatarExp; }
			set { _AvatarExp = value; AvatarExpHasVal=true;}
		}
							
		public bool AvatarExpSpecified
		{
			get { var __val = AvatarExp; return AvatarExpHasVal; }
		}
		
		
		private bool SelectHairIdHasVal = false;
		public int _SelectHairId = default(int);
		[ProtoMember(7, IsRequired = true)]
		public int SelectHairId
		{
			get {  return _SelectHairId; }
			set { _SelectHairId = value; SelectHairIdHasVal=true;}
		}
							
		public bool SelectHairIdSpecified
		{
			get { var __val = SelectHairId; return SelectHairIdHasVal; }
		}
		
	}

}
