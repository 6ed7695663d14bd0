using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the WishBase table (002_Lib/Resources/Tables/FB_WishBase.txt), filled by column name.</summary>
	public class FB_WishBase
	{
		public float Addition;
		public int AdditionCount;
		public float AwardMoney;
		public int GratisCount;
		public List<int> ConsumMoneyList = new List<int>();

		public int GetConsumMoneyList(int index)
		{
			return ConsumMoneyList[index];
		}

		public int ConsumMoneyListLength
		{
			get { return ConsumMoneyList.Count; }
		}
	}
}
