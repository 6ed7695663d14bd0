/*
 * Holds one weapon-model row: an id, a sound id and a scale, plus two string lists, each exposed
 * through an indexed Get method and a Length property that returns its Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the WeaponModel table (002_Lib/Resources/Tables/FB_WeaponModel.txt), filled by column name.</summary>
	public class FB_WeaponModel
	{
		public int Id;
		public int SoundId;
		public float Scale;
		public List<string> BindPointList = new List<string>();
		public List<string> ResPathList = new List<string>();

		/// <summary>
		/// The index must lie between 0 and BindPointListLength minus 1, or List throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public string GetBindPointList(int index)
		{
			return BindPointList[index];
		}

		public int BindPointListLength
		{
			get { return BindPointList.Count; }
		}

		public string GetResPathList(int index)
		{
			return ResPathList[index];
		}

		public int ResPathListLength
		{
			get { return ResPathList.Count; }
		}
	}
}
