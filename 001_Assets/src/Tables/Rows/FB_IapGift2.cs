using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the IapGift2 table (002_Lib/Resources/Tables/FB_IapGift2.txt), filled by column name.</summary>
	public class FB_IapGift2
	{
		public int AllBuyRmbId;
		public int IapId;
		public float Power;
		public int Type;
		public List<int> RmbIdList = new List<int>();
		public List<int> WorldLvList = new List<int>();

		public enum EType
		{
			// TopRightActivityMenuUILogic.AddXianShiMiaoShaActivity asks IsXianshiActOopen(2801, 21) for the same sale
			XianShi_MissionGifts2 = 21,
		}

		public int GetRmbIdList(int index)
		{
			return RmbIdList[index];
		}

		public int RmbIdListLength
		{
			get { return RmbIdList.Count; }
		}

		public int GetWorldLvList(int index)
		{
			return WorldLvList[index];
		}

		public int WorldLvListLength
		{
			get { return WorldLvList.Count; }
		}
	}
}
