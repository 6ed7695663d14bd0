namespace Shark
{
	/// <summary>A row of the StarSoulLevel table (002_Lib/Resources/Tables/FB_StarSoulLevel.txt).</summary>
	public class FB_StarSoulLevel
	{
	}
}
