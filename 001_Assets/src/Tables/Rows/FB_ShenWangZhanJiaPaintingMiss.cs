using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShenWangZhanJiaPaintingMiss table (002_Lib/Resources/Tables/FB_ShenWangZhanJiaPaintingMiss.txt), filled by column name.</summary>
	public class FB_ShenWangZhanJiaPaintingMiss
	{
		public int ID;
		public int GetPathBaseId;
		public int AddExp;
		public string Desc;
		public string MissName;
		public int MissNum;
		public int MissTimeType;
	}
}
