/*
 * Holds one stage row: a base id, a name and a type, plus an int item list and two string lists.
 * Each list is read by index through its Get method, and its Length property gives its size.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CombatPetScene table (002_Lib/Resources/Tables/FB_CombatPetScene.txt), filled by column name.</summary>
	public class FB_CombatPetScene
	{
		public int CombatPetBaseId;
		public string StageName;
		public int StageType;
		public List<int> ItemListList = new List<int>();
		public List<string> SceneDescList = new List<string>();
		public List<string> SceneInfoList = new List<string>();

		public int GetItemListList(int index)
		{
			return ItemListList[index];
		}

		public int ItemListListLength
		{
			get { return ItemListList.Count; }
		}

		/// <summary>
		/// The list starts empty, so SceneDescListLength is 0 until the row is filled, and until
		/// then any index throws.
		/// </summary>
		public string GetSceneDescList(int index)
		{
			return SceneDescList[index];
		}

		public int SceneDescListLength
		{
			get { return SceneDescList.Count; }
		}

		public string GetSceneInfoList(int index)
		{
			return SceneInfoList[index];
		}

		public int SceneInfoListLength
		{
			get { return SceneInfoList.Count; }
		}
	}
}
