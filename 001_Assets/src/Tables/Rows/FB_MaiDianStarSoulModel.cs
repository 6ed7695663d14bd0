using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MaiDianStarSoulModel table (002_Lib/Resources/Tables/FB_MaiDianStarSoulModel.txt), filled by column name.</summary>
	public class FB_MaiDianStarSoulModel
	{
		public int ID;
		public int BornEffctID;
		public int ModelId;
		public int UIModelTabId;
		public int AttrAckAction;
	}
}
