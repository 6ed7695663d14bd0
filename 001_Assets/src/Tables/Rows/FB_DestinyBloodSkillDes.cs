namespace Shark
{
	/// <summary>A row of the DestinyBloodSkillDes table (002_Lib/Resources/Tables/FB_DestinyBloodSkillDes.txt).</summary>
	public class FB_DestinyBloodSkillDes
	{
	}
}
