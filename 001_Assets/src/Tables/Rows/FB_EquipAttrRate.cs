namespace Shark
{
	/// <summary>A row of the EquipAttrRate table (002_Lib/Resources/Tables/FB_EquipAttrRate.txt).</summary>
	public class FB_EquipAttrRate
	{
	}
}
