/// <summary>A row of the StoryAnimation table.</summary>
public class Tab_StoryAnimation : TabRow
{
}
