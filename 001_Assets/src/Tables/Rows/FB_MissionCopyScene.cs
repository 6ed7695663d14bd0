using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MissionCopyScene table (002_Lib/Resources/Tables/FB_MissionCopyScene.txt), filled by column name.</summary>
	public class FB_MissionCopyScene
	{
		public int CopySceneID;
		public bool IsEnterCSOnAccept;
	}
}
