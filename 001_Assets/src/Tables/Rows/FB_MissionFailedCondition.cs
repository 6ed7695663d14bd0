using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MissionFailedCondition table (002_Lib/Resources/Tables/FB_MissionFailedCondition.txt), filled by column name.</summary>
	public class FB_MissionFailedCondition
	{
		public int Type;
		public List<float> ParamList = new List<float>();

		public float GetParamList(int index)
		{
			return ParamList[index];
		}

		public int ParamListLength
		{
			get { return ParamList.Count; }
		}
	}
}
