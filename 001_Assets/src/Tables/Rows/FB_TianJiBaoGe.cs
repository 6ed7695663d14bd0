namespace Shark
{
	/// <summary>A row of the TianJiBaoGe table (002_Lib/Resources/Tables/FB_TianJiBaoGe.txt).</summary>
	public class FB_TianJiBaoGe
	{
	}
}
