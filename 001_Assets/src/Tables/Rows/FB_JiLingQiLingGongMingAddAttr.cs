namespace Shark
{
	/// <summary>A row of the JiLingQiLingGongMingAddAttr table (002_Lib/Resources/Tables/FB_JiLingQiLingGongMingAddAttr.txt).</summary>
	public class FB_JiLingQiLingGongMingAddAttr
	{
	}
}
