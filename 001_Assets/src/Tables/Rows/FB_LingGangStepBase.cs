using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the LingGangStepBase table (002_Lib/Resources/Tables/FB_LingGangStepBase.txt), filled by column name.</summary>
	public class FB_LingGangStepBase
	{
		public int Id;
		public int EffectId;
		public int FakeObjId;
		public int JianKeEffectId;
		public float Exp;
		public int Star;
		public int Step;
		public int UnLockItem;
		public int UnLockItemNum;
		public int UnLockLevel;
	}
}
