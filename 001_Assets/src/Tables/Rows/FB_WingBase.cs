/*
 * Holds one wing row as plain public fields with no lists or methods; three attribute slots are
 * stored as separate ID and Value fields numbered 0 to 2, and nothing here links a slot's ID to
 * its Value.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the WingBase table (002_Lib/Resources/Tables/FB_WingBase.txt), filled by column name.</summary>
	public class FB_WingBase
	{
		public int ID;
		public int Attribute0ID;
		public int Attribute1ID;
		public int Attribute2ID;
		public int BreakItemID;
		public int PayItemID;
		public int Attribute0Value;
		public int Attribute1Value;
		public int Attribute2Value;
		public int BreakItem;
		public int FloorLevel;
		public float FlySpeed;
		public int LevelLimit;
		public string Name;
		public int PayItem;
		public float QuickenFlySpeed;
		public int StateLevel;
		public int WingPowerMax;
		public int WingPowerRecover;
	}
}
