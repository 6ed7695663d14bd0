/// <summary>A row of the StoryPlayerEffect table.</summary>
public class Tab_StoryPlayerEffect : TabRow
{
}
