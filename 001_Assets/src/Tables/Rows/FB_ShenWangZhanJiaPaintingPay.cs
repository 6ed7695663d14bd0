using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShenWangZhanJiaPaintingPay table (002_Lib/Resources/Tables/FB_ShenWangZhanJiaPaintingPay.txt), filled by column name.</summary>
	public class FB_ShenWangZhanJiaPaintingPay
	{
		public int RMBId;
		public int Value;
	}
}
