/// <summary>A row of the EmotionBase table.</summary>
public class Tab_EmotionBase : TabRow
{
}
