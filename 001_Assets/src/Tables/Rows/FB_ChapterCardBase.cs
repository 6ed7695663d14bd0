using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ChapterCardBase table (002_Lib/Resources/Tables/FB_ChapterCardBase.txt), filled by column name.</summary>
	public class FB_ChapterCardBase
	{
		public int ID;
		public int ChapterID;
		public int FakeObjID;
		public int FragmentItemID;
		public int UIModelID;
		public int ActiveNeedCount;
		public string CardDesc;
		public string CardName;
		public int InitQuality;
	}
}
