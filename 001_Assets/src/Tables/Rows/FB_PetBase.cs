using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the PetBase table (002_Lib/Resources/Tables/FB_PetBase.txt), filled by column name.</summary>
	public class FB_PetBase
	{
		public int ItemID;
		public int Exp;
		public int Level;
		public int MoneyType;
		public int Step;
	}
}
