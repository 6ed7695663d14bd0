using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the WarPetModel table (002_Lib/Resources/Tables/FB_WarPetModel.txt), filled by column name.</summary>
	public class FB_WarPetModel
	{
		public int BornEffctID;
		public int ModelId;
		public int UIModelTabId;
		public int AttrAckAction;
	}
}
