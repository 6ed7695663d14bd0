namespace Shark
{
	/// <summary>A row of the HuLingBase table (002_Lib/Resources/Tables/FB_HuLingBase.txt).</summary>
	public class FB_HuLingBase
	{
	}
}
