/*
 * Pet treasure state: a MountId and a SceneId, a StartTime and a Duration as longs, and two lists,
 * SceneList of PetTreasureSceneData and RewardList of PetTreasureRewardData, as proto fields 1 to
 * 6. The single SceneId sits apart from the per-entry SceneIds in SceneList, and nothing here
 * checks that one appears in the other.
 */
using System.Collections.Generic;
using ProtoBuf;
using Shark;
//PetTreasureSceneData


namespace Shark
{
	[Message(1892)]
	[ProtoContract]
		public class SMDPetTreasureData 
	{
			
		
		private bool MountIdHasVal = false;
		public int _MountId = default(int);
		[ProtoMember(1, IsRequired = true)]
		public int MountId
		{
			get {  return _MountId; }
			set { _MountId = value; MountIdHasVal=true;}
		}
							
		public bool MountIdSpecified
		{
			get { var __val = MountId; return MountIdHasVal; }
		}
		
		
		private bool SceneIdHasVal = false;
		public int _SceneId = default(int);
		[ProtoMember(2, IsRequired = true)]
		public int SceneId
		{
			get {  return _SceneId; }
			set { _SceneId = value; SceneIdHasVal=true;}
		}
							
		public bool SceneIdSpecified
		{
			get { var __val = SceneId; return SceneIdHasVal; }
		}
		
		
		private bool StartTimeHasVal = false;
		public long _StartTime = default(long);
		[ProtoMember(3, IsRequired = true)]
		public long StartTime
		{
			get {  return _StartTime; }
			set { _StartTime = value; StartTimeHasVal=true;}
		}
							
		public bool StartTimeSpecified
		{
			get { var __val = StartTime; return StartTimeHasVal; }
		}
		
		
		/// <summary>
		/// Duration is kept separate from StartTime. No end time is derived or checked, so their
		/// sum is never formed here.
		/// </summary>
		private bool DurationHasVal = false;
		public long _Duration = default(long);
		[ProtoMember(4, IsRequired = true)]
		public long Duration
		{
			get {  return _Duration; }
			set { _Duration = value; DurationHasVal=true;}
		}
							
		public bool DurationSpecified
		{
			get { var __val = Duration; return DurationHasVal; }
		}
		

		[ProtoMember(5, TypeName="Shark.PetTreasureSceneData")]
		public List<PetTreasureSceneData> SceneList = new List<PetTreasureSceneData>();
		/// <summary>
		/// Starts empty. An empty RewardList writes nothing for field 6.
		/// </summary>
		[ProtoMember(6, TypeName="Shark.PetTreasureRewardData")]
		public List<PetTreasureRewardData> RewardList = new List<PetTreasureRewardData>();
		
	}

}
