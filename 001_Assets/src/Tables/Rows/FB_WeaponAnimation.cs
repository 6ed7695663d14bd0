/*
 * Holds one weapon-animation row: scalar fields plus two lists, each read by index through a Get
 * method and sized by a Length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the WeaponAnimation table (002_Lib/Resources/Tables/FB_WeaponAnimation.txt), filled by column name.</summary>
	public class FB_WeaponAnimation
	{
		/// <summary>
		/// Stored apart from the lists; nothing here keeps it equal to AnimNameListLength.
		/// </summary>
		public int AnimCount;
		public List<string> AnimNameList = new List<string>();
		public List<int> AnimTimeList = new List<int>();

		public string GetAnimNameList(int index)
		{
			return AnimNameList[index];
		}

		public int AnimNameListLength
		{
			get { return AnimNameList.Count; }
		}

		public int GetAnimTimeList(int index)
		{
			return AnimTimeList[index];
		}

		public int AnimTimeListLength
		{
			get { return AnimTimeList.Count; }
		}
	}
}
