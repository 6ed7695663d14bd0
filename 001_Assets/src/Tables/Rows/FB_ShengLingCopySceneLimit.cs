namespace Shark
{
	/// <summary>A row of the ShengLingCopySceneLimit table (002_Lib/Resources/Tables/FB_ShengLingCopySceneLimit.txt).</summary>
	public class FB_ShengLingCopySceneLimit
	{
	}
}
