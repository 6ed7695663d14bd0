namespace Shark
{
	/// <summary>A row of the DorveraKunDuoBaoGetIntegral table (002_Lib/Resources/Tables/FB_DorveraKunDuoBaoGetIntegral.txt).</summary>
	public class FB_DorveraKunDuoBaoGetIntegral
	{
	}
}
