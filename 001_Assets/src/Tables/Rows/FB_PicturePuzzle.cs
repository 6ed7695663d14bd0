/*
 * Holds one puzzle row: three integer limits plus three picture lists, one of names and two of
 * sizes. Each list is read through an index getter and a count property that pass straight through
 * to the list.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the PicturePuzzle table (002_Lib/Resources/Tables/FB_PicturePuzzle.txt), filled by column name.</summary>
	public class FB_PicturePuzzle
	{
		public int TimeLinit;
		public int ViewLimit;
		public int ViewLimitRate;
		/// <summary>
		/// The three lists start empty and nothing here keeps their counts equal, so check each
		/// Length before reading all three at one shared position.
		/// </summary>
		public List<int> PictureHeightList = new List<int>();
		public List<string> PictureList = new List<string>();
		public List<int> PictureWidthList = new List<int>();

		/// <summary>
		/// Indexes the list directly, so a value outside 0 to PictureHeightListLength - 1 throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public int GetPictureHeightList(int index)
		{
			return PictureHeightList[index];
		}

		public int PictureHeightListLength
		{
			get { return PictureHeightList.Count; }
		}

		public string GetPictureList(int index)
		{
			return PictureList[index];
		}

		public int PictureListLength
		{
			get { return PictureList.Count; }
		}

		public int GetPictureWidthList(int index)
		{
			return PictureWidthList[index];
		}

		public int PictureWidthListLength
		{
			get { return PictureWidthList.Count; }
		}
	}
}
