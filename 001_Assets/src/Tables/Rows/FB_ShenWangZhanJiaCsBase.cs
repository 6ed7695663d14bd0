using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShenWangZhanJiaCsBase table (002_Lib/Resources/Tables/FB_ShenWangZhanJiaCsBase.txt), filled by column name.</summary>
	public class FB_ShenWangZhanJiaCsBase
	{
		public int ID;
		public int CopySceneId;
		public int CombatPowerNum;
		public int ZhanJiaAttack;
		public int ZhanJiaDefence;
	}
}
