namespace Shark
{
	/// <summary>A row of the ActivityDaZhiGouShow table (002_Lib/Resources/Tables/FB_ActivityDaZhiGouShow.txt).</summary>
	public class FB_ActivityDaZhiGouShow
	{
	}
}
