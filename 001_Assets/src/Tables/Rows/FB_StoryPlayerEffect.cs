namespace Shark
{
	/// <summary>A row of the StoryPlayerEffect table (002_Lib/Resources/Tables/FB_StoryPlayerEffect.txt).</summary>
	public class FB_StoryPlayerEffect
	{
	}
}
