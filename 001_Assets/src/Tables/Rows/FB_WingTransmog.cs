/*
 * Holds one wing-transmog row: ids, unlock settings, display flags and text, plus one integer list
 * read by index through a Get method and sized by a Length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the WingTransmog table (002_Lib/Resources/Tables/FB_WingTransmog.txt), filled by column name.</summary>
	public class FB_WingTransmog
	{
		public int ID;
		public int CharWingID;
		public int EffectID;
		public int ExtraModelId;
		public int KPJDesStrID;
		public int MenuFakeObjID;
		public int UnLockItemId;
		public int UnlockID;
		public int UnlockWingDesStrID;
		public int AvatarExp;
		public string FakeObjEffect;
		public string IconPath;
		public bool IsShowAfterGetting;
		public bool IsShowOnUI;
		public string Name;
		public int OpenServerDay;
		public int UnLockItemNum;
		public int UnlockType;
		public int WingLevel;
		public string WingStep;
		public List<int> WingModelIDList = new List<int>();

		/// <summary>
		/// Throws ArgumentOutOfRangeException when index is negative or not below
		/// WingModelIDListLength; a list that is never filled stays empty, so its Length is 0.
		/// </summary>
		public int GetWingModelIDList(int index)
		{
			return WingModelIDList[index];
		}

		public int WingModelIDListLength
		{
			get { return WingModelIDList.Count; }
		}
	}
}
