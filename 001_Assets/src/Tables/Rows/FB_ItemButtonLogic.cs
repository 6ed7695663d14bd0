using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ItemButtonLogic table (002_Lib/Resources/Tables/FB_ItemButtonLogic.txt), filled by column name.</summary>
	public class FB_ItemButtonLogic
	{
		public int Id;
		public int FuntionOpenID;
		public List<int> UseParamList = new List<int>();

		public int GetUseParamList(int index)
		{
			return UseParamList[index];
		}

		public int UseParamListLength
		{
			get { return UseParamList.Count; }
		}
	}
}
