namespace Shark
{
	/// <summary>A row of the MergeRankShow table (002_Lib/Resources/Tables/FB_MergeRankShow.txt).</summary>
	public class FB_MergeRankShow
	{
	}
}
