/*
 * Holds one row: PayItemID, Exp, Level, Step and four integer lists, each exposed through an index
 * getter and a count property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MarryXinWuBase table (002_Lib/Resources/Tables/FB_MarryXinWuBase.txt), filled by column name.</summary>
	public class FB_MarryXinWuBase
	{
		public int PayItemID;
		public int Exp;
		public int Level;
		public int Step;
		public List<int> AttrIDList = new List<int>();
		public List<int> AttrValueList = new List<int>();
		/// <summary>
		/// SpecAttrIDList and SpectAttrValueList are spelled differently, Spec and Spect, so their
		/// getters and Length properties follow those exact names.
		/// </summary>
		public List<int> SpecAttrIDList = new List<int>();
		public List<int> SpectAttrValueList = new List<int>();

		public int GetAttrIDList(int index)
		{
			return AttrIDList[index];
		}

		public int AttrIDListLength
		{
			get { return AttrIDList.Count; }
		}

		public int GetAttrValueList(int index)
		{
			return AttrValueList[index];
		}

		public int AttrValueListLength
		{
			get { return AttrValueList.Count; }
		}

		public int GetSpecAttrIDList(int index)
		{
			return SpecAttrIDList[index];
		}

		public int SpecAttrIDListLength
		{
			get { return SpecAttrIDList.Count; }
		}

		/// <summary>
		/// Indexes SpectAttrValueList directly; an index outside 0..SpectAttrValueListLength-1
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		public int GetSpectAttrValueList(int index)
		{
			return SpectAttrValueList[index];
		}

		public int SpectAttrValueListLength
		{
			get { return SpectAttrValueList.Count; }
		}
	}
}
