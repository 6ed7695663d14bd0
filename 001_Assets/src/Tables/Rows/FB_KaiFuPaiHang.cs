/*
 * Holds one row: integer and string fields, a float OpenDay, and five integer lists, each read
 * through a Get method and counted through a Length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the KaiFuPaiHang table (002_Lib/Resources/Tables/FB_KaiFuPaiHang.txt), filled by column name.</summary>
	public class FB_KaiFuPaiHang
	{
		public int ID;
		public int ItemId;
		public int RankId;
		public int EndDays;
		/// <summary>
		/// Declared as float, unlike the other numeric fields, so it can hold a fractional value
		/// from the table.
		/// </summary>
		public float OpenDay;
		public string RecommendName;
		public int ShowModelType;
		public int ShowParam;
		/// <summary>
		/// The five lists start empty, so each Length property reports zero until the row is
		/// filled.
		/// </summary>
		public List<int> RMBIdList = new List<int>();
		public List<int> RecommendList = new List<int>();
		public List<int> ShopItemIDList = new List<int>();
		public List<int> ShowJobIDList = new List<int>();
		public List<int> TypeList = new List<int>();

		public int GetRMBIdList(int index)
		{
			return RMBIdList[index];
		}

		public int RMBIdListLength
		{
			get { return RMBIdList.Count; }
		}

		public int GetRecommendList(int index)
		{
			return RecommendList[index];
		}

		public int RecommendListLength
		{
			get { return RecommendList.Count; }
		}

		public int GetShopItemIDList(int index)
		{
			return ShopItemIDList[index];
		}

		public int ShopItemIDListLength
		{
			get { return ShopItemIDList.Count; }
		}

		public int GetShowJobIDList(int index)
		{
			return ShowJobIDList[index];
		}

		public int ShowJobIDListLength
		{
			get { return ShowJobIDList.Count; }
		}

		/// <summary>
		/// Indexes TypeList directly; reading at or past TypeListLength throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public int GetTypeList(int index)
		{
			return TypeList[index];
		}

		public int TypeListLength
		{
			get { return TypeList.Count; }
		}
	}
}
