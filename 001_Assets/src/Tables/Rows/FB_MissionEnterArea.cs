using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MissionEnterArea table (002_Lib/Resources/Tables/FB_MissionEnterArea.txt), filled by column name.</summary>
	public class FB_MissionEnterArea
	{
		public int EffectID;
		public int TargetAreaId;
		public int TargetSceneID;
		public float TargetPosX;
		public float TargetPosY;
		public float TargetPosZ;
	}
}
