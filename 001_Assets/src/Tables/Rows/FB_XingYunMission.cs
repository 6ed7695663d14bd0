namespace Shark
{
	/// <summary>A row of the XingYunMission table (002_Lib/Resources/Tables/FB_XingYunMission.txt).</summary>
	public class FB_XingYunMission
	{
	}
}
