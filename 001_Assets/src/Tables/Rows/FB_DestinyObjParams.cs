using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the DestinyObjParams table (002_Lib/Resources/Tables/FB_DestinyObjParams.txt), filled by column name.</summary>
	public class FB_DestinyObjParams
	{
		public int Id;
		public float DefaultFOV;
		public int FreeOrFixed;
		public string ModelPath;
		public string Path;
	}
}
