using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ActivityShowBase table (002_Lib/Resources/Tables/FB_ActivityShowBase.txt), filled by column name.</summary>
	public class FB_ActivityShowBase
	{
		public int ID;
		public string Name;
		public int UnLockLevel;
		public List<int> EffectIDList = new List<int>();

		public int GetEffectIDList(int index)
		{
			return EffectIDList[index];
		}

		public int EffectIDListLength
		{
			get { return EffectIDList.Count; }
		}
	}
}
