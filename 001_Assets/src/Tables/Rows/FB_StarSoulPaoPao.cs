using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the StarSoulPaoPao table (002_Lib/Resources/Tables/FB_StarSoulPaoPao.txt), filled by column name.</summary>
	public class FB_StarSoulPaoPao
	{
		public int SceneID;
		public int Count;
		public int LvlMax;
		public int LvlMin;
		public string Text;
	}
}
