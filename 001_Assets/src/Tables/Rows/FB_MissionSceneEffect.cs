using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MissionSceneEffect table (002_Lib/Resources/Tables/FB_MissionSceneEffect.txt), filled by column name.</summary>
	public class FB_MissionSceneEffect
	{
		public int EffectId;
		public float PosX;
		public float PosY;
		public float PosZ;
	}
}
