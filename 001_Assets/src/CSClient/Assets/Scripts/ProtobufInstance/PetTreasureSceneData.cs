/*
 * Pairs a SceneId with a BossId as required proto fields 1 and 2. SMDPetTreasureData keeps a list
 * of these in SceneList.
 */
using ProtoBuf;
using Shark;


namespace Shark
{
	[Message(1894)]
	[ProtoContract]
		public class PetTreasureSceneData 
	{
			
		
		private bool SceneIdHasVal = false;
		public int _SceneId = default(int);
		[ProtoMember(1, IsRequired = true)]
		public int SceneId
		{
			get {  return _SceneId; }
			set { _SceneId = value; SceneIdHasVal=true;}
		}
							
		public bool SceneIdSpecified
		{
			// True once SceneId has been set, whether by code or by decoding. The local read has
			// no effect on the result.
			get { var __val = SceneId; return SceneIdHasVal; }
		}
		
		
		private bool BossIdHasVal = false;
		public int _BossId = default(int);
		[ProtoMember(2, IsRequired = true)]
		public int BossId
		{
			get {  return _BossId; }
			set { _BossId = value; BossIdHasVal=true;}
		}
							
		public bool BossIdSpecified
		{
			get { var __val = BossId; return BossIdHasVal; }
		}
		
	}

}
