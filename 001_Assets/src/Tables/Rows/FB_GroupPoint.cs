/*
 * Holds one row's many ids for animations, effects, model, mission and strings, plus flags, range
 * and size floats, limits, type and subtype, and a single int parameter list read by index with a
 * Length count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the GroupPoint table (002_Lib/Resources/Tables/FB_GroupPoint.txt), filled by column name.</summary>
	public class FB_GroupPoint
	{
		public int Id;
		public int AchieveAnimId;
		public int CharModelID;
		public int DefaultEffectID;
		public int FinishAnimId;
		public int FinishedEffectID;
		public int InitAnimId;
		public int MissionId;
		public int PStrId;
		public int PlayerCKEffectId;
		public int PlayerHLEffectId;
		public int PlayerKZEffectId;
		public int PlayerYJEffectId;
		public int SelfEffectId;
		public bool AchieveEffect;
		/// <summary>
		/// Area, Height, PLifeTime and StopRange are floats; the other numeric fields are int.
		/// </summary>
		public float Area;
		public int DelDict;
		public float Height;
		public string IconPath;
		public bool IsDelete;
		public bool IsNeedClick;
		public bool IsOnlyClient;
		public bool IsShowNameBoard;
		public int LimitIndex;
		public int LimitNum;
		public string Name;
		public float PLifeTime;
		public bool PShowInChat;
		public int PlayerInBloodEffect;
		public int ProgressBase;
		public float StopRange;
		public int Subtype;
		public int Type;
		public List<int> ParamList = new List<int>();

		/// <summary>
		/// Throws when index is outside 0..ParamListLength-1.
		/// </summary>
		public int GetParamList(int index)
		{
			return ParamList[index];
		}

		public int ParamListLength
		{
			get { return ParamList.Count; }
		}
	}
}
