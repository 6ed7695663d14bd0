/*
 * Row holder with id, path, name and float camera and size fields, plus one int list column read
 * through an index getter and a length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CharModel table (002_Lib/Resources/Tables/FB_CharModel.txt), filled by column name.</summary>
	public class FB_CharModel
	{
		public int Id;
		public int FakeObjId;
		public string AnimPath;
		public float CamYDis;
		public float CamYRota;
		public float CamZDis;
		public float DamageInfoHeight;
		public float FresnelPower;
		public float FresnelSize;
		public float HeadInfoHeight;
		public string HeadPic;
		public float ModelHeight;
		public float ModelRadius;
		public string Name;
		public string ResPath;
		public float Scale;
		/// <summary>
		/// Starts empty, so a row with no values reports DeyColorListLength of zero.
		/// </summary>
		public List<int> DeyColorList = new List<int>();

		public int GetDeyColorList(int index)
		{
			return DeyColorList[index];
		}

		public int DeyColorListLength
		{
			get { return DeyColorList.Count; }
		}
	}
}
