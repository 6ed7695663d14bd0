namespace Shark
{
	/// <summary>A row of the RMB table (002_Lib/Resources/Tables/FB_RMB.txt).</summary>
	public class FB_RMB
	{
	}
}
