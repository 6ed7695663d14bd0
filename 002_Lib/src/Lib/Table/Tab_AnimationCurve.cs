/// <summary>A row of the AnimationCurve table.</summary>
public class Tab_AnimationCurve : TabRow
{
}
