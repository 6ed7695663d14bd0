using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CardXunBaoShow table (002_Lib/Resources/Tables/FB_CardXunBaoShow.txt), filled by column name.</summary>
	public class FB_CardXunBaoShow
	{
		public int ID;
		public int CardShow;
		public int CardType;
	}
}
