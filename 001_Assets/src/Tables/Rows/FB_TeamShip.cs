using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the TeamShip table (002_Lib/Resources/Tables/FB_TeamShip.txt), filled by column name.</summary>
	public class FB_TeamShip
	{
		public int ID;
		public int CharMountID;
		public int EndEffectId;
		public int EnterEffectId;
		public int StartEffectId;
		public string Name;
		public int UnlockParam;
	}
}
