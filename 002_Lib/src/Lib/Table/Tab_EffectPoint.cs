/// <summary>A row of the EffectPoint table.</summary>
public class Tab_EffectPoint : TabRow
{
}
