using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the UIModel table (002_Lib/Resources/Tables/FB_UIModel.txt), filled by column name.</summary>
	public class FB_UIModel
	{
		public int Id;
		public int AnimaId;
		public float Scale;
	}
}
