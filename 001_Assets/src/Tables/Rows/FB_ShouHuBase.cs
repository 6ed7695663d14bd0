using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShouHuBase table (002_Lib/Resources/Tables/FB_ShouHuBase.txt), filled by column name.</summary>
	public class FB_ShouHuBase
	{
		public int CharModelId;
		public int EffectId;
		public int FakeObjRenewId;
		public int RenewNeedBindYuanBao;
		public int RenewNeedYuanBao;
	}
}
