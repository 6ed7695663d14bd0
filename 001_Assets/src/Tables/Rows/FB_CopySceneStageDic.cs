/*
 * Holds one stage row of int ids and counts, a Titils string, and a tip id list read by index.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CopySceneStageDic table (002_Lib/Resources/Tables/FB_CopySceneStageDic.txt), filled by column name.</summary>
	public class FB_CopySceneStageDic
	{
		public int ID;
		public int IconId;
		public int DicNum;
		public int PlayStrDic;
		public int StageDic;
		public int StageTip;
		public int Tips1Num;
		public string Titils;
		public List<int> TipNumIDList = new List<int>();

		/// <summary>
		/// With 3 entries, indexes 0 to 2 work and index 3 throws ArgumentOutOfRangeException.
		/// </summary>
		public int GetTipNumIDList(int index)
		{
			return TipNumIDList[index];
		}

		public int TipNumIDListLength
		{
			get { return TipNumIDList.Count; }
		}
	}
}
