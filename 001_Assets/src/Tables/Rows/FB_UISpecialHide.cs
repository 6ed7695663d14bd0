namespace Shark
{
	/// <summary>A row of the UISpecialHide table (002_Lib/Resources/Tables/FB_UISpecialHide.txt).</summary>
	public class FB_UISpecialHide
	{
	}
}
