using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the UISpecialHide table (002_Lib/Resources/Tables/FB_UISpecialHide.txt): the UIs a special moment
	/// (a big skill's camera, a create-role choice) closes.</summary>
	public class FB_UISpecialHide
	{
		public int Id;
		public List<int> HideUIList = new List<int>();

		public int GetHideUIList(int index)
		{
			return HideUIList[index];
		}

		public int HideUIListLength
		{
			get { return HideUIList.Count; }
		}
	}
}
