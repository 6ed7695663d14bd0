/// <summary>A row of the EmotionClass table.</summary>
public class Tab_EmotionClass : TabRow
{
}
