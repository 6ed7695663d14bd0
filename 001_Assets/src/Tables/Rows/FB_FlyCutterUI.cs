/*
 * Keeps one row's knife count, knife fly time and time limit, plus four string lists of animation
 * and sprite names for bombs and for Moster entries, each read by index with a Length count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the FlyCutterUI table (002_Lib/Resources/Tables/FB_FlyCutterUI.txt), filled by column name.</summary>
	public class FB_FlyCutterUI
	{
		/// <summary>
		/// KnifeFlyTime is the only float field; the other scalars are int.
		/// </summary>
		public float KnifeFlyTime;
		public int KnifeNum;
		public int TimeLinit;
		public List<string> BombAniNameList = new List<string>();
		public List<string> BombSpriteNameList = new List<string>();
		public List<string> MosterAniNameList = new List<string>();
		public List<string> MosterSpriteNameList = new List<string>();

		/// <summary>
		/// Returns the stored string from the list; an index outside 0..BombAniNameListLength-1
		/// throws rather than returning null.
		/// </summary>
		public string GetBombAniNameList(int index)
		{
			return BombAniNameList[index];
		}

		public int BombAniNameListLength
		{
			get { return BombAniNameList.Count; }
		}

		public string GetBombSpriteNameList(int index)
		{
			return BombSpriteNameList[index];
		}

		public int BombSpriteNameListLength
		{
			get { return BombSpriteNameList.Count; }
		}

		public string GetMosterAniNameList(int index)
		{
			return MosterAniNameList[index];
		}

		public int MosterAniNameListLength
		{
			get { return MosterAniNameList.Count; }
		}

		public string GetMosterSpriteNameList(int index)
		{
			return MosterSpriteNameList[index];
		}

		public int MosterSpriteNameListLength
		{
			get { return MosterSpriteNameList.Count; }
		}
	}
}
