/*
 * One row of text, flags and effect ids, with no lists or methods. String fields stay null until
 * assigned, so test them before any string work. The float BottomDelay defaults to 0f.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MissionDictionary table (002_Lib/Resources/Tables/FB_MissionDictionary.txt), filled by column name.</summary>
	public class FB_MissionDictionary
	{
		public int Id;
		public float BottomDelay;
		public int BottomDict;
		public string BtnAText;
		public string BtnBText;
		public bool DialogArrow;
		public bool DialogGuide;
		public int EftTypeApt;
		public int EftTypeCpt;
		public string FollowText;
		public int GuideText;
		public bool IsAutoFindPath;
		public bool IsCAutoFindPath;
		public bool IsCanFindPath;
		public string MissionAcceptDesc;
		public string MissionDesc;
		public string MissionDoneDesc;
		public string MissionDoneText;
		public string MissionName;
		public int SceneEffectIdApt;
		public int SceneEffectIdCpt;
	}
}
