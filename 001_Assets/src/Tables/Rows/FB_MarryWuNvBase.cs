namespace Shark
{
	/// <summary>A row of the MarryWuNvBase table (002_Lib/Resources/Tables/FB_MarryWuNvBase.txt).</summary>
	public class FB_MarryWuNvBase
	{
	}
}
