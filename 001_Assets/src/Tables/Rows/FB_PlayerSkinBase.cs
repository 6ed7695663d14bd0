/*
 * Holds one skin row of integer ids and limits plus a single color-id list, exposed through an
 * index getter and a count property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the PlayerSkinBase table (002_Lib/Resources/Tables/FB_PlayerSkinBase.txt), filled by column name.</summary>
	public class FB_PlayerSkinBase
	{
		public int ID;
		public int ModelID;
		public int UnLockItemId;
		public int AvatarExp;
		public int EquipType;
		public int OccupationLimit;
		public int SexLimit;
		public List<int> PartColorIDList = new List<int>();

		/// <summary>
		/// Passes index straight to the list, so it throws once index reaches
		/// PartColorIDListLength.
		/// </summary>
		public int GetPartColorIDList(int index)
		{
			return PartColorIDList[index];
		}

		public int PartColorIDListLength
		{
			get { return PartColorIDList.Count; }
		}
	}
}
