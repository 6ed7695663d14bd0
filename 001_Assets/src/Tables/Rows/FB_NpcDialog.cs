using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the NpcDialog table (002_Lib/Resources/Tables/FB_NpcDialog.txt), filled by column name.</summary>
	public class FB_NpcDialog
	{
		public int ScriptId;
		public string Dialog;
	}
}
