namespace Shark
{
	/// <summary>A row of the XingYunBlessing table (002_Lib/Resources/Tables/FB_XingYunBlessing.txt).</summary>
	public class FB_XingYunBlessing
	{
	}
}
