/*
 * Holds one row of scalar fields and two integer lists, FaceValueList and MakeUpValueList, each
 * with an index getter and a count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the KneadFaceOfPrefab table (002_Lib/Resources/Tables/FB_KneadFaceOfPrefab.txt), filled by column name.</summary>
	public class FB_KneadFaceOfPrefab
	{
		public int Id;
		public string DescStr;
		public int HairValue;
		public int MenPai;
		public string PrefabIcon;
		public int Sex;
		/// <summary>
		/// Both lists start empty and can differ in length; read each only below its own Length.
		/// </summary>
		public List<int> FaceValueList = new List<int>();
		public List<int> MakeUpValueList = new List<int>();

		public int GetFaceValueList(int index)
		{
			return FaceValueList[index];
		}

		public int FaceValueListLength
		{
			get { return FaceValueList.Count; }
		}

		public int GetMakeUpValueList(int index)
		{
			return MakeUpValueList[index];
		}

		public int MakeUpValueListLength
		{
			get { return MakeUpValueList.Count; }
		}
	}
}
