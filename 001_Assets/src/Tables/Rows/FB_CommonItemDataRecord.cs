namespace Shark
{
	/// <summary>What every row of the CommonItem table is (FB_CommonItem derives from it).</summary>
	public class FB_CommonItemDataRecord
	{
	}
}
