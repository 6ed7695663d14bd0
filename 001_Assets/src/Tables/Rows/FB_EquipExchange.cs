namespace Shark
{
	/// <summary>A row of the EquipExchange table (002_Lib/Resources/Tables/FB_EquipExchange.txt).</summary>
	public class FB_EquipExchange
	{
	}
}
