using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ArtifactBaseLevelUpSpecial table (002_Lib/Resources/Tables/FB_ArtifactBaseLevelUpSpecial.txt), filled by column name.</summary>
	public class FB_ArtifactBaseLevelUpSpecial
	{
		public int Id;
		public long Exp;
		public List<int> AttrValueList = new List<int>();

		public int GetAttrValueList(int index)
		{
			return AttrValueList[index];
		}

		public int AttrValueListLength
		{
			get { return AttrValueList.Count; }
		}
	}
}
