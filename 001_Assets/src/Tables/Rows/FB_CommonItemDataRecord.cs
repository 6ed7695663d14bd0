namespace Shark
{
	/// <summary>A row of the CommonItemDataRecord table (002_Lib/Resources/Tables/FB_CommonItemDataRecord.txt).</summary>
	public class FB_CommonItemDataRecord
	{
	}
}
