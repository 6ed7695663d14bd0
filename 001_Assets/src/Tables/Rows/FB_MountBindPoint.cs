/*
 * Holds two lists, one of ints and one of strings, each with its own getter and Length. The string
 * getter returns whatever entry was stored at that index, null included.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MountBindPoint table (002_Lib/Resources/Tables/FB_MountBindPoint.txt), filled by column name.</summary>
	public class FB_MountBindPoint
	{
		public List<int> BindPointAniIDList = new List<int>();
		public List<string> BindPointList = new List<string>();

		public int GetBindPointAniIDList(int index)
		{
			return BindPointAniIDList[index];
		}

		public int BindPointAniIDListLength
		{
			get { return BindPointAniIDList.Count; }
		}

		public string GetBindPointList(int index)
		{
			return BindPointList[index];
		}

		public int BindPointListLength
		{
			get { return BindPointList.Count; }
		}
	}
}
